namespace CarScannerMaui.Controls;

/// <summary>
/// A permission or state row of the permission pages: a settings row whose Color marks the state
/// (red while something is missing) and whose HelpText, under the title, says what to do.
/// </summary>
public class PermissionCell : SettingsButton
{
    public Color Color
    {
        get => BackgroundColor;
        set => BackgroundColor = value;
    }

    public string HelpText
    {
        get => (string)GetValue(DescriptionProperty);
        set => Description = value;
    }
}
