using CarScannerMaui.Common.Services.Recorder;
using CarScannerMaui.Controls;
using CarScannerMaui.DataRecorder.Layers;
using CarScannerMaui.Settings;
using Microsoft.Maui.Controls.Maps;
using Newtonsoft.Json;
using Syncfusion.Maui.Toolkit.Charts;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using Timer = System.Timers.Timer;

namespace CarScannerMaui.DataRecorder;

public partial class DataRecorderMapWithChartPage : AutoAdjustableContentPage, IQueryAttributable
{
    Timer debounceTimer = new();
    Timer _rotateTimer = new();
    private string? viewingFilename = default;
    private IDataRecordContainer? container;
    List<DataRecordElementCollectionInterpolated>? drcollection = default;
    List<DataRecordElementCollectionWithContainerReference> _visibleCollection;
    DataRecordTabViewSelectedPage? dataRecordTabViewSelectedPage;
    DetailedManyUnitsChartData _detailedChartData;
    DetailedManyUnitsChartData _detailedChartDataFiltered;
    DetailedManyUnitsChartData _detailedChartDataFilteredMapped;

    private CancellationTokenSource? _loadCts;
    private readonly object _lockObject = new object();
    private bool _isActive = false;
    private bool _isInitialized = false;
    private bool _isShown = false;
    private bool _isBuildInterface = false;
    double screenHeight = 0;
    private bool _isZooming = false;
    double _minX;
    double _maxX;
    double _visibleMinX;
    double _visibleMaxX;
    List<LocationCameraPoint> mapPoints = [];
    List<PointWithTime> _allPoints = [];
    List<PointWithTime> _currentMapPoints = [];
    List<PointWithTime> _currentVisiblePoints = [];
    PointWithTime? _currentPoint = null;
    LocationCameraPoint _currentGeo = null;
    private bool isPausedWhenTapped = false;
    private System.Timers.Timer updateCurrentGeopositionTimer = new(10);

    Dictionary<DataRecordElementInterpolated, LineDataLayer> _elementLines = [];

    public DataRecorderMapWithChartPage()
    {
        InitializeComponent();

        Disappearing += DataRecorderMapWithChartPage_Disappearing;

        debounceTimer.AutoReset = false;

#if ANDROID
        debounceTimer = new Timer(700);
#else
        debounceTimer = new(700);
#endif
        debounceTimer.Elapsed += DebounceTimerElapsed;

        _rotateTimer.AutoReset = false;
        _rotateTimer = new Timer(2000);
        _rotateTimer.Elapsed += _rotateTimer_Elapsed;

        slider.ControlTemplate = new ControlTemplate(() => new Thumb());
        slider.Maximum = 1;
        slider.Value = 0;
        DebugRectangle.Margin = new Thickness(-37, -20, -35, -20);
    }
    public CancellationToken? CancellationToken;

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (query.TryGetValue(nameof(IDataRecordContainer), out var rec))
        {
            Container = (IDataRecordContainer)rec;
            viewingFilename = default;
            initialScreenOrientation = default;
            OnAppearing();
        }
        else if (query.TryGetValue("filename", out var fname))
        {
            Container = default;
            viewingFilename = (string)fname;
            initialScreenOrientation = default;
            OnAppearing();
        }
        else if (query.TryGetValue("filename_safe", out var fname_safe))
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
            initialScreenOrientation = default;

