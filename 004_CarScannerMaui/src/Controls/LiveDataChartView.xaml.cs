/*
 * Hosts a live-data chart for one PID. When the binding context becomes a LiveDataChartModelV2,
 * the chart's main Y axis is shown and its visible time span is taken from the model's XViewport.
 * An action button raises ActionPidExecuteRequested carrying the selected PID. UnsubscribeAndClear
 * drops the PID and empties the chart on the UI thread. The second partial part holds static
 * helpers that each write one property onto a LiveDataChartModelV2, plus a small class that resets
 * PID values.
 */
using CarScannerMaui.OBD2.PIDS;
using CarScannerMaui.ViewModels;

namespace CarScannerMaui.Controls;

public partial class LiveDataChartView : ContentView
{
    /// <summary>
    /// Bindable store for the current PID. It defaults to null, and the action button does nothing
    /// while it is null.
    /// </summary>
    public static readonly BindableProperty SelectedPIDProperty =
        BindableProperty.Create(
            nameof(SelectedPID),
            typeof(IPID),
            typeof(LiveDataChartView),
            null,
            propertyChanged: OnSelectedPIDChanged);

    /// <summary>
    /// Raised by the action button. The argument is the selected PID cast to LiveDataBaseModel, so
    /// it is null when the PID is not of that type.
    /// </summary>
    public event EventHandler<LiveDataBaseModel> ActionPidExecuteRequested;
    public IPID SelectedPID
    {
        set
        {
            SetValue(
                SelectedPIDProperty,
                value);
        }
    }
    public LiveDataChartView()
    {
        InitializeComponent();
        // Subscribed after InitializeComponent so the handler can reach fastChart, which the XAML
        // creates.
        BindingContextChanged += LiveDataChartView_BindingContextChanged;
    }

    private static void OnSelectedPIDChanged(global::Microsoft.Maui.Controls.BindableObject bindable, object oldValue, object newValue)
    {
        
    }

    /// <summary>A new model: the chart shows its time window, with the value axis.</summary>
    private void LiveDataChartView_BindingContextChanged(object? sender, EventArgs e)
    {
        // Any other context, including null, leaves the chart settings as they were.
        if (BindingContext is not LiveDataChartModelV2 model)
            return;
        fastChart.MainYAxis.IsVisible = true;
        fastChart.DisplayedTimeRangeSeconds = model.XViewport;
    }

    private void OnActionPidExecuteRequested()
    {
       // Reads the bindable store directly, so with no PID selected the event is not raised.
       if(GetValue(SelectedPIDProperty) != null)
        ActionPidExecuteRequested?.Invoke(this, GetValue(SelectedPIDProperty) as LiveDataBaseModel);
    }

    private void ImageTapGestureRecognizer_Tapped(object? sender, TappedEventArgs e)
    {
    }
    private void TitleTapGestureRecognizer_Tapped(object? sender, TappedEventArgs e)
    {
    }

    internal void UnsubscribeAndClear()
    {
        SelectedPID = null;

        // Clearing is queued onto the main thread because fastChart is a UI element. When called
        // off the main thread, this method returns before the clear runs.
        MainThread.BeginInvokeOnMainThread(() =>
        {
            // Any exception from clearing or collecting is swallowed, so teardown never throws out
            // of this callback.
            try
            {
                fastChart?.Clear();
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            catch { }
        });
    }

    private void actionButton_Clicked(object? sender, EventArgs e)
    {
        OnActionPidExecuteRequested();
    }
}
public partial class LiveDataChartView
{
    /// <summary>
    /// Each of these helpers writes one LiveDataChartModelV2 property. The XViewport written here
    /// is what the binding-context handler copies into the chart's time range.
    /// </summary>
    private static void SetTitle(ViewModels.LiveDataChartModelV2 model, string value)
    {
        model.Title = value;
    }

    private static void SetTitleCommandIcon(ViewModels.LiveDataChartModelV2 model, string value)
    {
        model.TitleCommandIcon = value;
    }

    private static void SetMinimizedValueText(ViewModels.LiveDataChartModelV2 model, string value)
    {
        model.MinimizedValueText = value;
    }

    private static void SetMinimizedValueTextIsVisible(ViewModels.LiveDataChartModelV2 model, bool value)
    {
        model.MinimizedValueTextIsVisible = value;
    }

    private static void SetValueBackgroundColor(ViewModels.LiveDataChartModelV2 model, long value)
    {
        model.ValueBackgroundColor = value;
    }

    private static void SetIsLocked(ViewModels.LiveDataChartModelV2 model, bool value)
    {
        model.IsLocked = value;
    }

    private static void SetMinimumY(ViewModels.LiveDataChartModelV2 model, double value)
    {
        model.MinimumY = value;
    }

    private static void SetYAutoscale(ViewModels.LiveDataChartModelV2 model, bool value)
    {
        model.YAutoscale = value;
    }

    private static void SetMaximumY(ViewModels.LiveDataChartModelV2 model, double value)
    {
        model.MaximumY = value;
    }

    private static void SetXAutoscale(ViewModels.LiveDataChartModelV2 model, bool value)
    {
        model.XAutoscale = value;
    }

    private static void SetXViewport(ViewModels.LiveDataChartModelV2 model, double value)
    {
        model.XViewport = value;
    }

    private sealed class PidResetActions
    {
        /// <summary>
        /// Delegates to the custom PID's own Reset, rather than only zeroing Value as ResetPidValue
        /// does.
        /// </summary>
        internal void ResetCustomPid(CustomPID cpid2)
        {
            cpid2.Reset();
        }

        internal void ResetPidValue(IPID pid2)
        {
            pid2.Value = 0.0;
        }
    }
}
