using CarScannerMaui.Settings;

namespace CarScannerMaui.OBD2.PIDS
{
    /// <summary>
    /// The SAE J1979 mode-01 sensors: command, names, units and formula over the data bytes
    /// (A, B, C, D = the bytes after "41 pid").
    /// </summary>
    public static class StandardPIDs
    {
        /// <summary>
        /// Worked examples: A = 0x7B gives 123. Word(0x1A, 0xF8) = 6904, which is 1726 rpm after
        /// the /4. Percent(255) = 100.
        /// </summary>
        private static double A(byte[] d) => d[0];
        private static double Word(byte[] d) => d[0] * 256 + d[1];
        private static double Percent(byte[] d) => d[0] * 100.0 / 255;
        /// <summary>
        /// Worked example: 0x7B (123) gives 83 °C; 0 gives −40 °C.
        /// </summary>
        private static double Temp(byte[] d) => d[0] - 40;
        /// <summary>
        /// 128 gives 0 %, 0 gives −100 % and 255 gives ≈ 99.2 %.
        /// </summary>
        private static double Trim(byte[] d) => (d[0] - 128) * 100.0 / 128;
        /// <summary>
        /// 0 gives −125 % and 125 gives 0 %.
        /// </summary>
        private static double Signed125(byte[] d) => d[0] - 125;

