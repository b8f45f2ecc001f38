/*
 * Draws line charts on a SkiaSharp canvas and keeps the heavy recalculation of chart data out of
 * the paint and binding paths. Bindable-property changes and collection events on Lines and on
 * each line's Items set the _needsRecalculation flag and post an invalidation instead of
 * recalculating. The flag is consumed either at the end of OnPaintSurface or by a 200 ms
 * thread-pool timer, and both call DebouncedRequestRecalculation. That method lets at most one
 * recalculation dispatch be pending, runs _drawable.RequestRecalculation through the UI dispatcher
 * and then invalidates the surface so a later paint shows the new data. The timer exists while a
 * handler is attached, and subscriptions to the outer and nested collections are tracked so
 * UnsubscribeAndClear or Dispose can remove them.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using CarScannerMaui.Dashboard.Models;
using LocalizationResourceManager.Maui;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Graphics;
using SkiaSharp;
using SkiaSharp.Views.Maui;
using SkiaSharp.Views.Maui.Controls;

namespace CarScannerMaui.Controls.FastChart;

/// <summary>
/// Canvas view that draws line charts through _drawable (made with the chart). Data changes only set a dirty flag. The
/// real recalculation runs later, either right after a paint or on a 200 ms timer tick, with at
/// most one UI-thread dispatch pending at a time.
/// </summary>
public partial class FastLineChart : SKCanvasView, IDisposable
{
    /// <summary>
    /// The constructor passes these three fields to _drawable, and the public MainYAxis,
    /// AdditionalYAxis and XAxis properties return them.
    /// </summary>
    readonly FastLineChartYAxis mainYAxis;
    readonly FastLineChartYAxis additionalYAxis;
    readonly FastLineChartXAxis xAxis;

    /// <summary>
    /// Made in the constructor; painting hands it the chart's lines and settings first.
    /// </summary>
    FastLineChartDrawable? _drawable;

    // Recalculation scheduling
    private volatile bool _needsRecalculation;
    /// <summary>
    /// Timer callbacks run on thread-pool threads, not the UI thread. The timer is created in
    /// OnHandlerChanged once a handler exists, and it is disposed and set to null by
    /// StopRecalcTimer when the handler goes away.
    /// </summary>
    private System.Threading.Timer? _recalcTimer;
    /// <summary>
    /// Used as both the first delay and the period of the timer, so a flagged change that no paint
    /// consumes is picked up at the next tick.
    /// </summary>
    private readonly int _recalcIntervalMs = 200; // ms

    // Ensure only one pending MainThread callback for debounced recalc
    private int _recalcDispatchScheduled; // 0 = none, 1 = scheduled

    // Dispose protection / subscription management
    private bool _disposed = false;
    /// <summary>
    /// The exact Lines instance whose CollectionChanged this chart is subscribed to. It is kept so
    /// the handler can be removed from that same instance when Lines is replaced or the chart is
    /// disposed.
    /// </summary>
    private ObservableCollection<ChartLineSource>? _attachedLines;
    /// <summary>
    /// Each line's Items collection that OnLineItemsChanged is attached to. Being a set, it records
    /// a collection once. It lets a Reset on Lines, UnsubscribeAndClear and Dispose detach nested
    /// handlers even when the owning ChartLineSource is no longer reachable from Lines.
    /// </summary>
    private readonly HashSet<INotifyCollectionChanged> _subscriptions = new();

    /// <summary>
    /// Builds the axes and the drawable that OnPaintSurface draws through. No timer is started
    /// here; the timer needs a handler and is created in OnHandlerChanged.
    /// </summary>
    public FastLineChart()
    {
        mainYAxis = new FastLineChartYAxis();
        additionalYAxis = new FastLineChartYAxis();
        // The X axis takes both Y axes, so they have to be created first.
        xAxis = new FastLineChartXAxis(mainYAxis, additionalYAxis);
        // The drawable receives all three axes, so it is built last.
        _drawable = new FastLineChartDrawable { MainYAxis = mainYAxis, AdditionalYAxis = additionalYAxis, XAxis = xAxis };

        // Не робити Dispose канваса при видаленні зі сцени, щоб навігація «назад» повертала той самий елемент, з тими ж даними і без повторного створення
        this.RemoveWhenDetached = false;
    }
    /// <summary>
    /// Paints one frame and then, if data changed since the last recalculation, queues one. The
    /// order matters: the frame is drawn from the drawable's current state, and the recalculation
    /// that follows ends with another invalidation, so the new data appears on the next paint.
    /// Because the flag is cleared here, that follow-up paint does not start another cycle unless
    /// new data has been flagged in between.
    /// </summary>
    protected override void OnPaintSurface(SKPaintSurfaceEventArgs e)
    {
        var height = e.Info.Height;

        // An exception from SyncDrawable or Draw is caught, so the recalculation check below still
        // runs after a failed frame.
        try
        {
            SyncDrawable();
            _drawable?.Draw(e, e.Info.Width, height);
        }
        catch (Exception)
        {
            // swallow drawing exceptions to avoid native crash
        }

        // The flag is read and cleared here on the paint thread while the timer callback may do
        // the same on a thread-pool thread. Whichever clears it first makes the request. The
        // pending-dispatch counter in DebouncedRequestRecalculation stops a second dispatch if
        // both get through.
        if (_needsRecalculation)
        {
            _needsRecalculation = false;
            DebouncedRequestRecalculation();
        }
    }

    // Позначає необхідність перерахунку даних.
    // Не виконує важкий перерахунок одразу — лише виставляє прапор,
    // щоб таймер пізніше підняв перерахунок у фоні і інвалідував канвас.
    private void MarkNeedsRecalculation()
    {
        // Costs only a write, so property callbacks and collection events that fire many times in
        // a burst add no recalculation work. The field is volatile, so the timer thread sees the
        // write.
        _needsRecalculation = true;
    }

    /// <summary>
    /// Returns at once when nothing is flagged, so an idle chart costs one read per tick. Otherwise
    /// it clears the flag before requesting, so changes made after this point set it again and are
    /// caught by a later tick or paint.
    /// </summary>
    private void RecalcTimerCallback(object? state)
    {
        if (!_needsRecalculation)
            return;

        _needsRecalculation = false;
        DebouncedRequestRecalculation();
    }
    /// <summary>
    /// Schedules one recalculation of _drawable followed by a repaint. It returns without doing
    /// anything when the chart is disposed or has no drawable, and also when there is no handler or
    /// MAUI context, because the dispatcher is resolved from that context's services. The work is
    /// started with Task.Run, so the caller, which may be the paint callback, does not wait for the
    /// service lookup.
    /// </summary>
    private void DebouncedRequestRecalculation()
    {
        if (_drawable == null || _disposed) return;

        // Only proceed if handler attached
        var handler = this.Handler;
        if (handler is null) return;

        var mauiContext = handler.MauiContext;
        if (mauiContext is null) return;

        // Debounce: schedule at most one dispatch pending
        if (Interlocked.CompareExchange(ref _recalcDispatchScheduled, 1, 0) != 0)
            return;

        // CompareExchange turns 0 into 1 and returns 0 for the first caller, which proceeds. A
        // second caller, for example a timer tick that arrives while the paint-triggered dispatch
        // is still queued, sees 1 and returns. The branches below set the counter back to 0 inside
        // their main-thread callbacks or in the catch block.
        _ = Task.Run(() =>
        {
            try
            {
                // When no IDispatcher is registered, the recalculation runs right here on the
                // thread-pool thread. Only the invalidation and the counter reset are posted to
                // the main thread.
                var dispatcher = mauiContext.Services.GetService<IDispatcher>();

                if (dispatcher is null)
                {
                    // Errors from the recalculation are ignored so the counter reset below is
                    // still posted.
                    try { _drawable.RequestRecalculation(false); } catch { }
                    // trigger repaint on main thread and reset scheduled flag
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        try { InvalidateGraphicsView(); } catch { }
                        // On this path the counter is reset after the invalidation, so no new
                        // dispatch can be scheduled until the repaint has been queued.
                        Interlocked.Exchange(ref _recalcDispatchScheduled, 0);
                    });
                    return;
                }

                // Schedule asynchronous work on UI thread (non-blocking for UI)
                dispatcher.Dispatch(() =>
                {
                    // Runs on the dispatcher's thread. A failure is swallowed so the counter below
                    // is still reset, and a later flag can schedule a new attempt.
                    try
                    {
                        _drawable.RequestRecalculation(false);
                    }
                    catch
                    {
                        // swallow; we'll try to recover on next timer tick
                    }

                    // Mark that scheduled dispatch finished and request redraw (InvalidateSurface).
                    Interlocked.Exchange(ref _recalcDispatchScheduled, 0);
                    // The counter was cleared just before this, so the paint this invalidation
                    // causes can schedule the next dispatch if new data has been flagged
                    // meanwhile.
                    try { InvalidateGraphicsView(); } catch { }
                });
            }
            catch
            {
                // On any exception ensure flag reset so further attempts can be scheduled.
                Interlocked.Exchange(ref _recalcDispatchScheduled, 0);
                // If the service lookup or the dispatch call throws, the counter is freed at once
                // and a repaint is still posted. That paint gives OnPaintSurface a chance to
                // schedule again if the flag is set.
                MainThread.BeginInvokeOnMainThread(() => { try { InvalidateGraphicsView(); } catch { } });
            }
        });
    }

    /// <summary>
    /// Starts the recalculation timer when a native handler is attached and stops it when the
    /// handler is removed. The null check keeps repeated handler changes from creating a second
    /// timer while one already exists.
    /// </summary>
    protected override void OnHandlerChanged()
    {
        base.OnHandlerChanged();

        if (Handler == null)
        {
            StopRecalcTimer();
            return;
        }

        if (_recalcTimer == null)
        {
            // The first tick comes after _recalcIntervalMs and later ticks follow every
            // _recalcIntervalMs; with 200 that is five ticks per second.
            _recalcTimer = new System.Threading.Timer(RecalcTimerCallback, null, _recalcIntervalMs, _recalcIntervalMs);
        }
    }

    /// <summary>
    /// Disposing the timer here, before the handler is replaced with null, stops further ticks
    /// while the old handler still exists. OnHandlerChanged calls StopRecalcTimer again afterwards;
    /// the second call finds the field null and does nothing.
    /// </summary>
    protected override void OnHandlerChanging(HandlerChangingEventArgs args)
    {
        base.OnHandlerChanging(args);

        if (args.NewHandler is null)
        {
            StopRecalcTimer();
        }
    }

    /// <summary>
    /// Errors from Dispose are ignored, and the field is set to null in finally either way, so the
    /// next OnHandlerChanged with a handler creates a fresh timer.
    /// </summary>
    private void StopRecalcTimer()
    {
        try
        {
            _recalcTimer?.Dispose();
        }
        catch
        {
        }
        finally
        {
            _recalcTimer = null;
        }
    }

    // Дані, установлені як BindableProperty
    public ObservableCollection<ChartLineSource> Lines
    {
        // A write-only wrapper. Assigning a different collection raises OnLinesChanged, which
        // moves the collection subscriptions to it.
        set => SetValue(LinesProperty, value);
    }

    public ChartItemTypes ChartType
    {
        set => SetValue(ChartTypeProperty, value);
    }

    /// <summary>
    /// Nullable with a default of null. Like the other chart settings, setting it only flags a
    /// recalculation and a repaint through OnDataChanged.
    /// </summary>
    public double? DisplayedTimeRangeSeconds
    {
        set => SetValue(DisplayedTimeRangeSecondsProperty, value);
    }

    /// <summary>
    /// The defaults, 20 for top and 38 for bottom, come from TopPaddingProperty and
    /// BottomPaddingProperty.
    /// </summary>
    public double TopPadding
    {
        set => SetValue(TopPaddingProperty, value);
    }

    public double BottomPadding
    {
        set => SetValue(BottomPaddingProperty, value);
    }

    /// <summary>
    /// Return the same axis fields that the constructor hands to _drawable.
    /// </summary>
    public FastLineChartYAxis MainYAxis => mainYAxis;
    public FastLineChartYAxis AdditionalYAxis => additionalYAxis;
    public FastLineChartXAxis XAxis => xAxis;

    /// <summary>
    /// Called when an external BindableObject property changes.
    /// Centralizes recalculation and invalidation logic.
    /// </summary>
    private static void OnDataChanged(BindableObject bindable, object oldValue, object newValue)
    {
        // This is the shared propertyChanged callback for the chart settings; the two Y-axis
        // interval properties reach it through OnYAxisIntervalChanged. Calls on another bindable
        // type or on a disposed chart are ignored.
        if (bindable is not FastLineChart chart || chart._disposed)
            return;

        chart.RequestRecalculation();
        chart.InvalidateGraphicsView();
    }

    private static void OnLinesChanged(BindableObject bindable, object oldValue, object newValue)
    {
        // Moves subscriptions from the previous Lines collection to the new one, then requests a
        // recalculation. The old collection is taken from _attachedLines rather than oldValue, so
        // it is the instance that was actually subscribed.
        if (bindable is not FastLineChart chart || chart._disposed)
            return;

        // Detach old collection handlers if any
        if (chart._attachedLines is not null)
        {
            // Detaching also removes the nested Items handlers of the old lines, so edits to a
            // dropped collection no longer flag this chart.
            chart.DetachLinesHandlers(chart._attachedLines);
            chart._attachedLines = null;
        }

        // Attach new collection handlers and subscribe to nested items' collection changes
        if (newValue is ObservableCollection<ChartLineSource> newLines)
        {
            // Any other value, including null, leaves _attachedLines null, and the recalculation
            // below still runs.
            chart._attachedLines = newLines;
            chart.AttachLinesHandlers(newLines);
        }

        // now perform full chart reset (status: force recalculation)
        chart.RequestRecalculation();
        chart.InvalidateGraphicsView();
    }

    // Запит на перерахунок: помічаємо, що дані змінилися і викликаємо інвалідацію
    private void RequestRecalculation()
    {
        // The flag is set first and the invalidation posted second. The resulting paint sees the
        // flag and schedules the debounced recalculation right after drawing, without waiting for
        // a timer tick.
        MarkNeedsRecalculation();
        InvalidateGraphicsView();
    }

    /// <summary>
    /// Safely invalidates the native graphics view to trigger repaint.
    /// </summary>
    private void InvalidateGraphicsView()
    {
        // After Dispose, nothing more is posted.
        if (_disposed)
            return;

        // Always posts to the main thread, even when the caller is already on it, so callers on
        // timer or thread-pool threads can use it. The surface is invalidated on a later main-loop
        // turn rather than immediately.
        MainThread.BeginInvokeOnMainThread(() =>
        {
                InvalidateSurface();
        });
    }

    /// <summary>
    /// Detaches all event handlers and clears internal collections.
    /// Called by viewmodel Dispose to release resources early.
    /// </summary>
    public void UnsubscribeAndClear()
    {
        // Removes the Lines handler and every nested Items handler. It leaves _attachedLines and
        // _disposed unchanged, so the control stays usable, and assigning a new Lines collection
        // later attaches handlers again through OnLinesChanged.
        if (_disposed) return;

        if (_attachedLines is not null)
            DetachLinesHandlers(_attachedLines);

        // DetachLinesHandlers already removed the handlers for Items reachable from the current
        // lines. This loop covers every collection still recorded, and then the set is emptied.
        foreach (var inc in _subscriptions.ToArray())
            inc.CollectionChanged -= OnLineItemsChanged;
        _subscriptions.Clear();

        // DO NOT call StopRecalcTimer(), RemoveAllCharts(), ClearSeries(), Dispose canvas, or set Handler = null
    }

    /// <summary>
    /// Marks the chart disposed first, so handlers and callbacks that check _disposed return early
    /// from then on. It then removes the same subscriptions as UnsubscribeAndClear and also clears
    /// _attachedLines. A second call returns at once.
    /// </summary>
    public void Dispose()
    {
        if (_disposed)
            return;

        _disposed = true;

        // Detach collection handlers via dedicated methods
        if (_attachedLines is not null)
        {
            DetachLinesHandlers(_attachedLines);
            _attachedLines = null;
        }

        // Unsubscribe remaining nested-item collection handlers
        foreach (var inc in _subscriptions.ToArray())
            inc.CollectionChanged -= OnLineItemsChanged;
        _subscriptions.Clear();
    }

    /// <summary>
    /// Handler for CollectionChanged of ChartLine.Items.
    /// </summary>
    private void OnLineItemsChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        // A change inside a line's Items only flags and invalidates. The drawable is recalculated
        // after the next paint or at the next timer tick.
        if (_disposed)
            return;

        // Only react to collection add/remove in metadata; no full reset or collection replacement here
        RequestRecalculation();
    }

    // ==================== BindableProperty ====================
    public static readonly BindableProperty LinesProperty =
        BindableProperty.Create(nameof(Lines), typeof(ObservableCollection<ChartLineSource>), typeof(FastLineChart), null, propertyChanged: OnLinesChanged);

    /// <summary>
    /// Every setting from here on goes through OnDataChanged, directly or through
    /// OnYAxisIntervalChanged. The default values are what the chart uses until a binding or setter
    /// replaces them.
    /// </summary>
    public static readonly BindableProperty ChartTypeProperty =
        BindableProperty.Create(nameof(ChartType), typeof(ChartItemTypes), typeof(FastLineChart), ChartItemTypes.LineChart, propertyChanged: OnDataChanged);

    public static readonly BindableProperty DisplayedTimeRangeSecondsProperty =
        BindableProperty.Create(nameof(DisplayedTimeRangeSeconds), typeof(double?), typeof(FastLineChart), null, propertyChanged: OnDataChanged);

    public static readonly BindableProperty TopPaddingProperty =
        BindableProperty.Create(nameof(TopPadding), typeof(double), typeof(FastLineChart), 20.0, propertyChanged: OnDataChanged);

    public static readonly BindableProperty BottomPaddingProperty =
        BindableProperty.Create(nameof(BottomPadding), typeof(double), typeof(FastLineChart), 38.0, propertyChanged: OnDataChanged);

    // XAxis
    public static readonly BindableProperty XAxisLabelColorProperty =
        BindableProperty.Create(nameof(XAxisLabelColor), typeof(Color), typeof(FastLineChart), Colors.Black, propertyChanged: OnDataChanged);

    public static readonly BindableProperty XAxisLabelFontSizeProperty =
        BindableProperty.Create(nameof(XAxisLabelFontSize), typeof(double), typeof(FastLineChart), 13.0, propertyChanged: OnDataChanged);

    /// <summary>
    /// HH:mm:ss is a .NET custom date-time format with 24-hour hours, minutes and seconds, for
    /// example 14:05:09.
    /// </summary>
    public static readonly BindableProperty XAxisLabelFormatProperty =
        BindableProperty.Create(nameof(XAxisLabelFormat), typeof(string), typeof(FastLineChart), "HH:mm:ss", propertyChanged: OnDataChanged);

    public static readonly BindableProperty XAxisLineColorProperty =
        BindableProperty.Create(nameof(XAxisLineColor), typeof(Color), typeof(FastLineChart), Color.FromArgb("#B5B3B3"), propertyChanged: OnDataChanged);

    public static readonly BindableProperty XAxisLineThicknessProperty =
        BindableProperty.Create(nameof(XAxisLineThickness), typeof(double), typeof(FastLineChart), 2.0, propertyChanged: OnDataChanged);

    public static readonly BindableProperty XAxisGridLineColorProperty =
        BindableProperty.Create(nameof(XAxisGridLineColor), typeof(Color), typeof(FastLineChart), Color.FromArgb("#B5B3B3"), propertyChanged: OnDataChanged);

    public static readonly BindableProperty XAxisGridLineThicknessProperty =
        BindableProperty.Create(nameof(XAxisGridLineThickness), typeof(double), typeof(FastLineChart), 0.0, propertyChanged: OnDataChanged);

    // MainYAxis
    public static readonly BindableProperty MainYAxisLabelColorProperty =
        BindableProperty.Create(nameof(MainYAxisLabelColor), typeof(Color), typeof(FastLineChart), Color.FromArgb("#007AFF"), propertyChanged: OnDataChanged);

    public static readonly BindableProperty MainYAxisLabelFontSizeProperty =
        BindableProperty.Create(nameof(MainYAxisLabelFontSize), typeof(double), typeof(FastLineChart), 16.0, propertyChanged: OnDataChanged);

    /// <summary>
    /// F0 is the .NET fixed-point format with no decimal places, so 12.6 is formatted as 13.
    /// </summary>
    public static readonly BindableProperty MainYAxisLabelFormatProperty =
        BindableProperty.Create(nameof(MainYAxisLabelFormat), typeof(string), typeof(FastLineChart), "F0", propertyChanged: OnDataChanged);

    public static readonly BindableProperty MainYAxisLineColorProperty =
        BindableProperty.Create(nameof(MainYAxisLineColor), typeof(Color), typeof(FastLineChart), Color.FromArgb("#007AFF"), propertyChanged: OnDataChanged);

    public static readonly BindableProperty MainYAxisLineThicknessProperty =
        BindableProperty.Create(nameof(MainYAxisLineThickness), typeof(double), typeof(FastLineChart), 2.0, propertyChanged: OnDataChanged);

    public static readonly BindableProperty MainYAxisGridLineColorProperty =
        BindableProperty.Create(nameof(MainYAxisGridLineColor), typeof(Color), typeof(FastLineChart), Color.FromArgb("#007AFF"), propertyChanged: OnDataChanged);

    public static readonly BindableProperty MainYAxisGridLineThicknessProperty =
        BindableProperty.Create(nameof(MainYAxisGridLineThickness), typeof(double), typeof(FastLineChart), 0.0, propertyChanged: OnDataChanged);

    // AdditionalYAxis
    public static readonly BindableProperty AdditionalYAxisVisibilityProperty =
        BindableProperty.Create(nameof(AdditionalYAxisVisibility), typeof(bool), typeof(FastLineChart), false, propertyChanged: OnDataChanged);

    public static readonly BindableProperty AdditionalYAxisLabelColorProperty =
        BindableProperty.Create(nameof(AdditionalYAxisLabelColor), typeof(Color), typeof(FastLineChart), Color.FromArgb("#FF9500"), propertyChanged: OnDataChanged);

    public static readonly BindableProperty AdditionalYAxisLabelFontSizeProperty =
        BindableProperty.Create(nameof(AdditionalYAxisLabelFontSize), typeof(double), typeof(FastLineChart), 16.0, propertyChanged: OnDataChanged);

    public static readonly BindableProperty AdditionalYAxisLabelFormatProperty =
        BindableProperty.Create(nameof(AdditionalYAxisLabelFormat), typeof(string), typeof(FastLineChart), "F0", propertyChanged: OnDataChanged);

    public static readonly BindableProperty AdditionalYAxisLineColorProperty =
        BindableProperty.Create(nameof(AdditionalYAxisLineColor), typeof(Color), typeof(FastLineChart), Color.FromArgb("#FF9500"), propertyChanged: OnDataChanged);

    public static readonly BindableProperty AdditionalYAxisLineThicknessProperty =
        BindableProperty.Create(nameof(AdditionalYAxisLineThickness), typeof(double), typeof(FastLineChart), 2.0, propertyChanged: OnDataChanged);

    public static readonly BindableProperty AdditionalYAxisGridLineColorProperty =
        BindableProperty.Create(nameof(AdditionalYAxisGridLineColor), typeof(Color), typeof(FastLineChart), Color.FromArgb("#FF9500"), propertyChanged: OnDataChanged);

    public static readonly BindableProperty AdditionalYAxisGridLineThicknessProperty =
        BindableProperty.Create(nameof(AdditionalYAxisGridLineThickness), typeof(double), typeof(FastLineChart), 0.0, propertyChanged: OnDataChanged);

    // BindableProperty для вручного масштабування по осях Y
    public static readonly BindableProperty MainYAxisManualMinProperty =
        BindableProperty.Create(nameof(MainYAxisManualMin), typeof(double), typeof(FastLineChart), null, propertyChanged: OnDataChanged);

    public static readonly BindableProperty MainYAxisManualMaxProperty =
        BindableProperty.Create(nameof(MainYAxisManualMax), typeof(double), typeof(FastLineChart), null, propertyChanged: OnDataChanged);

    public static readonly BindableProperty AdditionalYAxisManualMinProperty =
        BindableProperty.Create(nameof(AdditionalYAxisManualMin), typeof(double), typeof(FastLineChart), null, propertyChanged: OnDataChanged);

    public static readonly BindableProperty AdditionalYAxisManualMaxProperty =
        BindableProperty.Create(nameof(AdditionalYAxisManualMax), typeof(double), typeof(FastLineChart), null, propertyChanged: OnDataChanged);

    /// <summary>
    /// Setter-only wrappers: each one stores its value through the matching BindableProperty.
    /// BindableObject raises propertyChanged only when the stored value differs, so assigning the
    /// same value again schedules nothing.
    /// </summary>
    public Color XAxisLabelColor
    {
        set => SetValue(XAxisLabelColorProperty, value);
    }
    public double XAxisLabelFontSize
    {
        set => SetValue(XAxisLabelFontSizeProperty, value);
    }
    public string XAxisLabelFormat
    {
        set => SetValue(XAxisLabelFormatProperty, value);
    }
    public Color XAxisLineColor
    {
        set => SetValue(XAxisLineColorProperty, value);
    }
    public double XAxisLineThickness
    {
        set => SetValue(XAxisLineThicknessProperty, value);
    }
    public Color XAxisGridLineColor
    {
        set => SetValue(XAxisGridLineColorProperty, value);
    }
    public double XAxisGridLineThickness
    {
        set => SetValue(XAxisGridLineThicknessProperty, value);
    }
    // MainYAxis
    public Color MainYAxisLabelColor
    {
        set => SetValue(MainYAxisLabelColorProperty, value);
    }
    public double MainYAxisLabelFontSize
    {
        set => SetValue(MainYAxisLabelFontSizeProperty, value);
    }
    public string MainYAxisLabelFormat
    {
        set => SetValue(MainYAxisLabelFormatProperty, value);
    }
    public Color MainYAxisLineColor
    {
        set => SetValue(MainYAxisLineColorProperty, value);
    }
    public double MainYAxisLineThickness
    {
        set => SetValue(MainYAxisLineThicknessProperty, value);
    }
    public Color MainYAxisGridLineColor
    {
        set => SetValue(MainYAxisGridLineColorProperty, value);
    }
    public double MainYAxisGridLineThickness
    {
        set => SetValue(MainYAxisGridLineThicknessProperty, value);
    }
    // AdditionalYAxis
    public bool AdditionalYAxisVisibility
    {
        set => SetValue(AdditionalYAxisVisibilityProperty, value);
    }
    public Color AdditionalYAxisLabelColor
    {
        set => SetValue(AdditionalYAxisLabelColorProperty, value);
    }
    public double AdditionalYAxisLabelFontSize
    {
        set => SetValue(AdditionalYAxisLabelFontSizeProperty, value);
    }
    public string AdditionalYAxisLabelFormat
    {
        set => SetValue(AdditionalYAxisLabelFormatProperty, value);
    }
    public Color AdditionalYAxisLineColor
    {
        set => SetValue(AdditionalYAxisLineColorProperty, value);
    }
    public double AdditionalYAxisLineThickness
    {
        set => SetValue(AdditionalYAxisLineThicknessProperty, value);
    }
    public Color AdditionalYAxisGridLineColor
    {
        set => SetValue(AdditionalYAxisGridLineColorProperty, value);
    }
    public double AdditionalYAxisGridLineThickness
    {
        set => SetValue(AdditionalYAxisGridLineThicknessProperty, value);
    }

    /// <summary>
    /// The manual Y-axis limits are stored like the other settings; the only thing this class does
    /// on a change is flag a recalculation through OnDataChanged.
    /// </summary>
    public double MainYAxisManualMin
    {
        set => SetValue(MainYAxisManualMinProperty, value);
    }
    public double MainYAxisManualMax
    {
        set => SetValue(MainYAxisManualMaxProperty, value);
    }
    public double AdditionalYAxisManualMin
    {
        set => SetValue(AdditionalYAxisManualMinProperty, value);
    }
    public double AdditionalYAxisManualMax
    {
        set => SetValue(AdditionalYAxisManualMaxProperty, value);
    }

    #region Chart Line Appearance & Interval Properties

    // Товщина лінії графіку (ChartLine)
    public static readonly BindableProperty ChartLineWidthProperty =
        BindableProperty.Create(nameof(ChartLineWidth), typeof(double), typeof(FastLineChart), 2.0, propertyChanged: OnDataChanged);

    // Флаг: використовувати користувальницький інтервал (YAxisCustomInterval) чи авто-обчислення
    public static readonly BindableProperty YAxisUseCustomIntervalProperty =
        BindableProperty.Create(nameof(YAxisUseCustomInterval), typeof(bool), typeof(FastLineChart), false, propertyChanged: OnYAxisIntervalChanged);

    // Фіксоване значення кроку сітки для головної осі Y (якщо YAxisUseCustomInterval == true)
    public static readonly BindableProperty YAxisCustomIntervalProperty =
        BindableProperty.Create(nameof(YAxisCustomInterval), typeof(double), typeof(FastLineChart), 30.0, propertyChanged: OnYAxisIntervalChanged);

    /// <summary>
    /// The default width is 2.0, from ChartLineWidthProperty.
    /// </summary>
    public double ChartLineWidth
    {
        set => SetValue(ChartLineWidthProperty, value);
    }

    public bool YAxisUseCustomInterval
    {
        set => SetValue(YAxisUseCustomIntervalProperty, value);
    }

    /// <summary>
    /// Unlike the other setters, this one also calls UpdateYAxisManualStep directly. The drawable's
    /// step is refreshed even when the value is unchanged and no propertyChanged callback fires.
    /// </summary>
    public double YAxisCustomInterval
    {
        set
        {
            SetValue(YAxisCustomIntervalProperty, value);
            // Оновлюємо _drawable.MainYAxisManualStep одразу
            UpdateYAxisManualStep();
        }
    }

    // Допоміжний метод: оновлює _drawable.MainYAxisManualStep згідно флагу YAxisUseCustomInterval
    private void UpdateYAxisManualStep()
    {
        // The step is recomputed from both properties each time. For example, flag true with
        // interval 30 gives a step of 30, and flag false gives null whatever the interval is.
        if (_drawable == null) return;
        _drawable.MainYAxisManualStep = (bool)GetValue(YAxisUseCustomIntervalProperty) ? (double)GetValue(YAxisCustomIntervalProperty) : null;
    }

    /// <summary>
    /// Shared by YAxisUseCustomInterval and YAxisCustomInterval. It refreshes the manual step
    /// first, so the step is already set on the drawable when OnDataChanged flags the
    /// recalculation.
    /// </summary>
    private static void OnYAxisIntervalChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is FastLineChart chart && !chart._disposed)
            chart.UpdateYAxisManualStep();
        OnDataChanged(bindable, oldValue, newValue);
    }
    #endregion

    #region Units

    /// <summary>
    /// The unit strings default to null and ShowUnitsOnYAxes defaults to false. Changing any of the
    /// three only goes through OnDataChanged.
    /// </summary>
    public static readonly BindableProperty AdditionalYAxisUnitsProperty =
    BindableProperty.Create(
        nameof(AdditionalYAxisUnits), typeof(string), typeof(FastLineChart), null, propertyChanged: OnDataChanged);
    public static readonly BindableProperty MainYAxisUnitsProperty =
        BindableProperty.Create(
            nameof(MainYAxisUnits), typeof(string), typeof(FastLineChart), null, propertyChanged: OnDataChanged);

    public static readonly BindableProperty ShowUnitsOnYAxesProperty =
        BindableProperty.Create(
            nameof(ShowUnitsOnYAxes), typeof(bool), typeof(FastLineChart), false,
            propertyChanged: OnDataChanged);
    public string AdditionalYAxisUnits
    {
        set => SetValue(AdditionalYAxisUnitsProperty, value);
    }
    public string MainYAxisUnits
    {
        set => SetValue(MainYAxisUnitsProperty, value);
    }

    public bool ShowUnitsOnYAxes
    {
        set => SetValue(ShowUnitsOnYAxesProperty, value);
    }
    #endregion

    /// <summary>
    /// Subscribes to the outer Lines collection and to the Items of each line already in it; lines
    /// added later are handled by Lines_CollectionChanged. Does nothing after Dispose.
    /// </summary>
    private void AttachLinesHandlers(ObservableCollection<ChartLineSource> lines)
    {
        if (_disposed)
            return;

        lines.CollectionChanged += Lines_CollectionChanged;

        // For existing items subscribe to their Items CollectionChanged
        foreach (var item in lines)
        {
            TrySubscribeLineItems(item);
        }
    }

    /// <summary>
    /// Removes the outer handler and the nested handlers of the lines currently in the collection.
    /// Any exception is swallowed, so callers that are replacing Lines or disposing continue.
    /// </summary>
    private void DetachLinesHandlers(ObservableCollection<ChartLineSource> lines)
    {
        try
        {
            lines.CollectionChanged -= Lines_CollectionChanged;

            foreach (var item in lines)
            {
                TryUnsubscribeLineItems(item);
            }
        }
        catch
        {
        }
    }

    private void Lines_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        if (_disposed)
            return;

        // A reset (e.g. Clear) carries no OldItems, so drop all nested subscriptions
        if (e.Action == NotifyCollectionChangedAction.Reset)
        {
            foreach (var inc in _subscriptions.ToArray())
                inc.CollectionChanged -= OnLineItemsChanged;
            _subscriptions.Clear();
        }

        // Handle nested items subscriptions for added/removed lines
        if (e.NewItems != null)
        {
            // For a Replace, both lists are set, so the new line is subscribed and the replaced
            // one unsubscribed in the same event.
            foreach (ChartLineSource added in e.NewItems)
            {
                TrySubscribeLineItems(added);
            }
        }
        if (e.OldItems != null)
        {
            foreach (ChartLineSource removed in e.OldItems)
            {
                TryUnsubscribeLineItems(removed);
            }
        }

        // Any change to the set of lines, including a Reset, flags a recalculation.
        RequestRecalculation();
        InvalidateGraphicsView();
    }

    /// <summary>
    /// Lines may hold nulls, and those are skipped. Only Items collections that implement
    /// INotifyCollectionChanged are watched; any other Items value, including null, adds no
    /// subscription.
    /// </summary>
    private void TrySubscribeLineItems(ChartLineSource line)
    {
        if (line == null)
            return;
        if (line.Items is INotifyCollectionChanged inc)
        {
            inc.CollectionChanged += OnLineItemsChanged;
            _subscriptions.Add(inc);
        }
    }
    /// <summary>
    /// Mirrors TrySubscribeLineItems. The collection is removed from _subscriptions even if the
    /// unsubscribe throws, so later cleanup loops do not visit it again.
    /// </summary>
    private void TryUnsubscribeLineItems(ChartLineSource line)
    {
        if (line == null)
            return;
        if (line.Items is INotifyCollectionChanged inc)
        {
            try
            {
                inc.CollectionChanged -= OnLineItemsChanged;
            }
            catch
            {
            }
            _subscriptions.Remove(inc);
        }
    }

    // Перехоплення зміни розмірів канваса — перемальовуємо графік після resize
    protected override void OnSizeAllocated(double width, double height)
    {
        base.OnSizeAllocated(width, height);

        // Zero or negative sizes skip both invalidations.
        if (width <= 0 || height <= 0)
        {
            return;
        }

        // Call InvalidateSurface to force a repaint.
        try { InvalidateSurface(); } catch { }

        // InvalidateSurface above acts at once on the current thread; this posts a second
        // invalidation to the main thread, so a further repaint is queued for a later main-loop
        // turn.
        InvalidateGraphicsView();
    }
}
