using CarScannerMaui.Controls;
using CarScannerMaui.Settings;

using Syncfusion.Maui.Toolkit.Charts;

using System.Diagnostics;
using System.Timers;

using static CarScannerMaui.DataRecorder.SeparateChartControl;

using Timer = System.Timers.Timer;

namespace CarScannerMaui.DataRecorder;

public partial class DataRecorderSeparateChartsPage : AutoAdjustableContentPage, IQueryAttributable
{
    Timer debounceTimer = new();
    private string? viewingFilename = default;
    private IDataRecordContainer? container;
    List<DataRecordElementCollectionInterpolated>? drcollection = default;
    SelectedPointVerticalLayout selectedPointVerticalLayout;
    private bool zoomed = false;
    private bool _isZooming = false;
    double _minX;
    double _maxX;
    SeparateChartControl[] chartControl_;
    Button[] collapseButtons_;
    bool[] _chartVisible;

    private CancellationTokenSource? _loadCts;
    private readonly object _lockObject = new object();
    private bool _isActive = false;
    private bool _isInitialized = false;

    public DataRecorderSeparateChartsPage()
    {
        InitializeComponent();

        debounceTimer.AutoReset = false;
#if ANDROID
        debounceTimer = new Timer(700);
#else
        debounceTimer = new(700);
#endif
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (query.TryGetValue(nameof(IDataRecordContainer), out var rec))
        {
            Container = (IDataRecordContainer)rec;
            viewingFilename = default;
            OnAppearing();
        }
        else if (query.TryGetValue("filename", out var fname))
        {
            Container = default;
            viewingFilename = (string)fname;
            OnAppearing();
        }
        if (query.TryGetValue("filename_safe", out var fname_safe))
        {
            Container = default;
            viewingFilename = (string)fname_safe;

            string fileData = File.ReadAllText(GlobalSettings.LastLogDir + Path.DirectorySeparatorChar + viewingFilename);

            var rec_temp = Newtonsoft.Json.JsonConvert.DeserializeObject<DataRecordPoint[]>(fileData);
            if (rec_temp != default && rec_temp.Length > 0)
            {
                drcollection = [.. rec_temp
                    .GroupBy(x => x.Tp2)
                    .Select(r => new DataRecordElementCollectionInterpolated(r.Key,
                        r.Select(x => (DataRecord)x)
                        .OrderBy(x => x.Time)
                        .ToArray())
                    ).OrderBy(x => x.Tp2).ToList()];
            }

            OnAppearing();
        }
    }

    protected override void OnNavigatedFrom(NavigatedFromEventArgs args)
    {
        base.OnNavigatedFrom(args);

        lock (_lockObject)
        {
            _isActive = false;
            _loadCts?.Cancel();
            Debounce.Enabled = false;
        }
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
    }

    protected override void OnSizeAllocated(double width, double height)
    {
        if (width == screenWidth && height == screenHeight)
        {
            return;
        }

        if (width > height || this.initialScreenOrientation != null && this.currentScreenOrientation != initialScreenOrientation.Value)
        {
            screenWidth = width;
            screenHeight = height;

            if (_loadCts != null)
            {
                _loadCts.Cancel();
                _loadCts.Dispose();
                _loadCts = null;
            }

            lock (_lockObject)
            {
                _loadCts = new CancellationTokenSource();
                _loadCts.Token.Register(async () =>
                {
                    _loadCts.Cancel();
                });
            }
            Screen1.Opacity = 0;

            if (Window != default)
            {
                OnSizeChangedOnly(this, EventArgs.Empty);
            }
        }

        base.OnSizeAllocated(width, height);
    }

    private IDataRecordContainer Container
    {
        set
        {
            container = value;
            BuildCharts();
        }
    }


    private void OnSizeChangedOnly(object? sender, EventArgs e)
    {
        try
        {
            var sizeChanged = page.Width / page.Height;

            if (container != null)
            {
                if (drcollection != default)
                {
                    GlobalSettings.Storage.OpenedRecorderListWithCollection = drcollection;
                }
                recorder.RouteTo(nameof(DataRecorderMapWithChartPage), false, container);
            }
            else if (viewingFilename != default)
            {
                if (drcollection != default)
                {
                    GlobalSettings.Storage.OpenedRecorderListWithCollection = drcollection;
                }
                recorder.RouteTo(nameof(DataRecorderMapWithChartPage), true, null, viewingFilename);
            }

            return;
        }
        catch (Exception ex)
        {
            try
            {
                recorder.StoreCarScannerCrashLog(ex);
            }
            catch (Exception)
            {

            }
        }

    }

    private void UpdateZoomToolbarVisibility()
    {
        var first = chartControl_[0];

        if (first.XRange < first.userSensibleMinimalValue)
        {
            first.XRange = first.userSensibleMinimalValue;
        }

        lbExtended.Padding = new Thickness(0, 2, 0, 0);
        zoomToolbar.Margin = new Thickness(0, 0, 0, 17);
    }

    private void ChartControl_VisibleRangeUpdated(SeparateChartControl sender, double minimum, double maximum)
    {
        _minX = minimum;
        _maxX = maximum;

        Debug.WriteLine($"ChartControl_VisibleRangeUpdated {_minX} {_maxX}");

        for (int index = 0; index < chartControl_.Length; ++index)
        {
            var _chartControl = chartControl_[index];

            if (_chartControl == sender)
            {
                continue;
            }

            if (_chartControl.XRange != sender.XRange)
            {
                _chartControl.XRange = sender.XRange;
            }
        }

        debounceTimer.Stop();
        debounceTimer.Start();
    }

