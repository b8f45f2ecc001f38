/*
 * Drives the trips chart page, whose view model is created once and serves as its binding context.
 * The view model is refreshed through UpdateFinalExperience in several cases: 500 ms after the
 * page loads, every second from a timer restarted on each navigation, on a reset tap, and after a
 * custom period is chosen. Each refresh sets IsBusy around the work and is timed by the debug
 * helper. Timer and task callbacks are marshalled to the UI thread through the dispatcher. The
 * view model queues OBD requests through a delegate that forwards them to the OBD service. The
 * custom period picker is shown modally and closes itself once a period is reported.
 */
using CarScannerMaui.DriveCyclesV2.Models;
using CarScannerMaui.OBD2;
using Microsoft.Maui.Controls.Shapes;
using Syncfusion.Maui.Toolkit.Charts;
using System.Timers;
using Timer = System.Timers.Timer;

namespace CarScannerMaui.DriveCyclesV2;

public partial class TripsPage
{
    internal TripsPageViewModel Model { get; private set; }

    /// <summary>
    /// This timer is replaced on each navigation. The old one is stopped, unsubscribed and disposed
    /// first, so only one timer raises updates.
    /// </summary>
    Timer? _timer;

    public TripsPage()
    {
        InitializeComponent();

        BindingContext = Model = new TripsPageViewModel();

        Loaded += TripsPage_Loaded;
        // The view model passes its OBD requests to this delegate, which queues them on the OBD
        // service.
        Model.DataRequestsDelegate = AddRequestsDelegate;
        Model.ChartModeChanged += TripsPageViewModel_ChartModeChanged;
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);

        // Without a selected trip, the alert runs without being awaited and no new timer is
        // created. A timer from an earlier visit is left as it is.
        if (Model.SelectedTrip is null)
        {
            DisplayAlertAsync(MyTranslate.CarScanner,
                              "Please start a Cycles recording first, then press the ECU Reset/Connect button in the Diagnose Page, so the initialization OBD2 Requests can be send to the OBD2 Bluetooth Device",
                              MyTranslate.OK)
                   .RunAndForget();

            return;
        }

        DailyChart.DashArray = null;

        if (_timer is not null)
        {
            _timer.Stop();
            _timer.Elapsed -= _timer_Elapsed;
            _timer.Dispose();
        }

