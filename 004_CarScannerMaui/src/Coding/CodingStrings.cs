namespace CarScannerMaui
{
    /// <summary>The coding pages' strings imported as CarScannerMaui.Resources.Languages (with "using static").</summary>
    internal partial class Resources
    {
        internal static class Languages
        {
            internal static class Strings
            {
                public static string req_not_pos => Localization.GetTranslation(nameof(req_not_pos));
            }
        }
    }
}
