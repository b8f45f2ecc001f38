using CarScannerMaui.OBD2;
using CarScannerMaui.OBD2.PIDS;

namespace CarScannerMaui.OBD2
{
    /// <summary>The connected adapter as a page sees it: the page that sets RequestsDelegate names the requests polled now.</summary>
    public static class ConnectedDevice
    {
        /// <summary>Setting it asks the delegate for its requests and polls their sensors while connected.</summary>
        public static RequestsDelegate? RequestsDelegate
        {
            get;
            set
            {
                field = value;
                var requests = new List<OBDRequest>();
                value?.Invoke(requests);
                LiveDataPoller.Poll(requests.Select(r => r.UserTag).OfType<IPID>());
            }
        }
    }
}

namespace CarScannerMaui.Pages
{
    public partial class EcoTestPage
    {
        private readonly EcoTestMonitorsAdapter extendedAdapter = new();
    }

    /// <summary>
    /// The readiness monitors of the engine: PID 01 (since the codes were cleared) and PID 41 (this
    /// drive cycle), each read as one 32-bit value whose reply bytes give the tests.
    /// </summary>
    internal sealed class EcoTestMonitorsAdapter
    {
        private const string Formula = "A*16777216+B*65536+C*256+D";

        public PIDWithFloatValueFormula PIDs_SinceDTC { get; } =
            new() { Request = "0101", Pid = "0101", ShortName = "MON.SINCE.DTC", Name = "Monitor status since DTCs cleared", Formula = Formula, PidType = PIDType.Formula };

        public PIDWithFloatValueFormula PIDs_CurrentCycle { get; } =
            new() { Request = "0141", Pid = "0141", ShortName = "MON.CYCLE", Name = "Monitor status this drive cycle", Formula = Formula, PidType = PIDType.Formula };

        /// <summary>Not raised by the standard monitors: their PIDs' ValueChanged tells of each new status.</summary>
        public event EventHandler? DataChanged;

        public IEnumerable<ECUTest> TestsSinceDTC => ECUTest.FromMonitorStatus(PIDs_SinceDTC.RawValue, TestPidCycle.SinceDTC);

        public IEnumerable<ECUTest> TestsCurrentCycle => ECUTest.FromMonitorStatus(PIDs_CurrentCycle.RawValue, TestPidCycle.CurrentCycle);

        /// <summary>Adds the two status requests to the requests polled.</summary>
        public void UpdateRequests(List<OBDRequest> requests)
        {
            requests.Add(PIDs_SinceDTC.getOBDRequest()!);
            requests.Add(PIDs_CurrentCycle.getOBDRequest()!);
        }
    }

    /// <summary>The page's header bar: the title on the bar colour; InvertBottomTopBarColors swaps bar and text colours.</summary>
    public class EcoTestTopBar : ContentView
    {
        private readonly Label title = new() { Margin = 12, FontAttributes = FontAttributes.Bold };

        public EcoTestTopBar()
        {
            Content = title;
            BackgroundColor = Colors.Black;
            title.TextColor = Colors.White;
        }

        public string Text
        {
            get => title.Text;
            set => title.Text = value;
        }

        public bool InvertBottomTopBarColors
        {
            get;
            set
            {
                if (field == value)
                    return;
                field = value;
                (BackgroundColor, title.TextColor) = (title.TextColor, BackgroundColor);
            }
        }
    }
}
