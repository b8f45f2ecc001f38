using CarScannerMaui.OBD2.PIDS;
using CarScannerMaui.Settings;

namespace CarScannerMaui.OBD2.PIDS
{
    /// <summary>
    /// The sensors list of the settings pages: every sensor the app knows (mode-01, calculated,
    /// custom) and the sensor profile's disabled ones, kept in the settings store per profile.
    /// </summary>
    public class PidManager
    {
        private readonly object sync = new();
        private HashSet<string> disabled = [];

        public PidManager() => ApplyProfile(SharedSettings.Instance.SensorProfile);

        /// <summary>The profile whose disabled sensors apply.</summary>
        public string Profile { get; private set; } = "default";

        /// <summary>The sensors LoadPIDs found.</summary>
        public List<PID> PidList { get; private set; } = [];

        /// <summary>A sensor's key in the profile: its short name, else its command key.</summary>
        public static string Key(IPID pid) => string.IsNullOrEmpty(pid.ShortName) ? pid.Pid : pid.ShortName;

        /// <summary>
        /// Fills PidList: every mode-01 sensor (supported by the car or not), the calculated and the
        /// custom ones. While connected, the car's support maps are read first (once per
        /// connection), which also brings the selected vehicle profile's sensors.
        /// </summary>
        public void LoadPIDs()
        {
            LiveDataPoller.EnsureSupportLoaded();
            foreach (var entry in StandardPIDs.Table)
                PIDsLocator.Find("01" + entry.Pid.ToString("X2"));
            foreach (var type in PIDsLocator.CalculatedTypes)
                PIDsLocator.Find(type.Name);
            PidList = PIDsLocator.All()
                .Where(p => !p.IsPIDSupportQuery && p.PidType != PIDType.Internal)
                .Concat(PIDsLocator.CustomPIDs)
                .Distinct()
                .OrderBy(p => p.PidType).ThenBy(p => p.Request).ThenBy(p => p.Name)
                .ToList();
        }

        /// <summary>Makes the named profile the one in use and reads its disabled sensors.</summary>
        public void ApplyProfile(string name)
        {
            var keys = SharedSettings.Instance.GetDisabledSensors(name)
                .Split(';', StringSplitOptions.RemoveEmptyEntries);
            lock (sync)
            {
                Profile = name;
                disabled = [.. keys];
            }
            SharedSettings.Instance.SensorProfile = name;
            SharedSettings.Instance.Save();
        }

        public bool IsEnabled(IPID pid)
        {
            lock (sync)
                return !disabled.Contains(Key(pid));
        }

        /// <summary>Enables or disables the sensors in the profile in use and saves it.</summary>
        public void SetEnabled(IEnumerable<IPID> pids, bool enabled)
        {
            string keys;
            lock (sync)
            {
                foreach (var pid in pids)
                {
                    if (enabled)
                        disabled.Remove(Key(pid));
                    else
                        disabled.Add(Key(pid));
                }
                keys = string.Join(";", disabled.Order());
            }
            SharedSettings.Instance.SetDisabledSensors(Profile, keys);
            SharedSettings.Instance.Save();
        }
    }
}

namespace CarScannerMaui
{
    public partial class MainPage
    {
        private PidManager? pidManager;

        public static MainPage Current => Instance;

        /// <summary>The sensors list and its profile (made on first use, from the settings store).</summary>
        public PidManager PidManager => pidManager ??= new PidManager();
    }
}
