using System.Globalization;
using System.Resources;
using CarScannerMaui.Settings;

namespace CarScannerMaui
{
    /// <summary>
    /// The app's string lookups. Every accessor reads the one string table
    /// (Resources/Localization/Resource.resx, loaded by the Resources class) through the
    /// LocalizationResourceManager, so a culture switch changes what the next read returns.
    /// </summary>
    public static partial class Localization
    {
        /// <summary>
        /// Auto is first, so it is the default value.
        /// </summary>
        public enum Languages { Auto, English, Russian, Ukrainian, German, French }

        public enum VolumeSystems { Metric, Imperial, US }

        /// <summary>The text for key in the current culture; the key itself when the table lacks it.</summary>
        public static string GetTranslation(string key) => LocalizationResourceManager.Instance[key];

        /// <summary>
        /// Get and GetString are aliases of GetTranslation.
        /// </summary>
        public static string Get(string key) => GetTranslation(key);

        public static string GetString(string key) => GetTranslation(key);

        /// <summary>Indexed by key: Localization.Resource["key"].</summary>
        public static global::LocalizationResourceManager.Maui.LocalizationResourceManager Resource => LocalizationResourceManager.Instance;

        /// <summary>
        /// The symbol follows the resource manager's culture, not the thread's.
        /// </summary>
        public static string Currency => LocalizationResourceManager.Instance.CurrentCulture.NumberFormat.CurrencySymbol;

        /// <summary>The culture a language setting stands for (Auto: the system's UI culture).</summary>
        public static CultureInfo CultureOf(Languages language) => language switch
        {
            Languages.English => new CultureInfo("en"),
            Languages.Russian => new CultureInfo("ru"),
            Languages.Ukrainian => new CultureInfo("ru-UA"),
            Languages.German => new CultureInfo("de"),
            Languages.French => new CultureInfo("fr"),
            _ => CultureInfo.InstalledUICulture,
        };

        public static class ResourcesManager
        {
            public static VolumeSystems SelectedVolumeSystem => SharedSettings.Instance.VolumeSystem;

            /// <summary>
            /// This is the same ResourceManager that AppResources.ResourceManager returns.
            /// </summary>
            public static ResourceManager ResourceManager => CarScannerMaui.Resources.ResourceManager;
        }

        public static class Resources
        {
            public static string GrpSinceDTC => GetTranslation(nameof(GrpSinceDTC));
            public static string GrpCurrentCycle => GetTranslation(nameof(GrpCurrentCycle));
            public static string ReportWasNotSent => GetTranslation(nameof(ReportWasNotSent));

            public static class ResourceDesigner
            {
                public static string OBD_INFO => GetTranslation(nameof(OBD_INFO));
                public static string HINT => GetTranslation(nameof(HINT));
                public static string LONGPRESS_COLLAPSE_EXPAND => GetTranslation(nameof(LONGPRESS_COLLAPSE_EXPAND));
                public static string CORRECT_BATTERY_OPTIM => GetTranslation(nameof(CORRECT_BATTERY_OPTIM));
                public static string BATTERY_OPTIMIZATION_MUST_BE_DISABLED => GetTranslation(nameof(BATTERY_OPTIMIZATION_MUST_BE_DISABLED));
            }
        }

        public static class FuelsAndConsumptions
        {
            public static string fuel_calibration_manual_factor => GetTranslation(nameof(fuel_calibration_manual_factor));
        }

        public static class ConstantsResourcesManager
        {
            public static string interface_theme_applied => GetTranslation(nameof(interface_theme_applied));
            public static string interface_theme_image_not_applied => GetTranslation(nameof(interface_theme_image_not_applied));
            /// <summary>
            /// The key "OK" is also read by AppResources.Ok.
            /// </summary>
            public static string OK => GetTranslation(nameof(OK));
        }
    }

