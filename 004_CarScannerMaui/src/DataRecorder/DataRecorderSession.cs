using CarScannerMaui.DriveCyclesV2;
using CarScannerMaui.SpeedTest;

namespace CarScannerMaui.DataRecorder
{
    /// <summary>
    /// Records a live session to a file: while on, every value the live readings give (speed, fuel
    /// rate, air flow) goes into a DataRecordContainer, and the armed speed tests are fed with the
    /// speed, and the trouble codes the ECUs report join it; Stop writes the session to the recordings
    /// folder.
    /// </summary>
    public static class DataRecorderSession
    {
        static readonly Dictionary<string, string> UnitsOf = new() { ["Speed"] = "km/h", ["FuelRate"] = "L/h", ["MAF"] = "g/s" };

        static DataRecordContainer? _current;

        /// <summary>The speed tests waiting for (or done with) the live speed.</summary>
        public static List<ProxySpeedTest> SpeedTests { get; } = new();

        public static event Action<ProxySpeedTest>? SpeedTestFinished;

        public static bool IsRecording => _current != null;

        public static string Folder
        {
            get
            {
                var folder = Path.Combine(FileSystem.Current.AppDataDirectory, "Records");
                Directory.CreateDirectory(folder);
                return folder;
            }
        }

        static DataRecorderSession() => TripRecorderFeed.ValueRead += OnValue;

        public static void Start()
        {
            _current = new DataRecordContainer(DateTime.Now)
            {
                CarName = Backend.Car.RecordName,
                Device = OBD2.OBDDataReader.Instance.AdapterVersion,
            };
        }

        /// <summary>Ends the recording and writes it; returns the file (null when nothing was recording).</summary>
        public static string? Stop()
        {
            var container = Interlocked.Exchange(ref _current, null);
            if (container == null)
                return null;
            DataRecordContainer.RemoveNaNs(container);
            container.SpeedTests.AddRange(SpeedTests.Where(t => t.ResultSeconds != null));
            TakeDTCs(container);
            var path = Path.Combine(Folder, $"{container.StartedAt:yyyyMMdd-HHmmss}_{Backend.Car.RecordName}_rec{DataRecordContainer.Extension}");
            container.Save(path);
            return path;
        }

        public static void AddSpeedTest(ProxySpeedTest test) => SpeedTests.Add(test);

        /// <summary>The codes the ECUs reported (a DTC scan during the session) join the session's, each once.</summary>
        static void TakeDTCs(DataRecordContainer container)
        {
            lock (container.DTCs)
                foreach (var dtc in DTCv2.DTCv2Model.AllUnits.SelectMany(u => u.DTCCollection.ToArray()).Where(d => d != null))
                    if (!container.DTCs.Any(d => d.MayEqual(dtc)))
                        container.DTCs.Add(dtc);
        }

        /// <summary>A GPS fix: the recording's track gets it.</summary>
        public static void AddPosition(double latitude, double longitude)
        {
            var current = _current;
            if (current == null)
                return;
            lock (current.Positions)
                current.AddPosition(latitude, longitude, DateTime.Now);
        }

        static void OnValue(string name, double value)
        {
            var now = DateTime.Now;
            _current?.AddValue(name, UnitsOf.GetValueOrDefault(name, ""), value, now);
            if (name != "Speed")
                return;
            if (_current is { } current)
                TakeDTCs(current);
            foreach (var test in SpeedTests.ToList())
            {
                if (test.AddSpeed(now, test.FromKmh(value)))
                    SpeedTestFinished?.Invoke(test);
            }
        }
    }
}

namespace CarScannerMaui
{
    /// <summary>The current car the recordings are filed under.</summary>
    public static class Backend
    {
        public static ProfileCar Car => Profile.CurrentProfile?.Car ?? new ProfileCar();
    }

    public partial class ProfileCar
    {
        /// <summary>The car's part of a recording's file name: its id, or "car" without one.</summary>
        public string RecordName => Id?.ToString(System.Globalization.CultureInfo.InvariantCulture) ?? "car";

        /// <summary>True when a recording's car part belongs to this car (any recording without a chosen car).</summary>
        public bool MatchRecordCarSimple(string recordCar) => Id == null || recordCar == RecordName;
    }

    public static class PreferencesFolders
    {
        extension(Preferences)
        {
            /// <summary>The folder the app's recordings are kept in.</summary>
            public static string AppFolder() => DataRecorder.DataRecorderSession.Folder;
        }
    }
}
