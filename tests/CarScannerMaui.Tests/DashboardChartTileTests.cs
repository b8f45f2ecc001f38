using CarScannerMaui.Dashboard;
using CarScannerMaui.Dashboard.Models;
using CarScannerMaui.Dashboard.ViewModels;
using CarScannerMaui.Dashboard.Views;
using CarScannerMaui.OBD2.PIDS;
using CarScannerMaui.ViewModels;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace CarScannerMaui.Tests;

public class DashboardChartTileTests
{
    public DashboardChartTileTests() => AppEnvironment.Ensure();

    [Fact]
    public void A_chart_tile_shows_its_decoded_sensor_value_under_the_chart_with_its_grid_lines_colour()
    {
        var rpm = PIDsLocator.Find("010C")!;
        // The PID is marked available so the tile treats it as a live source.
        rpm.IsAvailable = true;
        rpm.Decode([0x27, 0x10], TimeSpan.Zero, "7E8"); // 10000 / 4 = 2500 rpm
        var item = new DashboardItem { ItemType = DashboardItemTypes.Chart, ShowValue = true, ChartGridLinesColor = Colors.Orange,
            DataSources = [new DashboardItemDataSource { PID_Id = 0x0C }] };
        var vm = new DashboardItemViewModel(item);
        var model = new LiveDataChartModelV2 { SelectedPID = rpm, DataSourceModel = item.DataSources[0] };
        // Takes the PID's units, which supply the " rpm" suffix of the label.
        model.UseUnitsOf(rpm);
        vm.LiveDataModels.Add(model);

        // A chart tile with ShowValue and one data source is presented as a chart with a single
        // value label at the bottom.
        var view = Assert.IsType<ChartDashboardItemContentView>(vm.PresentableContent);

        var bottom = view.FindByName<Label>("bottomMultiValueLabel");
        Assert.Equal("2500 rpm", string.Concat(bottom.FormattedText.Spans.Select(s => s.Text)));
        Assert.Equal(Colors.Orange, view.FindByName<Controls.FastChart.FastLineChart>("Chart").GridLines.Color);
        Assert.Equal(DashboardItemType.ChartSingleValueBottomLabel, vm.ItemType);
    }
}
