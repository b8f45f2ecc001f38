using CarScannerMaui.Tools;

namespace CarScannerMaui
{
    /// <summary>The strings the trouble-code pages read as properties.</summary>
    public static partial class AppResources
    {
        public static string ClearDtcErrors => T(nameof(ClearDtcErrors));
        public static string DTC_Filter => T(nameof(DTC_Filter));
        public static string DTCWizard => T(nameof(DTCWizard));
    }
}

namespace CarScannerMaui.Extensions
{
    public static class PageExtensions
    {
        /// <summary>Notes in the app log that the page was opened.</summary>
        public static void ao(this Page page) => FileLogger.Instance.LogMessage($"Page: {page.GetType().Name}");
    }
}
