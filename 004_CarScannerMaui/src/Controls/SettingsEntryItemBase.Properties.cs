namespace CarScannerMaui.Controls
{
    /// <summary>The entry row's preview text, as its derived rows set it.</summary>
    public partial class SettingsEntryItemBase
    {
        /// <summary>The text the value label shows while the row is not being edited.</summary>
        public string? ManualValueText
        {
            set => ValueLabel.Text = value;
        }
    }
}
