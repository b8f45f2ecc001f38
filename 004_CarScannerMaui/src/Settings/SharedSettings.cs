using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using Microsoft.Maui.Storage;

namespace CarScannerMaui.Settings
{
    /// <summary>
    /// The app's one settings store. Values are read from Preferences on first use and kept in
    /// memory; a write raises PropertyChanged and Save() writes the changed values back to
    /// Preferences. Instance (also reached as Current, from DI, and through the static members)
    /// is the store; an object made with the key constructor describes one setting of it (Value,
    /// DefaultValue, its unit kind) and reads and writes that setting in the same store.
    /// </summary>
    public partial class SharedSettings : INotifyPropertyChanged
    {
        private const string KeyPrefix = "SharedSettings.";

        private static readonly object instanceLock = new();
        private static SharedSettings? instance;

        public static SharedSettings Instance
        {
            get
            {
                lock (instanceLock)
                    return instance ??= new SharedSettings();
            }
        }

        public static SharedSettings Current => Instance;

        private readonly Dictionary<string, string?> values = new();
        private readonly HashSet<string> changed = new();

        public event PropertyChangedEventHandler? PropertyChanged;

        public SharedSettings() { }

        /// <summary>A descriptor of the setting named key, kept in the shared store.</summary>
        public SharedSettings(string key, float defaultValue = 0)
        {
            Key = key;
            DefaultValue = defaultValue;
        }

        #region store

        protected T Get<T>(T defaultValue, [CallerMemberName] string name = "")
        {
            string? text;
            lock (values)
            {
                if (!values.TryGetValue(name, out text))
                {
                    text = Preferences.Default.Get<string?>(KeyPrefix + name, null);
                    values[name] = text;
                }
            }
            return text == null ? defaultValue : Parse<T>(text);
        }

        protected void Set<T>(T value, [CallerMemberName] string name = "")
        {
            var text = Format(value);
            lock (values)
            {
                if (values.TryGetValue(name, out var old) && old == text)
                    return;
                values[name] = text;
                changed.Add(name);
            }
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>Writes every value changed since the last save to Preferences.</summary>
        public void Save()
        {
            var store = Key == null ? this : Instance;
            lock (store.values)
            {
                foreach (var name in store.changed)
                {
                    var text = store.values[name];
                    if (text == null)
                        Preferences.Default.Remove(KeyPrefix + name);
                    else
                        Preferences.Default.Set(KeyPrefix + name, text);
                }
                store.changed.Clear();
            }
        }

        /// <summary>Sets a value by its property name (the settings pages' generic writes).</summary>
        public bool TrySet(string name, object? value)
        {
            var property = GetType().GetProperty(name);
            if (property == null || !property.CanWrite)
                return false;
            property.SetValue(this, value == null ? null : System.Convert.ChangeType(value, Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType, CultureInfo.InvariantCulture));
            return true;
        }

        private static string? Format<T>(T value) => value switch
        {
            null => null,
            DateTime date => date.ToString("o", CultureInfo.InvariantCulture),
            TimeSpan span => span.ToString("c", CultureInfo.InvariantCulture),
            bool[] flags => string.Concat(flags.Select(flag => flag ? '1' : '0')),
            IFormattable formattable => formattable.ToString(null, CultureInfo.InvariantCulture),
            _ => value.ToString(),
        };

        private static T Parse<T>(string text)
        {
            var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            object result;
            if (type.IsEnum)
                result = Enum.Parse(type, text);
            else if (type == typeof(DateTime))
                result = DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            else if (type == typeof(TimeSpan))
                result = TimeSpan.ParseExact(text, "c", CultureInfo.InvariantCulture);
            else if (type == typeof(bool[]))
                result = text.Select(c => c == '1').ToArray();
            else
                result = System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
            return (T)result;
        }

        #endregion

        #region one setting (descriptor)

        /// <summary>The setting this object describes; null for the store itself.</summary>
        public string? Key { get; }

        public float DefaultValue { get; set; }

        public bool IsTemperature { get; init; }
        public bool IsSpeed { get; init; }
        public bool IsDistance { get; init; }

        /// <summary>The described setting's value in the shared store (number, bool or text).</summary>
        public dynamic Value
        {
            get
            {
                var text = Instance.Get<string?>(null, Key ?? throw new InvalidOperationException("Value needs a setting key."));
                if (text == null)
                    return DefaultValue;
                if (bool.TryParse(text, out var flag))
                    return flag;
                if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var number))
                    return number;
                return text;
            }
            set => Instance.Set<object?>(value, Key ?? throw new InvalidOperationException("Value needs a setting key."));
        }

