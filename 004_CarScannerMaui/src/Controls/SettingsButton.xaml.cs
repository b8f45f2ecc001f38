/*
 * Settings row used as a button, with its arrow label hidden.
 */
namespace CarScannerMaui.Controls
{
    public class SettingsButton : SettingsItemBase
    {
        public SettingsButton() : base()
        {
            ArrowLabel.IsVisible = false;
        }
    }
}
