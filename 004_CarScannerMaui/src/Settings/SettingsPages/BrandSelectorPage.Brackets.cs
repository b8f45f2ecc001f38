using System.Text.RegularExpressions;

namespace CarScannerMaui.Settings.SettingsPages;

public partial class BrandSelectorPage
{
    /// <summary>The name without its bracketed parts: "CS75 (2019-2023) [EU]" gives "CS75".</summary>
    private static string RemoveBracketsContent(string text) =>
        Regex.Replace(text ?? "", @"\s*(\([^)]*\)|\[[^\]]*\])", "").Trim();
}