        /// <summary>The store's units, read through any descriptor.</summary>
        [Backupable]
        public TemperatureUnits TemperatureUnits { get => Instance.Get(TemperatureUnits.Celsius); set => Instance.Set(value); }
        [Backupable]
        public DistanceUnits DistanceUnits { get => Instance.Get(DistanceUnits.KM); set => Instance.Set(value); }
        [Backupable]
        public SpeedUnits SpeedUnits { get => Instance.Get(SpeedUnits.KMH); set => Instance.Set(value); }
        [Backupable]
        public PressureUnits PressureUnits { get => Instance.Get(PressureUnits.KPa); set => Instance.Set(value); }
        [Backupable]
        public VolumeUnitTypes VolumeUnit { get => Instance.Get(VolumeUnitTypes.Liter); set => Instance.Set(value); }
        [Backupable]
        public FuelConsumptionUnits CurrentFuelConsumptionUnits { get => Instance.Get(FuelConsumptionUnits.LPer100Km); set => Instance.Set(value); }

        #endregion

        #region app, language, units

        [Backupable]

        public CarScannerMaui.Localization.Languages Language { get => Get(CarScannerMaui.Localization.Languages.Auto); set => Set(value); }
        [Backupable]
        public CarScannerMaui.Localization.VolumeSystems VolumeSystem { get => Get(CarScannerMaui.Localization.VolumeSystems.Metric); set => Set(value); }
        public bool IsiOS => DeviceInfo.Current.Platform == DevicePlatform.iOS || DeviceInfo.Current.Platform == DevicePlatform.MacCatalyst;
        public bool EULAAccepted { get => Get(false); set => Set(value); }
        public bool WelcomeCompleted { get => Get(false); set => Set(value); }

        #endregion

        #region connection

        [Backupable]

        public ConnectionTypes ConnectionType { get => Get(ConnectionTypes.None); set => Set(value); }
        [Backupable]
        public string WifiIP { get => Get("127.0.0.1"); set => Set(value); }
        [Backupable]
        public string WifiPort { get => Get("35000"); set => Set(value); }
        public bool ELMAutoConfigDone { get => Get(false); set => Set(value); }
        /// <summary>The Bluetooth adapter the reader connects to (its address, as the device list shows it).</summary>
        [Backupable]
        public string BluetoothDeviceAddress { get => Get(""); set => Set(value); }
        public double BluetoothConnectionTimeout { get => Get(10.0); set => Set(value); }
        public int AndroidBluetoothConnectionMethod { get => Get(0); set => Set(value); }
        public DroidGpsServiceTypes DroidGpsService { get => Get(DroidGpsServiceTypes.Auto); set => Set(value); }
        public bool DroidUseStoreReview { get => Get(true); set => Set(value); }
        public bool ShowExperimental { get => Get(false); set => Set(value); }

        #endregion

        #region purchase and licence (written only by the billing code)

