using Microsoft.Maui.Storage;

namespace CarScannerMaui.Interfaces;

/// <summary>The kind of value a preference is kept as.</summary>
public static class PreferencesSqlite
{
    /// <summary>
    /// TypeCode.String for a stored preference (the settings store keeps every value as text),
    /// TypeCode.Empty for a missing one.
    /// </summary>
    public static TypeCode Get(string key) => Preferences.Default.ContainsKey(key) ? TypeCode.String : TypeCode.Empty;
}