    public ZoomMode ZoomMode
    {
        set
        {
            for (int index = 0; index < chartControl_.Length; ++index)
            {
                var chartControl = chartControl_[index];

                chartControl.ZoomModeInternal = value;
            }

        }
    }

    private void ChangeZoomMode()
    {
        if (!IsLoaded)
        {
            return;
        }


        for (int index = 0; index < chartControl_.Length; ++index)
        {
            var chartControl = chartControl_[index];

            if (chartControl.zoomPan.ZoomMode == ZoomMode.X)
            {
                chartControl.ZoomModeInternal = ZoomMode.XY;
            }
            else
            {
                chartControl.ZoomModeInternal = ZoomMode.X;
            }
        }

        var first = chartControl_[0];

        ZoomMode = first.zoomPan.ZoomMode;
    }

    private void btnZoomIn_Clicked(object? sender, EventArgs e)
    {
        for (int index = 0; index < chartControl_.Length; ++index)
        {
            var chartControl = chartControl_[index];

            chartControl.xaxis.ZoomFactor = chartControl.xaxis.ZoomFactor / zoomPanBehave_ZoomFactorStep;
            chartControl.xaxis.ZoomPosition = chartControl.xaxis.ZoomPosition + chartControl.xaxis.ZoomFactor * zoomPanBehave_ZoomPositionStep;
        }
    }
    private void btnZoomOut_Clicked(object? sender, EventArgs e)
    {
        for (int index = 0; index < chartControl_.Length; ++index)
        {
            var chartControl = chartControl_[index];

            var init = chartControl.xaxis.ZoomFactor;
            var newFactor = chartControl.xaxis.ZoomFactor * zoomPanBehave_ZoomFactorStep;
            if (newFactor >= 1 && init < 1)
            {
                newFactor = 1;
            }
            chartControl.xaxis.ZoomFactor = newFactor;
            if (newFactor >= 1)
            {
                chartControl.xaxis.ZoomFactor = 1;
                chartControl.xaxis.ZoomPosition = 0;
            }
            else
            {
                chartControl.xaxis.ZoomPosition = chartControl.xaxis.ZoomPosition - chartControl.xaxis.ZoomFactor * zoomPanBehave_ZoomPositionStep;
            }
        }
    }

    public double ZoomPositionX
    {
        set
        {
            for (int index = 0; index < chartControl_.Length; ++index)
            {
                var chartControl = chartControl_[index];

                chartControl.xaxis.ZoomPosition = value;
            }

        }
    }

    public double ZoomFactorX
    {
        set
        {
            for (int index = 0; index < chartControl_.Length; ++index)
            {
                var chartControl = chartControl_[index];

                chartControl.xaxis.ZoomFactor = value;
            }
        }
    }

    public double ZoomPositionY
    {
        set
        {
            for (int index = 0; index < chartControl_.Length; ++index)
            {
                var chartControl = chartControl_[index];

                chartControl.yaxis.ZoomPosition = value;
            }
        }
    }

    public double ZoomFactorY
    {
        set
        {
            for (int index = 0; index < chartControl_.Length; ++index)
            {
                var chartControl = chartControl_[index];

                chartControl.yaxis.ZoomFactor = value;
            }
        }
    }

    private void SfCartesianChart_ZoomStart(object? sender, ChartZoomStartEventArgs e)
    {
        _isZooming = true;

        GlobalSettings.debounceTimer.Stop();
    }

    private void SfCartesianChart_ZoomEnd(object? sender, ChartZoomEventArgs e)
    {
        var sfCartesianChart = (SfCartesianChart)sender;

        if (sfCartesianChart.XAxes.Contains(e.Axis))
        {
            ZoomPositionX = e.CurrentZoomPosition;
            ZoomFactorX = e.CurrentZoomFactor;
        }
        else
        {
            ZoomPositionY = e.CurrentZoomPosition;
            ZoomFactorY = e.CurrentZoomFactor;
        }

        _isZooming = false;

        GlobalSettings.debounceTimer.Start();
    }

    private void SfCartesianChart_ZoomDelta(object? sender, ChartZoomDeltaEventArgs e)
    {
        var sfCartesianChart = (SfCartesianChart)sender;

        if (sfCartesianChart.XAxes.Contains(e.Axis))
        {
            var zoomFactor = Math.Clamp(e.CurrentZoomFactor, .02, 1);
            ZoomPositionX = e.CurrentZoomPosition;
            ZoomFactorX = zoomFactor;
        }
        else
        {
            ZoomPositionY = e.CurrentZoomPosition;
            ZoomFactorY = e.CurrentZoomFactor;
        }

        GlobalSettings.debounceTimer.Stop();
        GlobalSettings.debounceTimer.Start();
    }

    private void SfCartesianChart_ResetZoom(object? sender, ChartResetZoomEventArgs e)
    {
        try
        {
            for (int index = 0; index < chartControl_.Length; ++index)
            {
                var chartControl = chartControl_[index];

                chartControl.xaxis.ZoomFactor = 1;
                chartControl.xaxis.ZoomPosition = 0;
            }
        }
        finally
        {
            _isZooming = false;

            GlobalSettings.debounceTimer.Stop();
        }
    }

    private void ad_SizeChanged(object? sender, EventArgs e)
    {
        GlobalSettings.debounceTimer.Stop();
        GlobalSettings.debounceTimer.Start();
    }
}
