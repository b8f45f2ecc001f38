namespace CarScannerMaui.OBD2.PIDS
{
    /// <summary>The codes the calculated sensors look their inputs up by (a mode-01 command or a sensor's short name).</summary>
    public static class PIDCodesReference
    {
        public const string Speed = "010D";
        public const string EngineRPM = "010C";
        public const string GPSSpeed = "GPS.SPEED";
        public const string TotalDistance = "COMMON.TOTALDISTANCE.KM";
        public const string TotalDistance_AllTime = "COMMON.TOTALDISTANCE.ALLTIME.KM";
        public const string EV_BatteryVoltage = "EV.BATTERY.VOLTAGE";
        public const string EV_BatteryCurrent = "EV.BATTERY.CURRENT";
        public const string EV_TotalChargeCurrent = "EV.CHARGING.CURRENT";
        public const string EV_CellVoltage = "EV.CELL.VOLTAGE";
        public const string EV_EnergyUsed = "EV.ENERGY.USED";
        public const string EV_EnergyUsed_Custom = "EV.ENERGY.USED.CUSTOM";
        public const string EV_InstantConsumption = "EV.INSTANT.CONSUMPTION.KW";
    }

    /// <summary>The ECU headers sensors are keyed by.</summary>
    public static class ECUHeaders
    {
        public const string Engine = "7E0";
        public const string Transmission = "7E1";
    }

    /// <summary>
    /// The registry of the car's sensors: the mode-01 ones, the custom ones and the calculated
    /// ones, by command key. A calculated sensor is created (and initialised) the first time it is
    /// asked for; it then recalculates on each new value of any sensor.
    /// </summary>
    public static class PIDsLocator
    {
        private static readonly object sync = new();
        private static readonly Dictionary<string, PID> registry = [];

        static PIDsLocator()
        {
            PID.PID_Updated += (_, source) =>
            {
                foreach (var calculated in Calculated())
                    calculated.OnAnyValueChanged(source);
            };
        }

        /// <summary>The custom sensors of the user and of the selected profile.</summary>
        public static List<CustomPID> CustomPIDs { get; } = [];

        public static string GetPIDKey<T>() => GetPIDKey(typeof(T));

        /// <summary>A mode-01 sensor's key is its command ("010C"); other sensors are keyed by class name.</summary>
        public static string GetPIDKey(Type type) =>
            StandardPIDs.NamedTypes.TryGetValue(type, out var pid) ? "01" + pid.ToString("X2") : type.Name;

        public static string GetPIDKey(string cmd, string ecuHeader) => ecuHeader + ":" + (cmd ?? "").Replace(" ", "").ToUpperInvariant();

        /// <summary>The sensor under key, created when the key names a mode-01 sensor or a calculated sensor class; null when unknown (or not available and onlyAvailable).</summary>
        public static IPIDFloatValue? GetPIDByCommandKey(string key, bool onlyAvailable) =>
            Find(key, onlyAvailable) as IPIDFloatValue;

        public static T? GetPIDByCommandKey<T>(string key, bool onlyAvailable) where T : class =>
            Find(key, onlyAvailable) as T;

        internal static PID? Find(string key, bool onlyAvailable = false)
        {
            if (string.IsNullOrEmpty(key))
                return null;
            PID? pid;
            CalculatedPIDV2? created = null;
            lock (sync)
            {
                if (!registry.TryGetValue(key, out pid))
                {
                    pid = CreateForKey(key);
                    if (pid != null)
                        registry[key] = pid;
                    created = pid as CalculatedPIDV2;
                }
            }
            created?.Setup();
            return pid == null || (onlyAvailable && !pid.IsAvailable) ? null : pid;
        }

        private static PID? CreateForKey(string key)
        {
            if (key.Length == 4 && key.StartsWith("01") && byte.TryParse(key.AsSpan(2), System.Globalization.NumberStyles.HexNumber, null, out var pid))
                return StandardPIDs.Create(pid);
            if (key == PIDCodesReference.GPSSpeed)
                return new PID_GPSSpeed();
            var type = CalculatedTypes.FirstOrDefault(t => t.Name == key);
            return type != null ? (PID?)Activator.CreateInstance(type, true) : null;
        }

        /// <summary>Adds (or replaces) a sensor under its key; the holders of a replaced one reload it.</summary>
        public static void Register(PID pid)
        {
            PID? old;
            lock (sync)
            {
                registry.TryGetValue(pid.Pid, out old);
                registry[pid.Pid] = pid;
            }
            if (pid is CustomPID custom && !CustomPIDs.Contains(custom))
                CustomPIDs.Add(custom);
            if (old != null && !ReferenceEquals(old, pid))
                old.Replaced();
        }

        /// <summary>Every calculated sensor class of the app.</summary>
        public static IReadOnlyList<Type> CalculatedTypes { get; } = typeof(CalculatedPIDV2).Assembly.GetTypes()
            .Where(t => t.IsSubclassOf(typeof(CalculatedPIDV2)) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null)
            .ToList();

        public static IEnumerable<PID> All()
        {
            lock (sync)
                return registry.Values.Distinct().ToList();
        }

        private static List<CalculatedPIDV2> Calculated()
        {
            lock (sync)
                return registry.Values.OfType<CalculatedPIDV2>().Distinct().ToList();
        }

        /// <summary>Creates every calculated sensor, or initialises them again after the car's sensors changed.</summary>
        internal static void InitializeCalculated()
        {
            foreach (var type in CalculatedTypes)
                Find(type.Name);
            // A sensor set up before one it follows sees that one's old availability: repeat
            // until no availability changes.
            for (int pass = 0; pass < 5; pass++)
            {
                var before = Calculated().Select(c => c.IsAvailable).ToList();
                foreach (var calculated in Calculated())
                {
                    calculated.Detach();
                    calculated.Setup();
                }
                if (before.SequenceEqual(Calculated().Select(c => c.IsAvailable)))
                    break;
            }
        }

        /// <summary>Forgets every sensor (a new car or a test).</summary>
        internal static void Clear()
        {
            lock (sync)
            {
                foreach (var calculated in registry.Values.OfType<CalculatedPIDV2>())
                    calculated.Detach();
                registry.Clear();
            }
            CustomPIDs.Clear();
        }
    }

    /// <summary>The sensors the connected car answers: found from its mode-01 support maps.</summary>
    public static class VehicleManager
    {
        public static event EventHandler? SupportedPIDsChanged;

        /// <summary>Tells the sensor lists that the set of available sensors changed (a vehicle profile was selected).</summary>
        internal static void RaiseSupportedPIDsChanged() => SupportedPIDsChanged?.Invoke(null, EventArgs.Empty);

        /// <summary>The available sensor with this code (a mode-01 command or a short name), or null.</summary>
        public static IPID? GetAvailablePID(string code) => GetAvailablePIDs(code).FirstOrDefault();

        /// <summary>The available sensors with one of these codes; a code also matches the short names it prefixes ("EV.CELL.VOLTAGE" → "EV.CELL.VOLTAGE.01").</summary>
        public static IEnumerable<IPID> GetAvailablePIDs(params string[] codes)
        {
            var all = PIDsLocator.All().Where(p => p.IsAvailable).ToList();
            foreach (var code in codes)
            {
                if (code.Length == 4 && code.StartsWith("01") && PIDsLocator.Find(code) is { IsAvailable: true } standard)
                {
                    yield return standard;
                    continue;
                }
                foreach (var pid in all)
                    if (pid.Pid == code || pid.ShortName == code || pid.ShortName.StartsWith(code + "."))
                        yield return pid;
            }
        }

        /// <summary>The mode-01 sensors the car supports (numeric and status ones, not the support maps).</summary>
        public static IEnumerable<PID> SupportedStandardPIDs =>
            PIDsLocator.All().Where(p => p.IsAvailable && p.PidType == PIDType.OBD && !p.IsPIDSupportQuery && p.Request.StartsWith("01"))
                .OrderBy(p => p.Request);

        /// <summary>
        /// Reads the support maps (01 00, 01 20, ... while the last bit says more follow), marks the
        /// supported sensors available and initialises the calculated sensors. False when the car
        /// did not answer 01 00.
        /// </summary>
        public static bool LoadSupportedPIDs(Func<OBDRequest, string> send)
        {
            var supported = new HashSet<byte>();
            bool any = false;
            for (int basePid = 0; basePid <= 0xE0; basePid += 0x20)
            {
                var map = (PID_SupportedPids)PIDsLocator.Find("01" + basePid.ToString("X2"))!;
                map.Clear();
                var request = map.getOBDRequest()!;
                using var decoded = new ManualResetEventSlim();
                request.ResponseDecoded += (r, data, ok, header) => decoded.Set();
                send(request);
                // The reply text is handed on before its messages are decoded: wait for them.
                decoded.Wait(request.ElmError == null && request.cmdResponseFormatted.Length > 0 ? 1000 : 0);
                Thread.Sleep(20);
                if (map.Value == 0)
                    break;
                any = true;
                map.IsAvailable = true;
                supported.UnionWith(map.Supported);
                if (!supported.Contains((byte)(basePid + 0x20)))
                    break;
            }
            foreach (var pid in supported)
                if (PIDsLocator.Find("01" + pid.ToString("X2")) is { } sensor)
                    sensor.IsAvailable = true;
            ProfilesV2.ProfileV2Model.RegisterSelectedProfileSensors();
            PIDsLocator.InitializeCalculated();
            SupportedPIDsChanged?.Invoke(null, EventArgs.Empty);
            CarScannerMaui.Common.MessagingService.Send(CarScannerMaui.Common.MessagingService.MessageReason.SensorsChanged);
            return any;
        }
    }
}
