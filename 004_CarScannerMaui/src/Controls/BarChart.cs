/*
 * A Skia canvas view that draws a bar chart for a DashboardItemViewModel: a bottom axis, a Y axis,
 * one bar for each entry in LiveDataModelsV2 and a centered label under each slot. It listens to
 * the bound view model, to its LiveDataModelsV2 collection and to every model in that collection.
 * Each handler hops to the main thread and checks again that the chart is not disposed and that
 * the sender is still the attached object before it redraws. Some redraws also drop the cached
 * grid picture. Listeners are attached once a platform handler exists and are removed when the
 * handler goes away, on a rebind, or on Dispose.
 */
using System.Collections.Specialized;
using System.ComponentModel;
using Microsoft.Maui.Controls;
using SkiaSharp;
using SkiaSharp.Views.Maui;
using SkiaSharp.Views.Maui.Controls;
using CarScannerMaui.Dashboard.ViewModels;
using CarScannerMaui.ViewModels;

namespace CarScannerMaui.Controls;

public partial class BarChart : SKCanvasView, IDisposable
{
    /// <summary>
    /// Every main-thread callback checks this flag, because a queued callback can run after
    /// Dispose.
    /// </summary>
    private bool _isDisposed;

    private DashboardItemViewModel? _attachedViewModel;
    private INotifyCollectionChanged? _attachedCollection;
    /// <summary>
    /// Holds the models that currently have ModelOnPropertyChanged attached. Being a set, it stops
    /// a model from getting the handler twice.
    /// </summary>
    private readonly HashSet<LiveDataChartModelV2> _subscribedModels = new();

    /// <summary>
    /// These paints live as long as the chart. Axis and grid colors go on per-frame clones, so the
    /// shared paints keep their default color.
    /// </summary>
    private readonly SKPaint _axisPaint = new SKPaint { Style = SKPaintStyle.Stroke, IsAntialias = true };
    private readonly SKPaint _gridPaint = new SKPaint { Style = SKPaintStyle.Stroke, IsAntialias = true };
    private readonly SKPaint _labelPaint = new SKPaint { Style = SKPaintStyle.Fill, IsAntialias = true };
    private readonly SKPaint _barPaint = new SKPaint { Style = SKPaintStyle.Fill, IsAntialias = true };
    private readonly SKFont _labelFont = new SKFont();

    /// <summary>
    /// Invalidation disposes this picture and sets it to null.
    /// </summary>
    private SKPicture? _gridPicture;
    /// <summary>
    /// These are overwritten on every paint with the range, interval and pixel size used for that
    /// frame.
    /// </summary>
    private double _cachedMin, _cachedMax, _cachedInterval;
    private int _cachedWidth, _cachedHeight;

    public DashboardItemViewModel? ViewModel
    {
        set => SetValue(ViewModelProperty, value);
    }

    public double StrokeThickness
    {
        get => _strokeThickness;
        // A stroke change resets the grid cache. A gap change only repaints.
        set { _strokeThickness = value; RequestRedraw(invalidateGrid: true); }
    }

    public double GapRatio
    {
        get => _gapRatio;
        set { _gapRatio = value; RequestRedraw(invalidateGrid: false); }
    }

    public BarChart()
    {
        // This subscription is removed in Dispose.
        PaintSurface += OnPaintSurface;
    }

    protected override void OnHandlerChanged()
    {
        base.OnHandlerChanged();
        if (Handler is null) return;

        // Attaches only when the binding context is already a dashboard item.
        if (BindingContext is DashboardItemViewModel)
            RebindViewModel();
    }

    protected override void OnHandlerChanging(HandlerChangingEventArgs args)
    {
        base.OnHandlerChanging(args);
        // A null new handler means the view is leaving its platform view. Removing the handlers
        // here stops the view models from holding the chart through their events.
        if (args.NewHandler is null)
            DetachViewModel();
    }

    private static void OnViewModelChanged(BindableObject bindable, object oldValue, object newValue)
    {
        var chart = (BarChart)bindable;
        // The binding context is replaced and the handlers are reattached on the main thread.
        // Nothing happens if the chart was disposed before the callback ran.
        chart.RunOnMainThread(() =>
        {
            if (chart._isDisposed) return;
            chart.BindingContext = newValue;
            chart.RebindViewModel();
        });
    }

    //
    //  Subscription plumbing: re-attach all PropertyChanged/CollectionChanged
    //  handlers when the bound VM changes or its LiveDataModelsV2 collection
    //  is replaced. SyncModelSubscriptions adds/removes per-model handlers
    //  without disturbing the chart when models come and go at runtime.
    //

    private void RunOnMainThread(Action action)
    {
        // MAUI runs the action at once when the caller is already on the main thread, and queues
        // it otherwise.
        MainThread.BeginInvokeOnMainThread(action);
    }

    private void RebindViewModel()
    {
        // Detaching first means repeated rebinds never add a second handler to the same view
        // model.
        DetachViewModel();
        if (BindingContext is not DashboardItemViewModel vm) return;

        _attachedViewModel = vm;
        vm.PropertyChanged += VmOnPropertyChanged;
        RefreshCollectionSubscription();
    }

