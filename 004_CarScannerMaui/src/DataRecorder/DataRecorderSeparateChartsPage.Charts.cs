using CarScannerMaui.Common;

namespace CarScannerMaui.DataRecorder;

/// <summary>
/// The multi-chart page's building half: one SeparateChartControl per record of the session,
/// linked so a zoom on one moves all; the screen size it compares against; the route back to the
/// map page.
/// </summary>
public partial class DataRecorderSeparateChartsPage
{
    double screenWidth, screenHeight;
    int? initialScreenOrientation;
    int currentScreenOrientation => Width > Height ? 2 : 1;

    System.Timers.Timer Debounce => debounceTimer;

    readonly RecorderRoutes recorder = new();

    void BuildCharts()
    {
        chartsLayout.Children.Clear();
        chartControl_ = container?.Records.Select(r => new SeparateChartControl(r)).ToArray() ?? [];
        _chartVisible = chartControl_.Select(_ => true).ToArray();
        foreach (var chart in chartControl_)
        {
            chart.VisibleRangeUpdated += ChartControl_VisibleRangeUpdated;
            chart.chart.ZoomStart += SfCartesianChart_ZoomStart;
            chart.chart.ZoomDelta += SfCartesianChart_ZoomDelta;
            chart.chart.ZoomEnd += SfCartesianChart_ZoomEnd;
            chart.chart.ResetZoom += SfCartesianChart_ResetZoom;
            chartsLayout.Children.Add(chart);
        }
    }

    /// <summary>The recorder pages' way to each other (by route, with the session or its file) and to the crash log.</summary>
    internal sealed class RecorderRoutes
    {
        public void RouteTo(string route, bool isFile, IDataRecordContainer? container, string? filename = null)
        {
            var parameters = new Dictionary<string, object>();
            if (container != null)
                parameters[nameof(IDataRecordContainer)] = container;
            if (isFile && filename != null)
                parameters["filename"] = filename;
            Shell.Current?.GoToAsync(route, parameters)
                .ContinueWith(t => ExceptionUtils.RecordLastException(t.Exception!, nameof(RouteTo)), TaskContinuationOptions.OnlyOnFaulted);
        }

        public void StoreCarScannerCrashLog(Exception ex) => ExceptionUtils.RecordLastException(ex, nameof(DataRecorderSeparateChartsPage));
    }
}
