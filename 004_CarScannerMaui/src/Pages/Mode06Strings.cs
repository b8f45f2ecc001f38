namespace CarScannerMaui.Languages
{
    /// <summary>The Mode 06 page's strings.</summary>
    public static class Locales
    {
        public static class Mode06
        {
            public static string NoDataToExport => Localization.GetTranslation("Mode06_NoDataToExport");
            public static string Helper => Localization.GetTranslation("Mode06_Helper");
        }
    }
}

namespace CarScannerMaui.Pages
{
    /// <summary>Strings looked up by key at run time.</summary>
    internal static class SystemDynamic
    {
        public static string Text(string key) => Localization.GetTranslation(key);
    }
}
