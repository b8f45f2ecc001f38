/*
 * Builds the Mode 06 test page. The constructor adds refresh, export and help toolbar commands.
 * Navigating to the page, the refresh item and pull-to-refresh each start LoadTestsAsync without
 * awaiting it. Export passes each loaded test's name and value to ExportDialog's update callback
 * and collects the results in _temp.
 */
using System.Diagnostics.CodeAnalysis;
using CarScannerMaui.Controls;
using CarScannerMaui.Models;
using CarScannerMaui.OBD2;
using MR.Gestures;
using Newtonsoft.Json.Linq;
using Syncfusion.Maui.Toolkit.Resources;
using static CarScannerMaui.Languages.Locales;

namespace CarScannerMaui.Pages;

public partial class Mode06Page : AutoAdjustableContentPage {
    public Mode06Page() {

        InitializeComponent();
        // Each toolbar item takes its label from SystemDynamic.Text and calls a parameterless
        // handler through a Command.
        ToolbarItems.Add(new ToolbarItem { Text = SystemDynamic.Text("Mode06_Refresh"), StyleId = "btnRefresh", Command = new Command(ToolbarRefresh_Tapped) });
        ToolbarItems.Add(new ToolbarItem { Text = SystemDynamic.Text("DTC_Export"), StyleId = "btnExport", Command = new Command(ToolbarExport_Tapped) });
        ToolbarItems.Add(new ToolbarItem { Text = SystemDynamic.Text("Help"), StyleId = "btnHelp", Command = new Command(ToolbarInfo_Tapped) });

    }

    private void ToolbarExport_Tapped() {
        // An empty test list ends the export before the dialog opens.
        if (_allTests.Count == 0) {
            DisplayAlertAsync(SystemDynamic.Text("Error"), Mode06.NoDataToExport, SystemDynamic.Text("Close"));
            return;
        }
        
        
        // Call the common export dialog logic
        _ = ExportDialog(ad, progress, async update => { 
            _temp.Clear();
            foreach (var item in _allTests) {
                _temp.Add(await update(item.PidName, item.Value));
                // Waits 50 ms between items, so 20 tests add about one second.
                await Task.Delay(50);
            }
            // Succeeds only when every test yielded an entry, e.g. 10 tests and 10 results give
            // true.
            return _allTests.Count > _temp.Count ? false : true;
        });
    }
    protected override void OnNavigatedTo(NavigatedToEventArgs args) {
        base.OnNavigatedTo(args);
        _ = LoadTestsAsync();
    }


    protected override void OnSizeAllocated(double width, double height) {
        base.OnSizeAllocated(width, height);

    }

    private void ToolbarInfo_Tapped() => DisplayAlertAsync(SystemDynamic.Text("Help"), Mode06.Helper, SystemDynamic.Text("Close"));

    private void VerticalStackLayout_LongPressing(object sender, LongPressEventArgs e) {

    }

    private void ToolbarRefresh_Tapped() {
        _ = LoadTestsAsync();
    }

    private void refreshView_Refreshing(object sender, EventArgs e) {
        _ = LoadTestsAsync();
    }
}