        public bool AdsProductPurchased { get => Get(false); set => Set(value); }
        public string PurchaseToken { get => Get(""); set => Set(value); }
        public string PurchaseProductId { get => Get(""); set => Set(value); }
        public string PurchaseOrderId { get => Get(""); set => Set(value); }
        public bool PurchaseDebug { get => Get(false); set => Set(value); }
        public DateTime LicenseFinishDate { get => Get(DateTime.MinValue); set => Set(value); }
        public bool WhitelistDeviceActivated { get => Get(false); set => Set(value); }
        public long LastTimeLicenceChecked { get => Get(0L); set => Set(value); }
        public TimeSpan LicenseCheckPeriod { get => Get(TimeSpan.FromDays(1)); set => Set(value); }
        /// <summary>The pro licence: a purchase the validation server confirmed, not yet expired. Ads show and pro features stay locked without it.</summary>
        public bool ProFeaturesUnlocked => AdsProductPurchased && LicenseFinishDate > DateTime.UtcNow;
        /// <summary>The purchase validation servers (V2), {0} = the server's name (node2, node3, node4, cloud, cc, www).</summary>
        public string IapValidationUrl { get => Get("http://127.0.0.1:5080/iap-validation/{0}/iapv2"); set => Set(value); }
        /// <summary>The purchase verification servers (V1), {0} = main, backup or cloud.</summary>
        public string IapVerifyUrl { get => Get("http://127.0.0.1:5080/iap-validation/{0}/iap"); set => Set(value); }
        /// <summary>The scanner-key licence service (v2), {0} = verify, confirm or transfer.</summary>
        public string RuKeyV2LicenseUrl { get => Get("http://127.0.0.1:5080/license/rukey-v2/{0}"); set => Set(value); }
        public string RuKeyV2Token { get => Get(""); set => Set(value); }
        public string RuKeyV2LastKey { get => Get(""); set => Set(value); }
        public string ActivationKeyLicenseUrl { get => Get("http://127.0.0.1:5080/license/activation-key"); set => Set(value); }
        /// <summary>The adapter licence check (ab.check_online).</summary>
        public string FpgcLicenseUrl { get => Get("http://127.0.0.1:5080/license/check_fpgc/"); set => Set(value); }
        public string ActivationBackupUrl { get => Get("http://127.0.0.1:5080/activation-backup"); set => Set(value); }
        public string ActivationBackupSentKey { get => Get(""); set => Set(value); }
        /// <summary>Where the ad slot's time-management offer leads.</summary>
        public string TimeManagementHubUrl { get => Get("http://127.0.0.1:5080/time-management"); set => Set(value); }

        #endregion
    }

    /// <summary>The store as the pages reach it from Application.Current.</summary>
    public static class SharedSettingsApplicationExtensions
    {
        public static SharedSettings GetPrefs(this Application? application) => SharedSettings.Instance;
    }
}

namespace CarScannerMaui.Settings
{
    /// <summary>The app-frame settings (logging, theme), kept in the shared store.</summary>
    public partial class SharedSettings
    {
        public bool EnableFriendlyLog { get => Get(false); set => Set(value); }
        public bool LogLifecycleDetailedLog { get => Get(false); set => Set(value); }
        public Themes ThemeName { get => Get(Themes.Classic); set => Set(value); }
        public bool InheritNavigationBarColor { get => Get(false); set => Set(value); }
    }

    public static class AppSettings
    {
        public static SharedSettings CurrentSettings => SharedSettings.Instance;
    }
}

namespace CarScannerMaui.Settings
{
    /// <summary>Where the app's crash reports go, and the first-start settings (units, dealer activation).</summary>
    public partial class SharedSettings
    {
        public string CrashReportUrl { get => Get("http://127.0.0.1:5080/crash-report"); set => Set(value); }

        public bool UnitsAreOkayFlag { get => Get(false); set => Set(value); }
        public DeviceKPAtrigger kPa_triggerToWarningPopup { get => Get(DeviceKPAtrigger.NotSet); set => Set(value); }
        public string dealerUid { get => Get(""); set => Set(value); }
        public string dealerPassword { get => Get(""); set => Set(value); }
        public string ActivationScannerSerial { get => Get(""); set => Set(value); }
        public string ActivationEmail { get => Get(""); set => Set(value); }
    }
}