    private void RefreshCollectionSubscription()
    {
        if (_attachedViewModel is null) return;

        // The old collection's handler is removed before the new collection is read, so a replaced
        // collection stops reporting changes.
        if (_attachedCollection != null)
        {
            _attachedCollection.CollectionChanged -= LiveDataModelsOnCollectionChanged;
            _attachedCollection = null;
        }

        // A collection that does not raise change notifications is still read when painting, but
        // it never triggers a redraw.
        _attachedCollection = _attachedViewModel.LiveDataModelsV2 as INotifyCollectionChanged;
        if (_attachedCollection != null)
            _attachedCollection.CollectionChanged += LiveDataModelsOnCollectionChanged;

        SyncModelSubscriptions();
        InvalidateGridCache();
    }

    private void SyncModelSubscriptions()
    {
        if (_attachedViewModel is null) return;

        var live = _attachedViewModel.LiveDataModelsV2;
        if (live is null) return;

        // A snapshot of the models now in the list, with null entries left out. It is used to find
        // stale subscriptions.
        var liveSet = new HashSet<LiveDataChartModelV2>(live.Where(m => m != null));

        foreach (var model in live)
        {
            if (model is null) continue;
            // Add returns false for a model that is already subscribed. For example, with [A, A,
            // B] where A already has the handler, only B gets one.
            if (_subscribedModels.Add(model))
                model.PropertyChanged += ModelOnPropertyChanged;
        }

        // ToList copies the stale models first, because removing from a HashSet while enumerating
        // it throws.
        var toRemove = _subscribedModels.Where(m => !liveSet.Contains(m)).ToList();
        foreach (var model in toRemove)
        {
            model.PropertyChanged -= ModelOnPropertyChanged;
            _subscribedModels.Remove(model);
        }
    }

    private void DetachViewModel()
    {
        if (_attachedViewModel != null)
            _attachedViewModel.PropertyChanged -= VmOnPropertyChanged;

        if (_attachedCollection != null)
        {
            _attachedCollection.CollectionChanged -= LiveDataModelsOnCollectionChanged;
            _attachedCollection = null;
        }

        foreach (var model in _subscribedModels)
            model.PropertyChanged -= ModelOnPropertyChanged;
        _subscribedModels.Clear();

        _attachedViewModel = null;

        // Detaching also drops the cached grid, so the next view model starts with no stale
        // picture.
        _gridPicture?.Dispose();
        _gridPicture = null;
    }

    private void VmOnPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        // The name is read before the thread hop so the closure does not depend on the event args
        // object.
        var propertyName = e.PropertyName;