        /// <summary>Every numeric mode-01 sensor: pid, short name, name, units, formula, data bytes.</summary>
        public static readonly (byte Pid, string ShortName, string Name, string Units, Func<byte[], double> Formula, int Bytes)[] Table =
        [
            (0x04, "LOAD", "Calculated engine load", "%", Percent, 1),
            (0x05, "ECT", "Engine coolant temperature", "°C", Temp, 1),
            (0x06, "STFT1", "Short term fuel trim, bank 1", "%", Trim, 1),
            (0x07, "LTFT1", "Long term fuel trim, bank 1", "%", Trim, 1),
            (0x08, "STFT2", "Short term fuel trim, bank 2", "%", Trim, 1),
            (0x09, "LTFT2", "Long term fuel trim, bank 2", "%", Trim, 1),
            (0x0A, "FP", "Fuel pressure", "kPa", d => d[0] * 3, 1),
            (0x0B, "MAP", "Intake manifold absolute pressure", "kPa", A, 1),
            (0x0C, "RPM", "Engine RPM", "rpm", d => Word(d) / 4, 2),
            (0x0D, "VSS", "Vehicle speed", "km/h", A, 1),
            (0x0E, "SPARKADV", "Timing advance", "°", d => d[0] / 2.0 - 64, 1),
            (0x0F, "IAT", "Intake air temperature", "°C", Temp, 1),
            (0x10, "MAF", "Mass air flow rate", "g/s", d => Word(d) / 100, 2),
            (0x11, "TP", "Throttle position", "%", Percent, 1),
            (0x14, "O2S11", "Oxygen sensor 1 voltage", "V", d => d[0] / 200.0, 1),
            (0x15, "O2S12", "Oxygen sensor 2 voltage", "V", d => d[0] / 200.0, 1),
            (0x1F, "RUNTM", "Run time since engine start", "s", Word, 2),
            (0x21, "MIL_DIST", "Distance traveled with MIL on", "km", Word, 2),
            (0x22, "FRP", "Fuel rail pressure (relative)", "kPa", d => Word(d) * 0.079, 2),
            (0x23, "FRP_D", "Fuel rail gauge pressure", "kPa", d => Word(d) * 10, 2),
            (0x24, "O2S11_WR", "Oxygen sensor 1 wide range voltage", "V", d => (d[2] * 256 + d[3]) * 8.0 / 65536, 4),
            (0x2C, "EGR_PCT", "Commanded EGR", "%", Percent, 1),
            (0x2E, "EVAP_PCT", "Commanded evaporative purge", "%", Percent, 1),
            (0x2F, "FLI", "Fuel tank level input", "%", Percent, 1),
            (0x30, "WARM_UPS", "Warm-ups since codes cleared", "", A, 1),
            (0x31, "CLR_DIST", "Distance traveled since codes cleared", "km", Word, 2),
            (0x32, "EVAP_VP", "Evap system vapor pressure", "Pa", d => (short)(d[0] << 8 | d[1]) / 4.0, 2),
            (0x33, "BARO", "Absolute barometric pressure", "kPa", A, 1),
            (0x3C, "CATEMP11", "Catalyst temperature, bank 1 sensor 1", "°C", d => Word(d) / 10 - 40, 2),
            (0x42, "VPWR", "Control module voltage", "V", d => Word(d) / 1000, 2),
            (0x43, "LOAD_ABS", "Absolute load value", "%", d => Word(d) * 100 / 255, 2),
            (0x44, "LAMBDA", "Commanded air-fuel equivalence ratio", "", d => Word(d) * 2 / 65536, 2),
            (0x45, "TP_R", "Relative throttle position", "%", Percent, 1),
            (0x46, "AAT", "Ambient air temperature", "°C", Temp, 1),
            (0x47, "TP_B", "Absolute throttle position B", "%", Percent, 1),
            (0x49, "APP_D", "Accelerator pedal position D", "%", Percent, 1),
            (0x4A, "APP_E", "Accelerator pedal position E", "%", Percent, 1),
            (0x4C, "TAC_PCT", "Commanded throttle actuator", "%", Percent, 1),
            (0x4D, "MIL_TIME", "Time run with MIL on", "min", Word, 2),
            (0x4E, "CLR_TIME", "Time since trouble codes cleared", "min", Word, 2),
            (0x52, "ALCH_PCT", "Ethanol fuel", "%", Percent, 1),
            (0x5A, "APP_R", "Relative accelerator pedal position", "%", Percent, 1),
            (0x5B, "BAT_PWR", "Hybrid battery pack remaining life", "%", Percent, 1),
            (0x5C, "EOT", "Engine oil temperature", "°C", Temp, 1),
            (0x5E, "FUEL_RATE", "Engine fuel rate", "L/h", d => Word(d) / 20, 2),
            (0x61, "TQ_DD", "Driver's demand engine torque", "%", Signed125, 1),
            (0x62, "TQ_ACT", "Actual engine torque", "%", Signed125, 1),
            (0x63, "TQ_REF", "Engine reference torque", "Nm", Word, 2),
            (0xA6, "ODO", "Odometer", "km", d => ((uint)d[0] << 24 | (uint)d[1] << 16 | (uint)d[2] << 8 | d[3]) / 10.0, 4),
        ];

        /// <summary>The classes the code names for some of these sensors.</summary>
        internal static readonly Dictionary<Type, byte> NamedTypes = new()
        {
            [typeof(PID_Status)] = 0x01,
            [typeof(PID0103_FuelSystemStatus)] = 0x03,
            [typeof(PID_RPM)] = 0x0C,
            [typeof(PID_VSS)] = 0x0D,
            [typeof(PID_SpeedKMH)] = 0x0D,
            [typeof(PID_AirTempC)] = 0x0F,
            [typeof(PID_CALCULATED_MassAirfow)] = 0x10,
            [typeof(PID_FuelTankLevel)] = 0x2F,
            [typeof(PID_BAR)] = 0x33,
            [typeof(PID_FuelRate)] = 0x5E,
            [typeof(PID_EngineTorqueActualPracent)] = 0x62,
            [typeof(PID_EngineReferenceTorque)] = 0x63,
        };

