using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using CarScannerMaui.Settings;

namespace CarScannerMaui
{
    /// <summary>The app's own keys in Preferences.</summary>
    public enum CarScannerMauiPreferences
    {
        /// <summary>The hash of the EULA text the user agreed to.</summary>
        EULA,
    }

    /// <summary>Small UI helpers the welcome pages import with "using static Toolkit".</summary>
    public static class Toolkit
    {
        /// <summary>The welcome page currently shown (set when it is navigated to).</summary>
        public static Page? WelcomePageInstance { get; set; }

        public static Task<bool> LauncherLaunchUriAsync(string uri) => Launcher.OpenAsync(new Uri(uri));
    }

    public static class FeedbackExtensions
    {
        /// <summary>A short haptic click for a tap; nothing where the device has no haptics.</summary>
        public static void Feedback(this VisualElement element)
        {
            try
            {
                HapticFeedback.Default.Perform(HapticFeedbackType.Click);
            }
            catch (Exception)
            {
            }
        }
    }

    public static class TranslationExtensions
    {
        /// <summary>The string table's text for this key in the current language.</summary>
        public static string Translate(this string key) => Localization.GetTranslation(key);

        /// <summary>Replaces a label's text by its translation when the text is a key of the string table.</summary>
        public static void SetTranslation(this Label label)
        {
            if (string.IsNullOrEmpty(label.Text))
                return;
            var text = Localization.GetTranslation(label.Text);
            if (!string.IsNullOrEmpty(text))
                label.Text = text;
        }
    }
}

namespace CarScannerMaui.Common
{
    /// <summary>The app's packaged texts (the EULA) and small launch helpers.</summary>
    public static class Utils
    {
        /// <summary>The EULA file's name; its text is embedded in this assembly (Resources/Raw).</summary>
        public static string EULA => "EULA.txt";

        /// <summary>Where the Windows (RuStore) build keeps its text files.</summary>
        public static string FolderRusstore => Path.Combine(AppContext.BaseDirectory, "Russtore") + Path.DirectorySeparatorChar;

        public static Assembly AssetsAssembly => typeof(Utils).Assembly;

        /// <summary>File name to the manifest resource name of the packaged text files.</summary>
        public static IReadOnlyDictionary<string, string> VBXTextFiles { get; } = new Dictionary<string, string>
        {
            [EULA] = "CarScannerMaui.Resources.Raw.EULA.txt",
        };

        public static string ReadEULAText()
        {
            using var stream = AssetsAssembly.GetManifestResourceStream(VBXTextFiles[EULA])
                ?? throw new FileNotFoundException("The EULA text is not packaged.", EULA);
            using var reader = new StreamReader(stream);
            return reader.ReadToEnd();
        }

        /// <summary>SHA-256 of the EULA text (hex): a changed text asks for agreement again.</summary>
        public static string HashEULA() => Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(ReadEULAText())));

        public static void OpenUrl(string url) => _ = Launcher.OpenAsync(new Uri(url));
    }

    /// <summary>Speed and distance settings derived from the current units.</summary>
    public static class DistanceSpeedConversion
    {
        /// <summary>Pins the speedometer's maximum to the current speed unit: 260 km/h or 160 mph.</summary>
        public static void PinSpeedometerMaxFromCurrentSettings(SharedSettings settings)
        {
            settings.SpeedometerMax = settings.SpeedUnits == SpeedUnits.MPH ? 160 : 260;
        }
    }
}

namespace CarScannerMaui.OBD2
{
    public enum FuelTypes
    {
        Gasoline,
        Petrol = Gasoline,
        Diesel,
        LPG,
        CNG,
        Electric,
    }
}

namespace CarScannerMaui.Settings
{
    /// <summary>
    /// The refuelling history (fill-ups), kept as JSON in the app data folder. The fuel page reads
    /// the latest fill-up's date and the volume system it was entered in.
    /// </summary>
    public static class ConsumptionStorage
    {
        public sealed record FillUp(DateTime Date, double Volume, Localization.VolumeSystems VolumeSystem, bool Estimated);

        private static string FilePath => Path.Combine(FileSystem.Current.AppDataDirectory, "FillUps.json");

        public static IReadOnlyList<FillUp> Load()
        {
            if (!File.Exists(FilePath))
                return Array.Empty<FillUp>();
            return Newtonsoft.Json.JsonConvert.DeserializeObject<List<FillUp>>(File.ReadAllText(FilePath)) ?? new List<FillUp>();
        }

        public static void Add(FillUp fillUp)
        {
            var all = Load().Append(fillUp).ToList();
            File.WriteAllText(FilePath, Newtonsoft.Json.JsonConvert.SerializeObject(all));
        }

        /// <summary>The date of the latest fill-up (estimated ones only when includeEstimated); null when there is none.</summary>
        public static DateTime? GetLatestFillUp(bool includeEstimated) =>
            Load().Where(f => includeEstimated || !f.Estimated).OrderBy(f => f.Date).LastOrDefault()?.Date;

        /// <summary>The volume system of the latest fill-up (metric when there is none).</summary>
        public static Localization.VolumeSystems VolumeSystem =>
            Load().OrderBy(f => f.Date).LastOrDefault()?.VolumeSystem ?? Localization.VolumeSystems.Metric;
    }

    /// <summary>The signed-in account, as far as the settings know it.</summary>
    public sealed class AccountSettings
    {
        private readonly SharedSettings store;

        internal AccountSettings(SharedSettings store) => this.store = store;

        public bool IsLoggedIn => !string.IsNullOrEmpty(store.AccountEmail);
    }

    /// <summary>The dashboard's layout settings.</summary>
    public sealed class DashboardLayoutSettings
    {
        private readonly SharedSettings store;

        internal DashboardLayoutSettings(SharedSettings store) => this.store = store;

        /// <summary>
        /// Makes the default dashboard layout for the current units unless one is stored: two items
        /// per row, square items.
        /// </summary>
        public Task DashboardLayoutFactory()
        {
            if (store.DashboardItemsPerRowSetting <= 0)
                store.DashboardItemsPerRowSetting = 2;
            if (store.DashboardItemAspectRatioSetting <= 0)
                store.DashboardItemAspectRatioSetting = 1.0;
            return Task.CompletedTask;
        }
    }

    public partial class SharedSettings
    {
        public AccountSettings Account => new(this);
        public string AccountEmail { get => Get(""); set => Set(value); }

        public DashboardLayoutSettings Dashboard => new(this);
        public int DashboardItemsPerRowSetting { get => Get(0); set => Set(value); }
        public double DashboardItemAspectRatioSetting { get => Get(0.0); set => Set(value); }

        public OBD2.FuelTypes FuelType { get => Get(OBD2.FuelTypes.Gasoline); set => Set(value); }
        public bool EngineHasMAF { get => Get(true); set => Set(value); }
        public double SpeedometerMax { get => Get(260.0); set => Set(value); }
        public int AdMob_Interstitial_SpecialCounter_DisplayLimit { get => Get(0); set => Set(value); }
        public bool PersonalizedAds { get => Get(false); set => Set(value); }
    }
}

namespace CarScannerMaui
{
    /// <summary>Values the welcome pages' choices are made of (radio button values, picker items).</summary>
    public static class WelcomeChoices
    {
        public static readonly object Yes = true;
        public static readonly object No = false;

        public static IReadOnlyList<string> FuelTypeNames { get; } =
            Enum.GetValues<OBD2.FuelTypes>().Distinct().Select(f => f.ToString()).ToList();
    }
}
