using CarScannerMaui.Dashboard;
using CarScannerMaui.OBD2.PIDS;

namespace CarScannerMaui.CarPlay
{
    /// <summary>
    /// One value of a car-screen dashboard page: the sensor it shows, the dashboard tile's label,
    /// range and look. While initialized it keeps its sensor subscribed (polled).
    /// </summary>
    public class CarPlayDashboardItem(PID pid, bool help)
    {
        private bool subscribed;

        public PID PID { get; } = pid;

        public bool Help { get; } = help;

        public int Order { get; set; }

        public string Label { get; set; } = pid.Name;

        public double MaxValue { get; set; }

        public double MinValue { get; set; }

        public DashboardItemTypes ItemView { get; set; }

        public Color TextColor { get; set; } = Colors.White;

        public double TextSize { get; set; }

        public bool ShowOnPage { get; set; } = true;

        public bool UpdateInBackground { get; set; }

        /// <summary>The value as the car screen shows it: number and units, or "-" before the first value.</summary>
        public string ValueText => PID is IPIDFloatValue { FloatValue: double v } ? $"{v:0.##} {PID.Units}".Trim() : "-";

        public void Initialize(CarPlayDashboardStyle? style = null)
        {
            if (!subscribed)
            {
                PID.Subscribe();
                subscribed = true;
            }
        }

        public void Unsubscribe()
        {
            if (subscribed)
            {
                PID.Unsubscribe();
                subscribed = false;
            }
        }
    }

    /// <summary>The car screen's list of dashboard pages: each page's title with its index.</summary>
    public class PagingList : List<KeyValuePair<string, int>>
    {
    }
}
