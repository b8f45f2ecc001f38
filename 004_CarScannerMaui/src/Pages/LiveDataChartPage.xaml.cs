/*
 * Hosts up to four live-data charts and feeds the OBD engine the parameter requests they display.
 * A "pid" query value replaces the engine's selected requests with one to three requests built
 * from the ECU database. Each chart model's delegate can also add requests. Navigating here points
 * the database at its temporary file and reapplies the layout, which also reruns on every size
 * change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using CarScannerMaui.Controls;
using CarScannerMaui.OBD2;
using CarScannerMaui.Settings;
using CarScannerMaui.ViewModels;

namespace CarScannerMaui.Pages
{
    public partial class LiveDataChartPage : AutoAdjustableContentPage, IQueryAttributable
    {
        public LiveDataChartPage()
        {
            InitializeComponent();
        }

        public void ApplyQueryAttributes(IDictionary<string, object> query)
        {
            // Expects a URL-encoded list of one to three '|'-separated entries, each with five ':'
            // fields: parameter key, equation, units, enum hex id and numeric address. For
            // example, "K:E:U:0A:7" gives key K, hex id 0A and address 7. Any other entry count
            // leaves the requests unchanged.
            if (!query.TryGetValue("pid", out var v)) return;
            var decoded = System.Net.WebUtility.UrlDecode(v?.ToString() ?? "");
            var ids = decoded.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            if (ids.Length > 3 || ids.Length == 0) return;

            // The selection is cleared from a copied list before any entry is parsed. Entries with
            // the wrong field count are skipped, so the new list may be empty, and a non-numeric
            // address makes uint.Parse throw after the removal.
            OBDEngine.Instance.RemoveRequests(new ArrayList(OBDEngine.Instance.SelectedPIDS));
            ArrayList list = [];
            foreach (var elm in ids)
            {
                string[] strs = elm.Split(':');
                if (strs.Length != 5) continue;
                TreeNodeInfo node = new TreeNodeInfo(CarScannerService.Instance.EcuDatabase.EcuParameters[strs[0]], 0);
                node.Node = node;
                // The loop has no break, so if several enum parameters share the hex id, the last
                // one becomes the Tag.
                foreach (EcuEnumParameter args in node.Request.Parameter.EnumParameters.Values)
                    if (args.HexID == strs[3]) node.Tag = args;
                OBDRequest obd = new OBDRequest(node) { Equation = strs[1], Units = strs[2], Address = uint.Parse(strs[4]) };
                list.Add(obd);
            }
            OBDEngine.Instance.AddRequests(list);
        }

        protected override void OnNavigatedTo(NavigatedToEventArgs args) { base.OnNavigatedTo(args); DatabaseEngine db = CarScannerService.Instance.Database;
    db.DataContext = db.FilenameTemp;
        ApplyLayout(); }

        private void LiveDataChartPage_SizeChanged(object sender, EventArgs e) { ApplyLayout(); }

        private void Model_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
        }

        private void UpdateRequestsDelegate(List<OBDRequest> requests) 
        { 
            OBDEngine.Instance.AddRequests(new ArrayList(requests)); 
        }

        private LiveDataChartModelV2 Model0 { set { value.PropertyChanged += Model_PropertyChanged; value.Delegate += UpdateRequestsDelegate; chart0.BindingContext = value; } }
        private LiveDataChartModelV2 Model1 { set { value.PropertyChanged += Model_PropertyChanged; value.Delegate += UpdateRequestsDelegate; chart1.BindingContext = value; } }
        private LiveDataChartModelV2 Model2 { set { value.PropertyChanged += Model_PropertyChanged; value.Delegate += UpdateRequestsDelegate; chart2.BindingContext = value; } }
        private LiveDataChartModelV2 Model3 { set { value.PropertyChanged += Model_PropertyChanged; value.Delegate += UpdateRequestsDelegate; chart3.BindingContext = value; } }

        /// <summary>
        /// Each of these shows the first n charts in order and hides the rest.
        /// </summary>
        private void Set1Chart() { chart0.IsVisible = true; chart1.IsVisible = chart2.IsVisible = chart3.IsVisible = false; }
        private void Set2Charts() { chart0.IsVisible = chart1.IsVisible = true; chart2.IsVisible = chart3.IsVisible = false; }
        private void Set3Charts() { chart0.IsVisible = chart1.IsVisible = chart2.IsVisible = true; chart3.IsVisible = false; }
        private void Set4Charts() { chart0.IsVisible = chart1.IsVisible = chart2.IsVisible = chart3.IsVisible = true; }
    }
}
