using CarScannerMaui.Settings;

namespace CarScannerMaui.Tool;

/// <summary>The app's colour theme as an index (Classic 0, Light 1, Dark 2).</summary>
public static class Theme
{
    public static int SelectedThemeIndex => (int)SharedSettings.Instance.ThemeName;
}

public static class IdentsExtensions
{
    /// <summary>Adds (or replaces) the entry only when add is true.</summary>
    public static void Add(this Dictionary<string, string> idents, string key, string value, bool add)
    {
        if (add)
            idents[key] = value;
    }
}