    /// <summary>
    /// The shared LocalizationResourceManager as code inside namespace CarScannerMaui names it
    /// (there the simple name would otherwise resolve to the library's namespace).
    /// </summary>
    public static class LocalizationResourceManager
    {
        /// <summary>
        /// Forwarded on every access, never cached, so it always gives the library's current
        /// singleton.
        /// </summary>
        public static global::LocalizationResourceManager.Maui.LocalizationResourceManager Instance =>
            global::LocalizationResourceManager.Maui.LocalizationResourceManager.Instance;

        /// <summary>
        /// Current is an alias of Instance.
        /// </summary>
        public static global::LocalizationResourceManager.Maui.LocalizationResourceManager Current => Instance;
    }

    public partial class Translate
    {
        public static string GetString(string key) => Localization.GetTranslation(key);

        public static string Lang(string key) => Localization.GetTranslation(key);
    }

    /// <summary>
    /// Switches the app's language: the LocalizationResourceManager's culture, the language
    /// setting (kept when SaveLanguagePrefs), and the language list's display names.
    /// </summary>
    public class LocalizationManager
    {
        public static LocalizationManager Current { get; } = new();

        public bool SaveLanguagePrefs { get; set; }

        private readonly List<CultureInfo> otherCultures = new();

        /// <summary>Cultures offered beyond the languages of the string table.</summary>
        public IReadOnlyList<CultureInfo> OtherCultures => otherCultures;

        public void AddOtherCulture(CultureInfo culture)
        {
            // Contains compares cultures by equality, so adding one twice keeps one entry.
            if (!otherCultures.Contains(culture))
                otherCultures.Add(culture);
        }

        public void SetLanguage(Localization.Languages language)
        {
            // The setting is saved before the switch. When SaveLanguagePrefs is false, the stored
            // language stays, and the next start goes back to it.
            if (SaveLanguagePrefs)
            {
                SharedSettings.Instance.Language = language;
                SharedSettings.Instance.Save();
            }
            // Auto is set here explicitly as the installed culture, unlike ApplySavedLanguage,
            // which leaves it alone.
            LocalizationResourceManager.Instance.CurrentCulture = Localization.CultureOf(language);
            // This comes after the culture change, so the display names are rebuilt in the new
            // language.
            Localization.LanguageCatalog.NotifyCultureChanged();
        }

        /// <summary>Applies the saved language setting (on start).</summary>
        public void ApplySavedLanguage()
        {
            var language = SharedSettings.Instance.Language;
            // Auto leaves the resource manager's culture as it started and does not switch to the
            // installed culture.
            if (language != Localization.Languages.Auto)
                LocalizationResourceManager.Instance.CurrentCulture = Localization.CultureOf(language);
        }
    }

    public static class LocalizationManagerBuilderExtensions
    {
        /// <summary>Hands the app's string table to the LocalizationResourceManager and applies the saved language.</summary>
        public static MauiAppBuilder UseNativeLocalizationManager(this MauiAppBuilder builder)
        {
            // The container hands out the same instance as LocalizationManager.Current, so both
            // paths share one state.
            builder.Services.AddSingleton(LocalizationManager.Current);
            // This runs while the app is still being built, so the saved language is in place
            // before the first page reads a string.
            LocalizationManager.Current.ApplySavedLanguage();
            return builder;
        }
    }

    /// <summary>Strings read as properties: AppResources.Name is the table's text for "Name".</summary>
    public static partial class AppResources
    {
        public static ResourceManager ResourceManager => CarScannerMaui.Resources.ResourceManager;

        /// <summary>
        /// Each property passes its own name as the key, so renaming a property changes the key it
        /// reads.
        /// </summary>
        private static string T(string key) => Localization.GetTranslation(key);