        /// <summary>The sensor object for a mode-01 PID (its named class when there is one).</summary>
        public static PID? Create(byte pid)
        {
            // Named classes come first. Then any multiple of 0x20 (0x00, 0x20 … 0xE0) becomes a
            // support map, and only after that is Table searched. 0x0D always gives PID_VSS.
            PID? created = pid switch
            {
                0x01 => new PID_Status(),
                0x03 => new PID0103_FuelSystemStatus(),
                0x0C => new PID_RPM(),
                0x0D => new PID_VSS(),
                0x0F => new PID_AirTempC(),
                0x10 => new PID_CALCULATED_MassAirfow(),
                0x2F => new PID_FuelTankLevel(),
                0x33 => new PID_BAR(),
                0x5E => new PID_FuelRate(),
                0x62 => new PID_EngineTorqueActualPracent(),
                0x63 => new PID_EngineReferenceTorque(),
                _ when pid % 0x20 == 0 => new PID_SupportedPids(pid),
                _ => null,
            };
            if (created != null)
                return created;
            // The first row with the pid wins. A pid that is in no row and not a multiple of 0x20
            // gives null.
            foreach (var row in Table)
                if (row.Pid == pid)
                    return new MasterPID("01" + pid.ToString("X2"), row.ShortName, row.Name, row.Units, row.Formula, row.Bytes);
            return null;
        }
    }

    /// <summary>A sensor read from the car by a formula over its reply (a mode-01 sensor).</summary>
    public class MasterPID : PIDFloatValue
    {
        public MasterPID(string request, string shortName, string name, string units, Func<byte[], double> formula, int minBytes)
            : base(request, shortName, name, units, formula, minBytes)
        {
        }

        /// <summary>
        /// For subclasses that set Request, names and formula themselves.
        /// </summary>
        protected MasterPID()
        {
        }

        /// <summary>The last value with its units, as the export writes it.</summary>
        public string Value_ToString() => FloatValue is double v ? v.ToString("0.###", System.Globalization.CultureInfo.InvariantCulture) + " " + Units : "";
    }

    /// <summary>A mode-01 sensor with its own class: names and formula from the table.</summary>
    public abstract class StandardPIDFloatValue : MasterPID
    {
        /// <summary>
        /// Table.First throws if the pid has no row, so a subclass must pass a pid that is listed
        /// in Table.
        /// </summary>
        protected StandardPIDFloatValue(byte pid)
            : this(StandardPIDs.Table.First(r => r.Pid == pid))
        {
        }

        /// <summary>
        /// The row is looked up once and all its fields are passed on together.
        /// </summary>
        private StandardPIDFloatValue((byte Pid, string ShortName, string Name, string Units, Func<byte[], double> Formula, int Bytes) row)
            : base("01" + row.Pid.ToString("X2"), row.ShortName, row.Name, row.Units, row.Formula, row.Bytes)
        {
        }
    }

    public class PID_RPM : StandardPIDFloatValue { public PID_RPM() : base(0x0C) { } }

    public class PID_VSS : StandardPIDFloatValue { public PID_VSS() : base(0x0D) { } }

    /// <summary>
    /// Same pid, 0x0D, and same formula as PID_VSS.
    /// </summary>
    public class PID_SpeedKMH : PID_VSS { }

    public class PID_AirTempC : StandardPIDFloatValue { public PID_AirTempC() : base(0x0F) { } }

    public class PID_CALCULATED_MassAirfow : StandardPIDFloatValue { public PID_CALCULATED_MassAirfow() : base(0x10) { } }

    public class PID_FuelTankLevel : StandardPIDFloatValue { public PID_FuelTankLevel() : base(0x2F) { } }

    public class PID_BAR : StandardPIDFloatValue { public PID_BAR() : base(0x33) { } }

    public class PID_FuelRate : StandardPIDFloatValue { public PID_FuelRate() : base(0x5E) { } }

    public class PID_EngineTorqueActualPracent : StandardPIDFloatValue { public PID_EngineTorqueActualPracent() : base(0x62) { } }

    public class PID_EngineReferenceTorque : StandardPIDFloatValue { public PID_EngineReferenceTorque() : base(0x63) { } }

