namespace CarScannerMaui.OBD2.Tasks { }

namespace CarScannerMaui.OBD2.PIDS
{
    /// <summary>Which readiness status a test comes from: PID 01 (since the codes were cleared) or PID 41 (this drive cycle).</summary>
    public enum TestPidCycle
    {
        SinceDTC,
        CurrentCycle,
    }

    /// <summary>The on-board readiness tests (monitors) read from mode 01 PID 01 / PID 41 (SAE J1979 layout).</summary>
    public partial class ECUTest
    {
        private static readonly string[] Continuous = ["Misfire", "Fuel system", "Comprehensive components"];

        private static readonly string[] SparkIgnition =
            ["Catalyst", "Heated catalyst", "Evaporative system", "Secondary air system", "A/C refrigerant", "Oxygen sensor", "Oxygen sensor heater", "EGR system"];

        private static readonly string[] CompressionIgnition =
            ["NMHC catalyst", "NOx/SCR monitor", null!, "Boost pressure", null!, "Exhaust gas sensor", "PM filter", "EGR and/or VVT system"];

        /// <summary>The test's state as shown: complete, not complete, or not available on this car.</summary>
        public string Style => !_available ? "Not available" : _complete ? "Complete" : "Not complete";

        /// <summary>
        /// The tests of a PID 01/41 reply's data bytes A B C D: B bits 0-2 the continuous tests'
        /// availability and bits 4-6 their incompleteness (bit 3 set: compression ignition), C the
        /// non-continuous tests' availability, D their incompleteness. Only available tests are listed.
        /// </summary>
        public static List<ECUTest> FromMonitorStatus(byte[] data, TestPidCycle cycle)
        {
            var tests = new List<ECUTest>();
            if (data.Length < 4)
                return tests;
            for (int i = 0; i < Continuous.Length; i++)
                Add(Continuous[i], (data[1] >> i & 1) == 1, (data[1] >> (i + 4) & 1) == 0);
            var names = (data[1] & 0x08) != 0 ? CompressionIgnition : SparkIgnition;
            for (int i = 0; i < 8; i++)
                if (names[i] != null)
                    Add(names[i], (data[2] >> i & 1) == 1, (data[3] >> i & 1) == 0);
            return tests;

            void Add(string testName, bool available, bool complete)
            {
                if (available)
                    tests.Add(new ECUTest(testName) { _available = true, _complete = complete, cycle = cycle });
            }
        }
    }
}
