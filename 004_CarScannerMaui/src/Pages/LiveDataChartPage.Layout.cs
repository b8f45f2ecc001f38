using CarScannerMaui.OBD2;
using CarScannerMaui.OBD2.PIDS;
using CarScannerMaui.ViewModels;

namespace CarScannerMaui.Pages
{
    /// <summary>The chart page's layout: one chart card per chosen sensor (up to four), each with its model.</summary>
    public partial class LiveDataChartPage
    {
        private readonly List<PID> charted = [];

        /// <summary>Shows a card per chosen sensor and gives each new sensor its chart model.</summary>
        private void ApplyLayout()
        {
            var pids = OBDEngine.Instance.SelectedPIDS.Select(r => r.UserTag).OfType<PID>().Take(4).ToList();
            switch (pids.Count)
            {
                case <= 1: Set1Chart(); break;
                case 2: Set2Charts(); break;
                case 3: Set3Charts(); break;
                default: Set4Charts(); break;
            }
            if (pids.SequenceEqual(charted))
                return;
            charted.Clear();
            charted.AddRange(pids);
            for (int i = 0; i < pids.Count; i++)
            {
                var model = new LiveDataChartModelV2 { SelectedPID = pids[i] };
                model.UseUnitsOf(pids[i]);
                switch (i)
                {
                    case 0: Model0 = model; break;
                    case 1: Model1 = model; break;
                    case 2: Model2 = model; break;
                    default: Model3 = model; break;
                }
            }
        }

        /// <summary>The query a chart of one sensor is opened with ("key:equation:units:enum:address").</summary>
        public static string QueryFor(PID pid) => $"{pid.Pid}::{pid.Units}::0";

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The list page stops its polling as this page comes up: the chosen sensors are polled again.
            OBDEngine.Instance.AddRequests(Array.Empty<OBDRequest>());
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            OBDEngine.Instance.RemoveRequests(OBDEngine.Instance.SelectedPIDS.ToList());
        }
    }
}