        // The timer fires every 1000 ms and repeats because AutoReset is true.
        _timer = new Timer(1000) { AutoReset = true };
        _timer.Elapsed += _timer_Elapsed;
        _timer.Start();
    }

    protected override void OnSizeAllocated(double width, double height)
    {
        base.OnSizeAllocated(width, height);

        // The page size is passed to the view model only once the model exists.
        if (Model is not null)
        {
            Model.ViewWidth = width;
            Model.ViewHeight = height;
        }
    }

    void _timer_Elapsed(object? sender, ElapsedEventArgs e)
    {
        // Elapsed is raised on a thread-pool thread, so the update is dispatched to the UI thread.
        Dispatcher.Dispatch(() =>
        {
            if (Model is not null)
            {
                Model.IsBusy = true;
                DebugInfo.Instance.StartMeasure("----------------- Updating for timer elapsed -------------");
                { Model.UpdateFinalExperience(); }
                DebugInfo.Instance.StopMeasure("----------------- Updating for timer elapsed -------------");
                Model.IsBusy = false;
            }
        });
    }

    void TripsPage_Loaded(object? sender, EventArgs e)
    {
        // The first update runs 500 ms after loading; the wait is on a worker task, so the Loaded
        // handler returns at once, and the update itself is marshalled to the UI thread.
        _ = Task.Factory.StartNew(async () => 
        {
            await Task.Delay(500);

            Dispatcher.Dispatch(() =>
            {
                Model.IsBusy = true;
                DebugInfo.Instance.StartMeasure("----------------- Updating for Page Loaded -------------");
                { Model.UpdateFinalExperience(); }
                DebugInfo.Instance.StopMeasure("----------------- Updating for Page Loaded -------------");
                Model.IsBusy = false;
            });
        });

        // The handler removes itself, so the delayed first update is scheduled only once even if
        // Loaded fires again.
        Loaded -= TripsPage_Loaded;
    }

    void btnReset_Tapped(object? sender, EventArgs e)
    {
        // This runs the same update as the timer, but directly on the UI thread.
        Model.IsBusy = true;
        DebugInfo.Instance.StartMeasure("----------------- Updating for btnReset_Tapped -------------");
        { Model.UpdateFinalExperience(); }
        DebugInfo.Instance.StopMeasure("----------------- Updating for btnReset_Tapped -------------");
        Model.IsBusy = false;
    }

    void AddRequestsDelegate(List<OBD2.OBDRequest> requests)
    {
        OBDService.Instance.AddRequests(requests);
    }


    void CategoryAxis_LabelCreated(object? sender, ChartAxisLabelEventArgs e)
    {
        // Only in the both-axes mode is the label count forced to 5. Other modes keep the chart's
        // own count.
        if (Model.SelectedMode == TripsPageChartModes.LeftRightAxisBoth)
        {
            e.LabelCount = 5;
        }
    }

    void NumericalAxis_LabelCreated(object? sender, ChartAxisLabelEventArgs e)
    {
        if (Model.SelectedMode == TripsPageChartModes.LeftRightAxisBoth)
        {
            e.LabelCount = 5;
        }
    }

    void TripsPageViewModel_ChartModeChanged(object? sender, TripsPageChartModes e)
    {
        if (e == TripsPageChartModes.LeftRightAxisBoth)
        {
            // The two axis titles are shown only in the both-axes mode.
            rightTitle.IsVisible = leftTitle.IsVisible = true;
        }
        else
        {
            rightTitle.IsVisible = leftTitle.IsVisible = false;
        }
    }

    /// <summary>
    ///   Allows the client to enter a custom period even if you are in a different one.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void btnCustomPeriod_Clicked(object? sender, EventArgs e)
    {
        var ti = Model.SelectedTrip!.StartedLocal;
        // All three dates derive from the trip's start date at midnight: ten years earlier, the
        // date itself, and one hour after it. For example, a trip started at 14:30 gives midnight
        // ten years back, midnight, and 01:00.
        var selector = new DateTimeIntervalSelectorPopup(ti.Date.AddYears(-10), ti.Date, ti.Date.AddHours(1));
        selector.PeriodSelected += Selector_PeriodSelected;

        Navigation.PushModalAsync(new ContentPage { Content = selector });
    }

    private void Selector_PeriodSelected(object? sender, (DateTime start, DateTime end) e)
    {
        if (sender is DateTimeIntervalSelectorPopup selector)
        {
            // The picker is unsubscribed and closed before the values are checked, so a cancelled
            // pick also closes it.
            selector.PeriodSelected -= Selector_PeriodSelected;
            Navigation.PopModalAsync();
        }

        // A MinValue at either end means nothing was picked, so no update runs.
        if (e.start == DateTime.MinValue ||
            e.end == DateTime.MinValue)
        {
            return;
        }

        Model.IsBusy = true;
        DebugInfo.Instance.StartMeasure("NonStankard DateTime");
        {
            Model.CustomRangeFrom = e.start;
            Model.CustomRangeTo = e.end;

            // Before Refreshing (which might be using the CycleTrip.Start/End as fall back)
            // we indicated explicitly the class property to use instead of the fall back, in
            // case the chart has to fall back if it has trips available

            Model.SelectedPeriod = Model.GetNonStandardPeriodOption();
            Model.UpdateFinalExperience();
        }
        DebugInfo.Instance.StopMeasure("NonStankard DateTime");
        Model.IsBusy = false;
    }

    void ChartLegend_LegendItemCreated(object? sender, LegendItemEventArgs e)
    {
        // The legend shows the full label instead of a truncated one.
        e.TruncatedLabel = e.ActualLabel;
    }

    void TouchBehavior_LongPressCompleted(object? sender, CommunityToolkit.Maui.Core.LongPressCompletedEventArgs e)
    {
        if (DisplayPid is not null)
        {
            // The clipboard write is not awaited, and the confirmation alert is shown right after
            // it.
            Clipboard.Default.SetTextAsync(DisplayPid.Sensor.ToString());
            ViewMessage.ShowInTopAlert(MyTranslate.Layout_Sensor_CopiedToClipboard);
        }
    }

    void btnPeriod_Clicked(object? sender, EventArgs e)
    {
        // The custom period button is visible only while the period button is checked.
        btnCustomPeriod.IsVisible = btnPeriod.IsChecked;
    }
}