        public static string AcceptThe => T(nameof(AcceptThe));
        public static string AdditionalPIDs => T(nameof(AdditionalPIDs));
        public static string AppFullName => T(nameof(AppFullName));
        public static string Apply => T(nameof(Apply));
        public static string Back => T(nameof(Back));
        public static string Bluetooth => T(nameof(Bluetooth));
        public static string WIFI => T(nameof(WIFI));
        public static string Ask_For_Exit => T(nameof(Ask_For_Exit));
        public static string Exit => T(nameof(Exit));
        public static string Close => T(nameof(Close));
        public static string MainMenu => T(nameof(MainMenu));
        public static string Calibration => T(nameof(Calibration));
        public static string CalibrationHasBeenPerformed => T(nameof(CalibrationHasBeenPerformed));
        public static string CancelText => T(nameof(CancelText));
        public static string ClearFlashvar => T(nameof(ClearFlashvar));
        public static string Connect => T(nameof(Connect));
        public static string ConnectToELM => T(nameof(ConnectToELM));
        public static string ConnectionConnecting => T(nameof(ConnectionConnecting));
        public static string ConnectionDisconnected => T(nameof(ConnectionDisconnected));
        public static string ConnectionFailed => T(nameof(ConnectionFailed));
        public static string ConnectionConnected => T(nameof(ConnectionConnected));
        public static string Disconnect => T(nameof(Disconnect));
        public static string DemoMode => T(nameof(DemoMode));
        public static string Terminal => T(nameof(Terminal));
        public static string DetectedECUs => T(nameof(DetectedECUs));
        public static string AdapterAddress => T(nameof(AdapterAddress));
        public static string TerminalCommandHint => T(nameof(TerminalCommandHint));
        public static string TerminalNotConnected => T(nameof(TerminalNotConnected));
        public static string ConnectionNotConfigurable => T(nameof(ConnectionNotConfigurable));
        public static string ConnectionOmitted => T(nameof(ConnectionOmitted));
        public static string Connection_Waiting => T(nameof(Connection_Waiting));
        public static string CustomScreen => T(nameof(CustomScreen));
        public static string DTCBackConfirmation => T(nameof(DTCBackConfirmation));
        public static string Dashboards => T(nameof(Dashboards));
        public static string DataNotFound => T(nameof(DataNotFound));
        public static string DayDaysMonth => T(nameof(DayDaysMonth));
        public static string ECUInformation => T(nameof(ECUInformation));
        public static string Error => T(nameof(Error));
        public static string ErrorText => T(nameof(ErrorText));
        public static string ExecuteCommand => T(nameof(ExecuteCommand));
        public static string GU30 => T(nameof(GU30));
        public static string GU3w => T(nameof(GU3w));
        public static string GeneralSettings => T(nameof(GeneralSettings));
        public static string HistoricalDataDeletedMsg => T(nameof(HistoricalDataDeletedMsg));
        public static string LoadAds => T(nameof(LoadAds));
        public static string NaviMap => T(nameof(NaviMap));
        public static string No => T(nameof(No));
        public static string NoElementFoundText => T(nameof(NoElementFoundText));
        /// <summary>
        /// This reads the key "OK", not "Ok", the same entry as ConstantsResourcesManager.OK.
        /// </summary>
        public static string Ok => T("OK");
        public static string PIDs => T(nameof(PIDs));
        public static string PIDsHistogram => T(nameof(PIDsHistogram));
        public static string PayMonthly_Pay => T(nameof(PayMonthly_Pay));
        public static string PayMonthly_Period_Msg => T(nameof(PayMonthly_Period_Msg));
        public static string Powered_Off => T(nameof(Powered_Off));
        public static string Profile => T(nameof(Profile));
        public static string ProfileDiscovery => T(nameof(ProfileDiscovery));
        public static string ProgramInformation => T(nameof(ProgramInformation));
        public static string PurchaseSucceeded_Restart => T(nameof(PurchaseSucceeded_Restart));
        public static string ReadFaults => T(nameof(ReadFaults));
        public static string ReadSavedFile => T(nameof(ReadSavedFile));
        public static string ResetFlashver => T(nameof(ResetFlashver));
        public static string ResetTheFuelStatistics => T(nameof(ResetTheFuelStatistics));
        public static string RustoreEULA => T(nameof(RustoreEULA));
        public static string Screenshots => T(nameof(Screenshots));
        public static string StandardSignal => T(nameof(StandardSignal));
        public static string StatisticsHaveBeenReset => T(nameof(StatisticsHaveBeenReset));
        public static string Temporary => T(nameof(Temporary));
        public static string UpdateCheck => T(nameof(UpdateCheck));
        public static string Yes => T(nameof(Yes));

