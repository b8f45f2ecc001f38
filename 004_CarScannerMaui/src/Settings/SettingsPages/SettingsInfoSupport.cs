using CarScannerMaui.Navigation;

namespace CarScannerMaui
{
    /// <summary>Where the info page's entries lead (routes of the pages that show them) and where the app keeps its data.</summary>
    public static partial class Constants
    {
        public static string DataPath => FileSystem.Current.AppDataDirectory;

        public const string SettingAboutProgPath = "SettingsAboutProgram";
        public const string SettingEnableAdsPath = "SettingsEnableAds";
        public const string SettingEnable_iOS_AppTermsOfUsePath = "SettingsIOSTermsOfUse";
        public const string PrivacyPolicyPath = "PrivacyPolicy";
        public const string DriveCycleStatisticsMigrationPath = "DriveCycleStatisticsMigration";
        public const string GarageMigrationPath = "GarageMigration";
    }

    /// <summary>The folder (under Constants.DataPath) of the values the cyclic polling keeps as history.</summary>
    public static partial class HistoricalCyclicPollIds
    {
        public const string HistoryFolderName = "History";
    }

    /// <summary>Whether the app shows Google ads: while the ads product is not purchased.</summary>
    public static class AdMob
    {
        public static bool GoogleAdsActivated => !Settings.SharedSettings.Instance.AdsProductPurchased;
    }

    public static class SettingsInfoExtensions
    {
        public static string ToEnabled(this bool value) => Localization.GetTranslation(value ? "Enabled" : "Disabled");

        /// <summary>Opens the page registered under path (a page not built yet shows a toast).</summary>
        public static async void AppShell(this Page page, string path) => await SettingsRoutes.GoToAsync(path);
    }
}

namespace CarScannerMaui.Database
{
    /// <summary>The vehicle profiles database the app ships.</summary>
    public static class TemplatesDB
    {
        public const int LatestVersion = 8;
    }
}

namespace CarScannerMaui.Settings
{
    /// <summary>The app's build facts and the ads choice, as the info page shows them.</summary>
    public sealed class SharedSettingsRepo
    {
        public static SharedSettingsRepo CreateOrLoad() => new();

#if DEBUG
        public bool IsDebug => true;
#else
        public bool IsDebug => false;
#endif
        public string AppVersion => AppInfo.Current.VersionString;
        public string BuildVersion => AppInfo.Current.BuildString;
        public bool IsEnabledAds => AdMob.GoogleAdsActivated;
    }

    public partial class SharedSettings
    {
        /// <summary>Raised with the new ads choice (a boxed bool) as sender when it changes.</summary>
        public event EventHandler? LoadAds;
    }
}