        RunOnMainThread(() =>
        {
            // Drops events from a view model that was replaced after the event was queued.
            if (_isDisposed || !ReferenceEquals(sender, _attachedViewModel)) return;

            switch (propertyName)
            {
                // A null or empty name means every property changed, so the collection
                // subscription is rebuilt as well.
                case null:
                case "":
                case nameof(DashboardItemViewModel.LiveDataModelsV2):
                    RefreshCollectionSubscription();
                    RequestRedraw(invalidateGrid: true);
                    break;

                case nameof(DashboardItemViewModel.LiveData):
                    RequestRedraw(invalidateGrid: false);
                    break;

                case nameof(DashboardItemViewModel.Height):
                    RequestRedraw(invalidateGrid: true);
                    break;
            }
        });
    }

    private void ModelOnPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        // Filter on the raising thread, so only value (text) changes reach the main thread.
        if (e.PropertyName is not (nameof(LiveDataChartModelV2.TextValue) or nameof(LiveDataChartModelV2.TextValueWithUnits))) return;

        RunOnMainThread(() =>
        {
            if (_isDisposed) return;
            // A model taken out of the set after the event was raised is ignored.
            if (sender is not LiveDataChartModelV2 model || !_subscribedModels.Contains(model)) return;
            InvalidateSurface();
        });
    }

    private void LiveDataModelsOnCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        RunOnMainThread(() =>
        {
            // Drops changes from a collection that was replaced while the callback was queued.
            if (_isDisposed || !ReferenceEquals(sender, _attachedCollection)) return;
            SyncModelSubscriptions();
            RequestRedraw(invalidateGrid: true);
        });
    }

    /// <summary>
    /// The grid cache is cleared and the surface invalidated in the same main-thread callback, so
    /// the cache is already gone when the repaint happens.
    /// </summary>
    private void RequestRedraw(bool invalidateGrid)
    {
        RunOnMainThread(() =>
        {
            if (_isDisposed) return;

            if (invalidateGrid)
                InvalidateGridCache();

            InvalidateSurface();
        });
    }

    public void Dispose()
    {
        // A second Dispose returns at once, so the paints are never disposed twice.
        if (_isDisposed) return;
        _isDisposed = true;

        DetachViewModel();

        PaintSurface -= OnPaintSurface;

        _axisPaint.Dispose();
        _gridPaint.Dispose();
        _labelPaint.Dispose();
        _barPaint.Dispose();
        _labelFont.Dispose();
    }

    private void InvalidateGridCache()
    {
        _gridPicture?.Dispose();
        _gridPicture = null;
    }

    private void OnPaintSurface(object? sender, SkiaSharp.Views.Maui.SKPaintSurfaceEventArgs e)
    {
        // Paints nothing until the chart is bound to a dashboard item.
        if (_isDisposed || BindingContext is not DashboardItemViewModel vm) return;

        var canvas = e.Surface.Canvas;
        canvas.Clear(SKColors.Transparent);

        // Left and top are padding widths, while right and bottom are pixel positions. For
        // example, a width of 300 with right padding 10 gives a right edge of 290.
        float leftMargin = (float)vm.AllPaddingLeft;
        float rightMargin = e.Info.Width - (float)vm.AllPaddingRight;
        float topMargin = (float)vm.AllPaddingTop;
        float bottomMargin = e.Info.Height - (float)vm.AllPaddingBottom;

        // Range is driven by the first model's upper/lower bounds rather than
        // pure data autoscale, so a sensor with a known max (e.g. 0-6000 RPM) shows
        // the full range even when the current value is small.
        GetMinMax(vm, out double minValue, out double maxValue);

        _cachedMin = minValue;
        _cachedMax = maxValue;
        _cachedWidth = e.Info.Width;
        _cachedHeight = e.Info.Height;
        _cachedInterval = NiceInterval(maxValue - minValue);

        DrawAxesAndGrid(canvas, vm, leftMargin, topMargin, rightMargin, bottomMargin, minValue, maxValue, _cachedInterval);

        DrawBars(canvas, vm, leftMargin, topMargin, rightMargin, bottomMargin, minValue, maxValue);

        int count = vm.LiveDataModelsV2?.Count ?? 0;
        // The space between the margins is split evenly across the models. For example, left 10
        // and right 290 with 4 models gives slots 70 pixels wide.
        float slotWidth = count > 0 ? (rightMargin - leftMargin) / count : 0;
        DrawXLabels(canvas, leftMargin, bottomMargin, slotWidth, count);
    }

    private void DrawAxesAndGrid(SKCanvas canvas, DashboardItemViewModel vm, float left, float top, float right, float bottom, double min, double max, double interval)
    {
        // The clone takes the color so the shared paint stays unchanged. The using statement
        // disposes the clone once drawing ends.
        using var coloredAxisPaint = _axisPaint.Clone();
        coloredAxisPaint.Color = GaugeDrawingUtils.SKColorForAxis(vm);
        canvas.DrawLine(left, bottom, right, bottom, coloredAxisPaint);

        using var coloredGridPaint = _gridPaint.Clone();
        coloredGridPaint.Color = GaugeDrawingUtils.SKColorForGrid(vm);

        DrawYAxis(canvas, left, top, right, bottom, min, max, interval, coloredAxisPaint);
    }

    private void DrawXLabels(SKCanvas canvas, float left, float bottom, float slotWidth, int n)
    {
        if (BindingContext is not DashboardItemViewModel vm || vm.LiveDataModelsV2 is null) return;
        if (n <= 0) return;

        _labelFont.Size = (float)vm.AllAxisFontSize;

        // The count is checked again because the collection can change size between the paint and
        // this loop.
        for (int i = 0; i < n && i < vm.LiveDataModelsV2.Count; i++)
        {
            var item = vm.LiveDataModelsV2[i];
            if (item is null) continue;

            // A missing model or label draws an empty string.
            string labelRu = item.LiveDataModel?.LabelRu ?? string.Empty;

            _labelPaint.Color = GaugeDrawingUtils.SKColorForXAxisText(vm);

            // Labels are centered in their slot. For example, i = 1 with left 10 and slot width 70
            // gives x = 115. Each label sits 1.1 font heights below the axis.
            var xPx = left + ((i + 0.5f) * slotWidth);
            var yPx = bottom + _labelFont.Size * 1.1f;
            canvas.DrawText(labelRu, xPx, yPx, SKTextAlign.Center, _labelFont, _labelPaint);
        }
    }

    private static void GetMinMax(DashboardItemViewModel vm, out double min, out double max)
    {
        var list = vm.LiveDataModelsV2;
        if (list is null || list.Count == 0)
        {
            // With no models, the range falls back to the bounds of the single LiveData item, or 0
            // when that is missing.
            max = vm.LiveData?.UpperTextValue ?? 0;
            min = vm.LiveData?.LowerTextValue ?? 0;
            return;
        }

        var first = list.FirstOrDefault(x => x != null);

        double upper = first?.LiveDataModel?.UpperTextValue ?? 0;
        // A positive upper bound on the first non-null model sets the maximum, for example 6000.
        // Otherwise the largest RoundedValue is used, for example 40 from the values 12 and 40.
        max = upper > 0 ? upper : list.Where(x => x != null).Max(x => x.RoundedValue());

        double lower = first?.LiveDataModel?.LowerTextValue ?? 0;
        // The minimum follows the lower bound only when that bound is negative. For example, -40
        // stays -40, while 10 becomes 0 so the bars start at zero.
        min = lower < 0 ? lower : 0;
    }
}