        public static class Strings
        {
            public static string abrp_telemetry_api_disabled => T(nameof(abrp_telemetry_api_disabled));
            public static string backup_plan_complete => T(nameof(backup_plan_complete));
            public static string gps_perm => T(nameof(gps_perm));
            public static string obd_recording_stop => T(nameof(obd_recording_stop));
            public static string perm_requested => T(nameof(perm_requested));
        }
    }

    /// <summary>
    /// The namespaces the code imports under the Resources class's name
    /// (CarScannerMaui.Resources.Strings and the like) stand as its nested classes; files import
    /// them with "using static".
    /// </summary>
    internal partial class Resources
    {
        /// <summary>
        /// These nested classes only forward, so each one reads the same key as the AppResources
        /// property it names.
        /// </summary>
        internal static class Strings
        {
            internal static class ResString
            {
                public static string LanguageAuto => Localization.GetTranslation(nameof(LanguageAuto));
            }

            internal static class AppResources
            {
                /// <summary>
                /// Forwarded, not copied, so the value always follows the current culture.
                /// </summary>
                public static string ErrorText => CarScannerMaui.AppResources.ErrorText;
                public static string NoElementFoundText => CarScannerMaui.AppResources.NoElementFoundText;
                public static string CancelText => CarScannerMaui.AppResources.CancelText;
            }
        }

        internal static class Resx
        {
            internal static class AppResources
            {
                public static string ConnectionConnecting => CarScannerMaui.AppResources.ConnectionConnecting;
                public static string ConnectionDisconnected => CarScannerMaui.AppResources.ConnectionDisconnected;
                public static string ConnectionFailed => CarScannerMaui.AppResources.ConnectionFailed;
                public static string ConnectionNotConfigurable => CarScannerMaui.AppResources.ConnectionNotConfigurable;
                public static string ConnectionOmitted => CarScannerMaui.AppResources.ConnectionOmitted;
            }
        }
    }
}

namespace CarScannerMauiResources
{
    /// <summary>The converters' string table: ShareStringResource.Instance["key"].</summary>
    public static class ShareStringResource
    {
        /// <summary>
        /// This is the same singleton as LocalizationResourceManager.Instance, so the converters
        /// switch language with the rest of the app.
        /// </summary>
        public static global::LocalizationResourceManager.Maui.LocalizationResourceManager Instance =>
            global::LocalizationResourceManager.Maui.LocalizationResourceManager.Instance;
    }
}

namespace CarScannerMaui.Localizations
{
    public static partial class Langs
    {
        public static class ResDTCWizardSetupPage
        {
            public static string readTitle => Localization.GetTranslation(nameof(readTitle));
            public static string clearTitle => Localization.GetTranslation(nameof(clearTitle));
        }
    }
}

namespace CarScannerMaui
{
    public static partial class Localization
    {
        public sealed partial class LanguageIdToDefinitionConverter
        {
            /// <summary>A language Id (int) to its LanguageDefinition from the catalog; null when unknown.</summary>
            public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture) =>
                value is int id ? LanguageCatalog.Items.FirstOrDefault(item => item.Id == id) : null;

            /// <summary>
            /// Anything that is not a LanguageDefinition, null included, converts back to AutoId.
            /// </summary>
            public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) =>
                value is LanguageDefinition definition ? definition.Id : LanguageCatalog.AutoId;
        }
    }
}