    /// <summary>
    /// Only bit 7 has a name. The low 7 bits hold the stored-code count, so the cast keeps values
    /// that are not members.
    /// </summary>
    [Flags]
    public enum CheckEngineLampValue : byte
    {
        None = 0,
        MilState = 0x80,
    }

    /// <summary>01 01: the MIL (bit 7 of A) and the number of stored codes (A &amp; 0x7F).</summary>
    public class PID_Status : PIDWithStringValue
    {
        public PID_Status()
        {
            Request = Pid = "0101";
            ShortName = "STATUS";
            Name = "Monitor status since DTCs cleared";
        }

        public CheckEngineLampValue? CheckEngineLampValue { get; private set; }

        /// <summary>
        /// Worked example: A = 0x83 gives MIL on and 3 codes. The count is 0 before any decode.
        /// </summary>
        public int DtcCount => CheckEngineLampValue is { } v ? (byte)v & 0x7F : 0;

        public override void Decode(byte[] data, TimeSpan timeStamp, string responseHeader)
        {
            // A short reply is ignored and the earlier values are kept.
            if (data.Length < 1)
                return;
            RawValue = data;
            CheckEngineLampValue = (CheckEngineLampValue)data[0];
            bool mil = CheckEngineLampValue.Value.HasFlag(PIDS.CheckEngineLampValue.MilState);
            TextValue = (mil ? "MIL ON" : "MIL OFF") + ", DTC: " + DtcCount;
            UpdatePidChangedHandlers();
        }
    }

    public enum FuelSystemStatusValue
    {
        NotPresent = 0,
        OpenLoop = 1,
        ClosedLoopUsingAtLeastOneO2Sensor = 2,
        OpenLoopDueToDriveConditions = 4,
        OpenLoopDueToSystemFault = 8,
        ClosedLoopUsingAtLeastOneO2SensorWithFaultyFeedback = 16,
        ClosedLoopUsingSingleO2Sensor = 32,
    }

    /// <summary>01 03: the fuel system status of bank 1 (A) and bank 2 (B).</summary>
    public class PID0103_FuelSystemStatus : PIDWithStringValue
    {
        public PID0103_FuelSystemStatus()
        {
            Request = Pid = "0103";
            ShortName = "FUELSYS";
            Name = "Fuel system status";
        }

        public FuelSystemStatusValue? B1Status { get; private set; }

        public FuelSystemStatusValue? B2Status { get; private set; }

        public override void Decode(byte[] data, TimeSpan timeStamp, string responseHeader)
        {
            if (data.Length < 1)
                return;
            RawValue = data;
            B1Status = (FuelSystemStatusValue)data[0];
            // A one-byte reply sets bank 2 to NotPresent.
            B2Status = data.Length > 1 ? (FuelSystemStatusValue)data[1] : FuelSystemStatusValue.NotPresent;
            // Only bank 1 is shown. A value that is not a member, e.g. 3, prints as its number.
            TextValue = B1Status.ToString();
            UpdatePidChangedHandlers();
        }
    }

    /// <summary>01 00, 01 20, ...: which of the next 32 PIDs the car supports (A bit 7 = first).</summary>
    public class PID_SupportedPids : PIDWithStringValue
    {
        public PID_SupportedPids(byte basePid)
        {
            BasePid = basePid;
            Request = Pid = "01" + basePid.ToString("X2");
            ShortName = "PIDS_" + basePid.ToString("X2");
            // A base of 0x20 gives "PIDs supported [21 - 40]".
            Name = $"PIDs supported [{basePid + 1:X2} - {basePid + 0x20:X2}]";
        }

        public byte BasePid { get; }

        /// <summary>The 32-bit map.</summary>
        public new uint Value { get; private set; }

        /// <summary>
        /// Decode ORs each reply into Value, so maps from several control units combine. Clear
        /// before reading the maps again.
        /// </summary>
        public void Clear() => Value = 0;

