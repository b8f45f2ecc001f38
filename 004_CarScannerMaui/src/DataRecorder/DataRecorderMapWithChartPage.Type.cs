using CarScannerMaui.Controls;
using CarScannerMaui.DataRecorder.Layers;
using Syncfusion.Maui.Toolkit.Charts;

namespace CarScannerMaui.DataRecorder;

/// <summary>
/// The replay half of the map-with-chart page: the session (or its file) laid on a time line one
/// step apart, the slider over it, play (a timer moving a step at a time), pause and the steps; at
/// each step the recorded values, the speed and the track driven so far.
/// </summary>
public partial class DataRecorderMapWithChartPage : AutoAdjustableContentPage
{
    int? initialScreenOrientation;
    double screenWidth;
    bool _isLoaded;
    /// <summary>The replay's step in seconds.</summary>
    double _selectedInterpolation = 1;
    int selectedIndexInterpolated;
    bool blinkTimer_started;
    IDispatcherTimer? blinkTimer;
    List<DataRecord> _records = [];
    readonly DataRecorderSeparateChartsPage.RecorderRoutes recorder = new();

    void LoadReplay()
    {
        if (container == null && drcollection == null && viewingFilename != null)
            container = DataRecordContainer.Load(Path.Combine(DataRecorderSession.Folder, viewingFilename));
        _records = container?.Records ?? drcollection?.Select(c => new DataRecord { Name = c.Tp2, RecordedElements = [.. c.Records.SelectMany(r => r.RecordedElements)] }).ToList() ?? [];
        _allPoints = container?.Positions ?? [];
        _detailedChartData = DetailedManyUnitsChartData.Build(_records, _allPoints, _selectedInterpolation);
        BuildInterfaceForManyUnits(container, []);
        chart.Series.Clear();
        foreach (var record in _records)
            chart.Series.Add(new LineSeries { ItemsSource = record.RecordedElements, XBindingPath = nameof(DataRecordElement.SecondsAdded), YBindingPath = nameof(DataRecordElement.Value), Label = record.Name });
        slider.Maximum = Math.Max(1, _detailedChartData.TimeSource.Count - 1);
        _isLoaded = true;
        UpdateSlider(0);
    }

    /// <summary>Shows the time line's point at the index: the values, the speed and the track up to it; the slider follows unless told not to.</summary>
    void UpdateSlider(double index, bool moveSlider = true)
    {
        var source = _detailedChartData?.TimeSource;
        if (source == null || source.Count == 0)
            return;
        selectedIndexInterpolated = Math.Clamp((int)Math.Round(index), 0, source.Count - 1);
        if (moveSlider)
        {
            slider.ValueChanged -= slider_ValueChanged;
            slider.Value = selectedIndexInterpolated;
            slider.ValueChanged += slider_ValueChanged;
        }
        var point = source[selectedIndexInterpolated].data.point;
        _currentPoint = point;
        _elementLines = point.selectedelements.ToDictionary(e => e.drecelement, e => new LineDataLayer(e.drecelement));
        DrawLineForAll();
        if (point.selectedelements.FirstOrDefault(e => e.drecelement.Record.Name == "Speed") is { } speed)
            CurrentSpeed = speed.drecelement.Value;
        UpdateForTime(point.TimeSeconds);
        UpdateCmds();
    }

    Task UpdateSliderAsync(int index, bool moveSlider) => Dispatcher.DispatchAsync(() => UpdateSlider(index, moveSlider));

    void StartBlinkTimer()
    {
        blinkTimer_started = true;
        if (blinkTimer == null)
        {
            blinkTimer = Dispatcher.CreateTimer();
            blinkTimer.Tick += (_, _) =>
            {
                if (selectedIndexInterpolated >= (_detailedChartData?.TimeSource.Count ?? 0) - 1)
                    StopBlinkTimer();
                else
                    UpdateSlider(selectedIndexInterpolated + 1);
            };
        }
        blinkTimer.Interval = TimeSpan.FromSeconds(_selectedInterpolation);
        blinkTimer.Start();
        UpdateCmds();
    }

    void StopBlinkTimer()
    {
        blinkTimer?.Stop();
        UpdateCmds();
    }

    private void btnPlay_Clicked(object? sender, EventArgs e)
    {
        isPausedWhenTapped = false;
        if (selectedIndexInterpolated >= (_detailedChartData?.TimeSource.Count ?? 0) - 1)
            UpdateSlider(0);
        IsPlaying = true;
    }

    /// <summary>Play while stopped, pause while playing, the steps once the replay was started.</summary>
    void UpdateCmds()
    {
        var playing = blinkTimer?.IsRunning == true;
        btnPlay.IsEnabled = !playing && _isLoaded;
        btnPause.IsEnabled = playing;
        btnStepPrev.IsEnabled = btnStepNext.IsEnabled = blinkTimer_started;
    }

    void UpdateGpsImageButton() => map.IsVisible = _allPoints.Count > 0;

    /// <summary>Moves from one value to another in ten steps over the time given, then reports the end.</summary>
    void CreateAnimation(uint milliseconds, double from, double to, Action<double, double> step, Action<double, bool> finished)
    {
        var timer = Dispatcher.CreateTimer();
        timer.Interval = TimeSpan.FromMilliseconds(milliseconds / 10.0);
        var n = 0;
        timer.Tick += (_, _) =>
        {
            var progress = ++n / 10.0;
            step(progress, from + (to - from) * progress);
            if (n < 10)
                return;
            timer.Stop();
            finished(to, false);
        };
        timer.Start();
    }
}

/// <summary>The replay slider: a Slider whose thumb is drawn by a template.</summary>
public class ReplaySlider : Slider
{
    public ControlTemplate? ControlTemplate { get; set; }
}

/// <summary>The replay slider's thumb.</summary>
public class Thumb : ContentView
{
    public Thumb() => Content = new BoxView { WidthRequest = 14, HeightRequest = 14, CornerRadius = 7, Color = Colors.Orange };
}