            OnAppearing();
        }
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();

        lock (_lockObject)
        {
            _isActive = true;
            _loadCts = new CancellationTokenSource();
            _loadCts.Token.Register(() =>
            {
                _loadCts.Cancel();
            });
        }
        if (!_isLoaded)
            LoadReplay();
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();

        lock (_lockObject)
        {
            _isActive = false;
            _loadCts?.Cancel();
        }
    }

    private void DataRecorderMapWithChartPage_Disappearing(object? sender, EventArgs e)
    {
        StopBlinkTimer();
        if (blinkTimer_started)
        {
            updateCurrentGeopositionTimer?.Stop();
        }
    }

    protected override void OnNavigatedFrom(NavigatedFromEventArgs args)
    {
        base.OnNavigatedFrom(args);

        if (!args.IsForwardNavigation && !isPausedWhenTapped)
        {
            StopBlinkTimer();
        }

        if (!args.IsForwardNavigation)
        {
            _isShown = false;
        }
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);

        isPausedWhenTapped = false;

        if (blinkTimer_started)
        {
            StartBlinkTimer();
        }

        if (blinkTimer_started)
        {
            updateCurrentGeopositionTimer?.Start();
        }
    }

    protected override void OnSizeAllocated(double width, double height)
    {
        base.OnSizeAllocated(width, height);

        if ((width == screenWidth && height == screenHeight) || isPausedWhenTapped || GlobalSettings.CurrentVideoScreenOrientation == 2)
        {
            return;
        }

        if (width < height)
        {
            screenWidth = width;
            screenHeight = height;

            if (blinkTimer_started)
            {
                StopBlinkTimer();
            }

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
                page_SizeChanged(this, EventArgs.Empty);
        }
    }

    private void BuildInterfaceFor2Units(IDataRecordContainer Recorder, List<DataRecordElementCollectionWithContainerReference> visibleCollection)
    {
        dataRecordTabViewSelectedPage?.BuildAndApplyItems(Recorder, visibleCollection, _selectedInterpolation);
    }

    private void BuildInterfaceForManyUnits(IDataRecordContainer Recorder, List<DataRecordElementCollectionWithContainerReference> visibleCollection)
    {
        _detailedChartDataFiltered = ViewerManyUnitsChartDataFilter.Filter(_detailedChartData, _selectedInterpolation);
        _detailedChartDataFilteredMapped = ViewerManyUnitsChartDataMapper.Map(_detailedChartDataFiltered, ColorConverter.GetColor);

        UpdateGpsImageButton();
    }

    public PointWithTime CurrentPoint
    {
        set
        {
            _currentPoint = value;
            UpdateCurrentGeoposition();
        }
    }

    public bool IsPlaying
    {
        set
        {
            if (value)
            {
                StartBlinkTimer();
            }
            else
            {
                StopBlinkTimer();
            }
        }
    }

    private IDataRecordContainer Container
    {
        set
        {
            container = value;
            _isLoaded = false;
        }
    }

    private void DrawLineForAll()
    {
        Layer_DrawLineForRecordElements.SetLineData(_elementLines.Values);
    }

    private void DrawLineStartingExistingAndSetPositionsForSelected()
    {
        Layer_PositionForSelectedElements.SetPositions([.. _currentMapPoints.Where(p => p.selectedelements != default && p.selectedelements.Length > 0).SelectMany(p => p.selectedelements.Select(e => e.drecelement).ToList())]);
    }

    private void UpdateForTime(double time)
    {
        mapPoints = MathExtensions.GetGeoCameraPointsForTime(time, _allPoints);

        _currentGeo = MathExtensions.GetGeoCameraPointForTime(mapPoints, time);

        UpdateCurrentGeoposition();
    }

    private void UpdateCurrentGeoposition()
    {
        if (_currentGeo == default)
            return;

        map.MapElements.Clear();

        var outline = new Polyline()
        {
            StrokeColor = Colors.Orange,
            StrokeWidth = 11
        };
        foreach (var p in mapPoints)
        {
            outline.Geopath.Add(p.Location);
        }
        map.MapElements.Add(outline);

        var line = new Polyline()
        {
            StrokeColor = Colors.Red,
            StrokeWidth = 4
        };
        foreach (var p in mapPoints)
        {
            line.Geopath.Add(p.Location);
        }
        map.MapElements.Add(line);

        UpdateMapMarker();

        map.MoveToRegion(_currentGeo.Camera);
    }

    DataRecordColor currentSelectedDrecColor = DataRecordColor.Red;

    private void UpdateMapMarker()
    {
    }

    private void ToolbarList_Tapped()
    {
        zoomPanBehave.ZoomMode = ZoomMode.XY;
        btnZoomOut.IsEnabled = true;
        btnZoomIn.IsEnabled = true;

        if (dataRecordTabViewSelectedPage != default)
        {
            dataRecordTabViewSelectedPage.Reset();
            dataRecordTabViewSelectedPage = default;
        }

        var lastScreen = GlobalSettings.CurrentVideoScreenOrientation;

        if (container != default)
        {
            if (drcollection != default)
            {
                GlobalSettings.Storage.OpenedRecorderListWithCollection = drcollection;
            }
            RouteMap.RouteTo(nameof(DataRecorderSeparateChartsPage), new RouteMap.Parameters(false, container, viewingFilename, true), SetRoutingFlagsBase.SetRouting_Orientation_Main_Portrait);
        }
        else if (viewingFilename != default)
        {
            if (drcollection != default)
            {
                GlobalSettings.Storage.OpenedRecorderListWithCollection = drcollection;
            }
            RouteMap.RouteTo(nameof(DataRecorderSeparateChartsPage), new RouteMap.Parameters(true, null, viewingFilename, true), SetRoutingFlagsBase.SetRouting_Orientation_Main_Portrait);
        }
    }

    private void ToolbarChart_Tapped()
    {
        if (container != null)
        {
            GlobalSettings.Storage.OpenedRecorderListWithCollection = drcollection;
            ShellRouting.RouteTo(nameof(DataRecorderSeparateChartsPage), SetRoutingFlagsBase.SetRouting_Orientation_Main_Landscape);
        }
        else if (viewingFilename != default)
        {
            GlobalSettings.Storage.OpenedRecorderListWithCollection = drcollection;
            ShellRouting.RouteTo(nameof(DataRecorderSeparateChartsPage), SetRoutingFlagsBase.SetRouting_Orientation_Main_Landscape);
        }
        else
        {
            GlobalSettings.Storage.OpenedRecorderListWithCollection = drcollection;
            ShellRouting.RouteTo(nameof(DataRecorderSeparateChartsPage), SetRoutingFlagsBase.SetRouting_Orientation_Main_Landscape);
        }
    }

    private void map_MapClicked(object? sender, MapClickedEventArgs e)
    {
        if (_isBuildInterface)
        {
            return;
        }
    }

    public double[] SpeedArray { get; private set; }
    public double CurrentSpeed
    {
        set
        {
            if (lbSpeed != null)
            {
                // The recorded speed is in km/h; it is shown in the unit the settings choose.
                var speed = DriveCyclesV2.Speed.ToUserFromKmh(value);
                lbSpeed.Text = speed.ToString("0");
            }
        }
    }

    private void btnPause_Clicked(object? sender, EventArgs e)
    {
        isPausedWhenTapped = true;

        StopBlinkTimer();
    }

    private void btnStepPrev_Clicked(object? sender, EventArgs e)
    {
        PrevStep();
    }

    private void btnStepNext_Clicked(object? sender, EventArgs e)
    {
        NextStep();
    }

    public void NextStep()
    {
        lock (_lockObject)
        {
            // Выход, если сейчас в режиме паузы
            if (!blinkTimer_started)
            {
                return;
            }
        }

        UpdateSlider(selectedIndexInterpolated + 1);
    }

    public void PrevStep()
    {
        lock (_lockObject)
        {
            // Выход, если сейчас в режиме паузы
            if (!blinkTimer_started)
            {
                return;
            }
        }

        UpdateSlider(selectedIndexInterpolated - 1);
    }

    private void collapseButton_Clicked(object? sender, EventArgs e)
    {
        if (_isBuildInterface)
        {
            return;
        }

        isPausedWhenTapped = false;

        Shell.Current.HideBottomSheetAsync();

        lock (_lockObject)
        {
            _isShown = false;
        }

        return;
    }

    private void expandButton_Clicked(object? sender, EventArgs e)
    {
        if (_isBuildInterface)
        {
            return;
        }

        isPausedWhenTapped = false;

        var lastScreen = GlobalSettings.CurrentVideoScreenOrientation;

        if (dataRecordTabViewSelectedPage != default)
        {
            dataRecordTabViewSelectedPage.Reset();
            dataRecordTabViewSelectedPage = default;
        }

        if (container != default)
        {
            if (drcollection != default)
            {
                GlobalSettings.Storage.OpenedRecorderListWithCollection = drcollection;
            }
            var toOrientation = new SetRouting_DataRecorderMapWithChartPage_ExpandButton_Clicked();
            toOrientation.isHorizontal = false;
            RouteMap.RouteTo(nameof(DataRecorderSeparateChartsPage), new RouteMap.Parameters(false, container, viewingFilename, true), toOrientation);
        }
        else if (viewingFilename != default)
        {
            if (drcollection != default)
            {
                GlobalSettings.Storage.OpenedRecorderListWithCollection = drcollection;
            }
            var toOrientation = new SetRouting_DataRecorderMapWithChartPage_ExpandButton_Clicked();
            toOrientation.isHorizontal = false;
            RouteMap.RouteTo(nameof(DataRecorderSeparateChartsPage), new RouteMap.Parameters(true, null, viewingFilename, true), toOrientation);
        }
    }

    private void zoomModeButton_Clicked(object? sender, EventArgs e)
    {
        ChangeZoomMode();
    }

    private void ChangeZoomMode()
    {
        if (zoomPanBehave.ZoomMode == ZoomMode.XY)
        {
            btnZoomOut.IsEnabled = false;
            btnZoomIn.IsEnabled = false;
            zoomPanBehave.ZoomMode = ZoomMode.X;
            slider.IsVisible = true;
            gridProgressSlider.IsVisible = true;
            DebugRectangle.IsVisible = false;
        }
        else
        {
            btnZoomOut.IsEnabled = true;
            btnZoomIn.IsEnabled = true;
            zoomPanBehave.ZoomMode = ZoomMode.XY;
            slider.IsVisible = false;
            gridProgressSlider.IsVisible = false;
            DebugRectangle.IsVisible = true;
        }
    }
    private void slider_ValueChanged(object? sender, ValueChangedEventArgs e)
    {
        if (this.Window == null)
            return;

        debounceTimer.Stop();

        if (zoomPanBehave.ZoomMode == ZoomMode.XY)
        {
            return;
        }

        int roundedValue = (int)e.NewValue;
        if (!isPausedWhenTapped && !_isZooming)
        {
            this.StopBlinkTimer();

            updateCurrentGeopositionTimer?.Stop();
            CreateAnimation(1000, e.OldValue, roundedValue, (double p, double val) =>
            {
                debounceTimer.Stop();
                UpdateSlider(val, false);
            }, (double d, bool v) =>
            {
                debounceTimer.Stop();
                UpdateSlider(d, true);
            });
            return;
        }

        this.UpdateSliderAsync(roundedValue, false);
        debounceTimer.Stop();
        debounceTimer.Start();
    }

    private void DebounceTimerElapsed(object? sender, ElapsedEventArgs e)
    {
        debounceTimer.Stop();

        this.Dispatcher.Dispatch(async () =>
        {
            if (sender == null
                || !this.IsLoaded
            || !_isLoaded
            || _isZooming)
            {
                return;
            }

            this.UpdateCmds();

            try
            {
                var filteredPreloadedData = _detailedChartDataFilteredMapped;

                if (filteredPreloadedData == default
                    || drcollection == default)
                {
                    return;
                }

                var timeSource = filteredPreloadedData.TimeSource;
                var start = filteredPreloadedData.StartTimestamp;
                var prec = filteredPreloadedData.Precision;

                var leftShift = (TimeSpan.FromSeconds(_visibleMinX * prec) - (timeSource.First().timeFromStart - start));
                var rightShift = (TimeSpan.FromSeconds(_visibleMaxX * prec) - (timeSource.Last().timeFromStart - start));

                var left = start + leftShift;
                var right = start + rightShift;

                var filterInterpolated = _selectedInterpolation;

                var builder = new RecorderDataViewBuilder();

                _visibleCollection = builder.BuildFilteredVisibleCollectionWithTimeRange([.. drcollection], filterInterpolated, left, right);

                DrawLineForAll();

                var filteredPreloadedDataRanged = timeSource.Where(x => x.timeFromStart >= leftShift && x.timeFromStart <= rightShift).Select(v => v.data);

                var visiblePoints = filteredPreloadedDataRanged?.Select(r => r.point)?.ToList() ?? [];

                _currentVisiblePoints = visiblePoints;
                _currentMapPoints = CombinerExtensions.GetMapPointsIfNotEquals(_currentMapPoints, visiblePoints);

                if (_currentVisiblePoints.Count > 3)
                {
                    DrawLineStartingExistingAndSetPositionsForSelected();
                }

                var recorderToShow = container ?? GlobalSettings.Storage.OpenedRecorderStart;
                var isLabeledViewing = container == default && container == null && GlobalSettings.Storage.OpenedRecorderIsLabelViewingFile == true;
                var fnameToShow = container != default || isLabeledViewing ? viewingFilename :
                    (GlobalSettings.Storage.OpenedRecorderStart != null ? GlobalSettings.Storage.OpenedRecorderStart.Filename : default);

                if (recorderToShow == default && fnameToShow == default)
                    return;

                if (GlobalSettings.Storage.OpenedRecorderStart != null
                    || drcollection != default)
                {
                    BuildInterfaceForManyUnits(recorderToShow, _visibleCollection);
                    BuildInterfaceFor2Units(recorderToShow, _visibleCollection);
                }
                else
                {
                    List<Task> taskList = [];
                    if (_detailedChartDataFilteredMapped != null || drcollection != default)
                    {
                        taskList.Add(Dispatcher.DispatchAsync(() =>
                        {
                            BuildInterfaceForManyUnits(recorderToShow, _visibleCollection);
                        }));
                    }
                    if (recorderToShow != null && drcollection == default)
                    {
                        taskList.Add(Dispatcher.DispatchAsync(() =>
                        {
                            BuildInterfaceFor2Units(recorderToShow, _visibleCollection);
                        }));
                    }
                    await Task.WhenAll(taskList);
                }

                _visibleMinX = -1;
                _visibleMaxX = -1;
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
                this.DisplayAlert(CarScannerResources.Translate("ExceptionAlertTitle"), CarScannerResources.Translate("ExceptionAlertMessage"), CarScannerResources.Translate("CancelButtonTitle"));
            }
        });
    }

    private void page_SizeChanged(object? sender, EventArgs e)
    {
        GlobalSettings.debounceTimer.Stop();
        GlobalSettings.debounceTimer.Start();
    }

    private void legend_LegendItemCreated(object? sender, Syncfusion.Maui.Toolkit.LegendItemEventArgs e)
    {
        if (e.Index == 5)
            e.Visible = false;
    }

    private void _rotateTimer_Elapsed(object? sender, ElapsedEventArgs e)
    {
        SetHorizontalLayout();
    }

    private void SetHorizontalLayout()
    {
        if (this.Dispatcher.IsDispatchRequired)
        {
            try
            {
                this.Dispatcher.Dispatch(() =>
                {
                    SetHorizontalLayout();
                });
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
    }

    private void SetVerticalLayout()
    {
        if (this.Dispatcher.IsDispatchRequired)
        {
            try
            {
                this.Dispatcher.Dispatch(() =>
                {
                    SetVerticalLayout();
                });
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
    }
}