        /// <summary>
        /// Bit 31 is BasePid + 1. Worked example: 0xBE1FA813 at base 0 starts 1011 1110, so 01, 03,
        /// 04, 05, 06 and 07 are supported.
        /// </summary>
        public IEnumerable<byte> Supported =>
            Enumerable.Range(0, 32).Where(i => (Value & (0x80000000u >> i)) != 0).Select(i => (byte)(BasePid + i + 1));

        public override void Decode(byte[] data, TimeSpan timeStamp, string responseHeader)
        {
            // Fewer than 4 data bytes leave the map unchanged.
            if (data.Length < 4)
                return;
            RawValue = data;
            Value |= (uint)data[0] << 24 | (uint)data[1] << 16 | (uint)data[2] << 8 | data[3];
            TextValue = Value.ToString("X8");
            UpdatePidChangedHandlers();
        }
    }

    public class PID0120_PIDsSupported : PID_SupportedPids
    {
        public PID0120_PIDsSupported() : base(0x20) { }
    }

    /// <summary>Speed from the phone's location (or a replayed GPX track).</summary>
    public class PID_GPSSpeed : PIDFloatValue
    {
        public PID_GPSSpeed()
        {
            Pid = ShortName = PIDCodesReference.GPSSpeed;
            Name = "GPS speed";
            Units = "km/h";
            PidType = PIDType.Internal;
        }

        /// <summary>True when the values come from a GPX track being replayed.</summary>
        public bool IsGPX { get; set; }

        /// <summary>
        /// Each report marks the sensor available again.
        /// </summary>
        public void ReportSpeed(double kmh)
        {
            IsAvailable = true;
            SetFloatValue(kmh);
        }
    }

    /// <summary>
    /// Fuel flow in L/h: the engine's fuel rate (01 5E) when the car gives it, else from the air
    /// mass (01 10): MAF [g/s] × 3600 / (air-fuel ratio × fuel density [g/L]); petrol 14.7 and
    /// 740 g/L, diesel 14.5 and 832 g/L; times the fuel correction factor (1.00 = not calibrated).
    /// </summary>
    public class PID_InstantFuelRate : CalculatedPIDV2
    {
        private IPIDFloatValue? fuelRate;
        private IPIDFloatValue? maf;

        public override void Initialize()
        {
            Shortname = "CALC.FUEL.RATE";
            Name = "Fuel flow";
            Unit = "L/h";
            fuelRate = followingPIDs.Add(PIDsLocator.GetPIDByCommandKey(PIDsLocator.GetPIDKey<PID_FuelRate>(), false));
            maf = followingPIDs.Add(PIDsLocator.GetPIDByCommandKey(PIDsLocator.GetPIDKey<PID_CALCULATED_MassAirfow>(), false));
            // The sensor is available when either source is.
            IsAvailable = fuelRate?.IsAvailable == true || maf?.IsAvailable == true;
        }

        protected override void Calculate(PID source)
        {
            // While the fuel rate is available, MAF updates change nothing; only fuel-rate updates
            // set the value.
            if (fuelRate?.IsAvailable == true)
            {
                if (ReferenceEquals(source, fuelRate))
                    value = fuelRate.Value * SharedSettings.FuelCorrectionFactor;
                return;
            }
            if (maf != null && ReferenceEquals(source, maf))
                value = FromAirMass(maf.Value, SharedSettings.Instance.FuelType == FuelTypes.Diesel) * SharedSettings.FuelCorrectionFactor;
        }

        /// <summary>
        /// Worked example: 10 g/s of petrol gives 36000 / (14.7 × 740) ≈ 3.31 L/h; for diesel it
        /// gives 36000 / (14.5 × 832) ≈ 2.98 L/h.
        /// </summary>
        public static double FromAirMass(double mafGramsPerSecond, bool diesel) =>
            mafGramsPerSecond * 3600 / ((diesel ? 14.5 : 14.7) * (diesel ? 832 : 740));
    }
}
