/*
 * Draws a horizontal or vertical linear gauge with SkiaSharp for a DashboardItemViewModel: a scale
 * bar, coloured ranges, ticks with labels, one indicator per live data model and recorded min/max
 * pointers. The view subscribes to the view model's PropertyChanged, to its LiveDataModels
 * collection and to each model's ValueChanged. A value change restarts a per-model PointerState
 * interpolation, which the frame ticker advances in StepAnimation, redrawing while values move.
 * Property changes only set the _layoutDirty and _paintsDirty flags. OnPaintSurface recomputes the
 * layout on every paint and rebuilds paints when those flags ask for it. The ticker is created
 * once a platform handler exists and dropped when the handler goes away or the view is disposed.
 */
using CarScannerMaui.Dashboard.ViewModels;
using CarScannerMaui.ViewModels;
using Microsoft.Maui.Graphics;
using SkiaSharp;
using SkiaSharp.Views.Maui;
using SkiaSharp.Views.Maui.Controls;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace CarScannerMaui.Controls;

public sealed partial class LinearGaugeView : SKCanvasView, IDisposable
{
    /// <summary>
    /// Read through on every draw, so a style change in the view model takes effect on the next
    /// paint; with no view model it falls back to Line.
    /// </summary>
    public LinearGaugeIndicatorStyle IndicatorStyle { [MethodImpl(MethodImplOptions.NoInlining)] get => ViewModel?.LinearGaugeIndicatorStyle ?? LinearGaugeIndicatorStyle.Line; }

    /// <summary>
    /// Fixed at 1 by the constructor and passed to GetGaugeLayout with the canvas info and view
    /// size.
    /// </summary>
    private readonly float _density;

    /// <summary>
    /// Paints and the font below are created once in the constructor, recoloured and resized by
    /// UpdatePaints, and released in Dispose.
    /// </summary>
    private readonly SKPaint _scalePaint;
    private readonly SKPaint _tickPaint;
    private readonly SKPaint _labelPaint;
    private readonly SKFont _labelFont;

    private readonly SKPaint _indicatorPaint;

    /// <summary>
    /// Its colour is swapped per pointer in DrawLinearMinMaxPointerValue and restored afterwards,
    /// so it keeps the indicator colour from UpdatePaints between draws.
    /// </summary>
    private readonly SKPaint _minMaxPointerPaint;
    /// <summary>
    /// Reused for every min/max pointer: each draw resets it before adding the triangle.
    /// </summary>
    private readonly SKPath _minMaxPointerPath;

    /// <summary>
    /// Its colour is overwritten by each range as it is drawn, so it ends up holding the colour of
    /// the last enabled range.
    /// </summary>
    private readonly SKPaint _rangePaint;

    /// <summary>
    /// Modulate blend filter tinting the scale paint with the scale background colour; built the
    /// first time a scale shader is resolved and rebuilt when that colour changes.
    /// </summary>
    private SKColorFilter? _scaleColorFilter;
    /// <summary>
    /// Shader type last applied to the scale paint; reset to null whenever no colour filter exists.
    /// </summary>
    private ShadersCollection? _appliedRimShaderType;
    /// <summary>
    /// Colour the current _scaleColorFilter was built with, compared against the new scale colour
    /// to decide on a rebuild.
    /// </summary>
    private SKColor _appliedRimShaderColor = SKColors.Transparent;

    private bool _isDisposed;

    /// <summary>
    /// Size from the last OnSizeAllocated that counted as a change; smaller differences do not
    /// dirty the layout.
    /// </summary>
    private double _lastAllocatedWidth;
    private double _lastAllocatedHeight;

    /// <summary>
    /// Colours last resolved by UpdatePaints from the view model.
    /// </summary>
    private SKColor _scaleColorCache = SKColors.Transparent;
    private SKColor _tickColorCache = SKColors.Transparent;
    private SKColor _labelColorCache = SKColors.Transparent;
    /// <summary>
    /// Both flags start true so the first paint with data builds layout and paints.
    /// </summary>
    private bool _paintsDirty = true;
    private bool _layoutDirty = true;

    /// <summary>
    /// View model currently subscribed to, so Dispose can detach its PropertyChanged handler.
    /// </summary>
    private DashboardItemViewModel? _lastViewModel;
    private INotifyCollectionChanged? _subscribedCollection;

    /// <summary>
    /// Animation state per live data model, keyed by model instance; entries are added on attach or
    /// on the first value change for a model.
    /// </summary>
    private readonly Dictionary<LiveDataChartModelV2, PointerState> _pointerStates = new();

    /// <summary>
    /// Current is the displayed value; it moves linearly from Start to Target over Duration
    /// milliseconds measured from StartTime.
    /// </summary>
    private sealed class PointerState
    {
        public double Current;
        public double Target;
        public double Start;
        public double Duration;
        public DateTime StartTime;
    }

    /// <summary>
    /// Pixel geometry of the scale produced by GetGaugeLayout. When IsHorizontal is false, values
    /// grow upward from ScaleEndY.
    /// </summary>
    private struct GaugeLayout
    {
        public float ScaleStartX;
        public float ScaleStartY;
        public float ScaleEndX;
        public float ScaleEndY;
        public float ScaleLength;
        public float ScaleThickness;
        public float TickLength;
        public float TickThickness;
        public float LabelFontSize;
        public float LabelMargin;
        public float IndicatorMargin;
        public float LineIndicatorThicknessPx;
        public bool IsHorizontal;
        public float Margin;
    }

    /// <summary>
    /// Created in OnHandlerChanged, enabled by value changes and disabled while the linear gauge is
    /// not rendered.
    /// </summary>
    private IFrameTicker? _ticker;
    private bool _ownsTicker;

    /// <summary>
    /// Same property names that OnViewModelPropertyChanged answers by marking the layout dirty.
    /// </summary>
    private static readonly HashSet<string> _affectsLayout = new(new[] {
        nameof(DashboardItemViewModel.LinearGaugeLength),
        nameof(DashboardItemViewModel.LinearGaugeThickness),
        nameof(DashboardItemViewModel.LinearGaugePosX),
        nameof(DashboardItemViewModel.LinearGaugePosY),
        nameof(DashboardItemViewModel.ScaleRadiusFactor)
    });

    /// <summary>
    /// Same property names that OnViewModelPropertyChanged answers by marking the paints dirty.
    /// </summary>
    private static readonly HashSet<string> _affectsPaints = new(new[] {
        nameof(DashboardItemViewModel.LinearGaugeAppearance),
        nameof(DashboardItemViewModel.Color),
        nameof(DashboardItemViewModel.GaugeTickColor),
        nameof(DashboardItemViewModel.GaugeLabelColor),
        nameof(DashboardItemViewModel.GaugeScaleBackground)
    });

    /// <summary>
    /// Null until the first paint that draws the gauge.
    /// </summary>
    private GaugeLayout? _lastLayout;

    /// <summary>
    /// Bindable property; reads and writes go through ViewModelProperty.
    /// </summary>
    public DashboardItemViewModel? ViewModel
    {
        get => (DashboardItemViewModel?)GetValue(ViewModelProperty);
        [MethodImpl(MethodImplOptions.NoInlining)]
        set => SetValue(ViewModelProperty, value);
    }

    /// <summary>
    /// Stroke widths and font size set here are starting values: UpdatePaints replaces the range
    /// stroke and label size from the layout.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public LinearGaugeView()
    {
        _density = 1f;
        _scalePaint = new SKPaint { IsAntialias = true, Style = SKPaintStyle.Fill };
        _tickPaint = new SKPaint { IsAntialias = true, Style = SKPaintStyle.Stroke, StrokeWidth = 2 };
        _labelPaint = new SKPaint { IsAntialias = true };
        _labelFont = new SKFont { Size = 14 };
        _indicatorPaint = new SKPaint { IsAntialias = true, Style = SKPaintStyle.Fill, StrokeWidth = 3 };
        _minMaxPointerPaint = new SKPaint { IsAntialias = true, Style = SKPaintStyle.Fill };
        _minMaxPointerPath = new SKPath();
        _rangePaint = new SKPaint { IsAntialias = true, Style = SKPaintStyle.Stroke };
    }

    /// <summary>
    /// Static property-change callback: it detaches the previous view model, its collection and
    /// each model's ValueChanged handler, marks everything dirty, then subscribes the new view
    /// model and requests a redraw.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void OnViewModelChanged(BindableObject bindable, object oldVal, object newVal)
    {
        var chart = (LinearGaugeView)bindable;

        // Unsubscribe from the previous VM, if any.
        {
            var oldVm = oldVal as DashboardItemViewModel;
            if (oldVm != null)
            {
                oldVm.PropertyChanged -= chart.OnViewModelPropertyChanged;
                if (oldVm.LiveDataModels != null)
                {
                    oldVm.LiveDataModels.CollectionChanged -= chart.OnLiveDataModelsCollectionChanged;
                    foreach (var item in oldVm.LiveDataModels)
                        chart.DetachLiveDataModel(item);
                }
            }
            // Cleared before subscribing, so a null new value leaves nothing for Dispose to
            // unsubscribe.
            chart._lastViewModel = null;
            chart._paintsDirty = true;
            chart._layoutDirty = true;
        }

        // A value of any other type is treated as no view model.
        var newVm = newVal as DashboardItemViewModel;

        // Subscribe to the new VM, if any.
        {
            var vm = newVm;
            if (vm != null)
                chart.SubscribeViewModel(vm);
        }

        chart.InvalidateSurface();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SubscribeViewModel(DashboardItemViewModel vm)
    {
        // vm.LiveDataModels is dereferenced without a null check here, so it must be set before a
        // view model is bound.
        _lastViewModel = vm;

        vm.PropertyChanged += OnViewModelPropertyChanged;
        vm.LiveDataModels.CollectionChanged += OnLiveDataModelsCollectionChanged;

        // Existing models are attached immediately; later ones arrive through
        // OnLiveDataModelsCollectionChanged.
        foreach (var item in vm.LiveDataModels)
            AttachLiveDataModel(item);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void AttachLiveDataModel(LiveDataChartModelV2? model)
    {
        // Null entries in the collection are skipped.
        if (model == null)
            return;

        // An existing state is kept, so re-attaching a model does not restart its animation. A new
        // state starts at the model's value with Duration 0, which StepAnimation treats as already
        // finished.
        if (!_pointerStates.TryGetValue(model, out _))
            _pointerStates[model] = new PointerState
            {
                Current = model.NumericValueAsDouble,
                Target = model.NumericValueAsDouble,
                Start = model.NumericValueAsDouble,
                Duration = 0,
                StartTime = DateTime.UtcNow
            };

        model.ValueChanged += OnModelValueChanged;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DetachLiveDataModel(LiveDataChartModelV2? model)
    {
        if (model == null)
            return;

        // Only the event handler is removed; the pointer state stays, so a model attached again
        // resumes from its last Current.
        model.ValueChanged -= OnModelValueChanged;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnLiveDataModelsCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        // Redraw first, because the set of drawn indicators changes whatever the action is.
        InvalidateSurface();

        // Remove and Replace detach the old items, Replace also attaches the new ones, and every
        // other action attaches NewItems. For Reset the standard event args carry no items, so
        // nothing is attached or detached.
        switch (e.Action)
        {
            case NotifyCollectionChangedAction.Remove:
            case NotifyCollectionChangedAction.Replace:
                // The foreach casts each item to LiveDataChartModelV2, so an item of another type
                // throws InvalidCastException.
                foreach (LiveDataChartModelV2 model in e.OldItems ?? Array.Empty<LiveDataChartModelV2>())
                    DetachLiveDataModel(model);
                if (e.Action == NotifyCollectionChangedAction.Replace)
                    foreach (LiveDataChartModelV2 model in e.NewItems ?? Array.Empty<LiveDataChartModelV2>())
                        AttachLiveDataModel(model);
                break;

            default:
                foreach (LiveDataChartModelV2 model in e.NewItems ?? Array.Empty<LiveDataChartModelV2>())
                    AttachLiveDataModel(model);
                break;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnViewModelPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        // Only the listed properties are handled; any other property name, including
        // IsRenderLinearGauge, causes no redraw from this handler.
        switch (e.PropertyName)
        {
            case nameof(DashboardItemViewModel.LinearGaugeLength):
            case nameof(DashboardItemViewModel.LinearGaugeThickness):
            case nameof(DashboardItemViewModel.LinearGaugePosX):
            case nameof(DashboardItemViewModel.LinearGaugePosY):
            case nameof(DashboardItemViewModel.ScaleRadiusFactor):
                _layoutDirty = true;
                InvalidateSurface();
                break;

            case nameof(DashboardItemViewModel.LinearGaugeAppearance):
            case nameof(DashboardItemViewModel.Color):
            case nameof(DashboardItemViewModel.GaugeTickColor):
            case nameof(DashboardItemViewModel.GaugeLabelColor):
            case nameof(DashboardItemViewModel.GaugeScaleBackground):
                _paintsDirty = true;
                InvalidateSurface();
                break;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnModelValueChanged(object? sender, PropertyChangedEventArgs e)
    {
        // Events from senders of any other type are ignored.
        if (sender is not LiveDataChartModelV2 model)
            return;

        // A model that raises ValueChanged without having been attached gets a state starting at
        // its current value.
        if (!_pointerStates.TryGetValue(model, out var state))
        {
            state = new PointerState
            {
                Current = model.NumericValueAsDouble,
                Target = model.NumericValueAsDouble,
                Start = model.NumericValueAsDouble,
                Duration = 0,
                StartTime = DateTime.UtcNow
            };
            _pointerStates[model] = state;
        }

        // This method re-starts interpolation, based on the current interpolated (Current) value.
        // To avoid a jump, first capture the currently displayed value, then use that as Start.
        double current = state.Current;

        // Pick a new target from the model.
        double target = model.NumericValueAsDouble;

        // Optional acceleration to catch up but keep acceleration smooth and continuous.
        const double minDurationMs = 120;

        // distance moved so far in the *previous* animation
        double distMoved = Math.Abs(current - state.Start);

        // remaining distance to the new target
        double distRemaining = Math.Abs(target - current);

        // keep at least a short duration so tiny changes still look nice
        double baseDurationMs = Math.Max(minDurationMs, 300.0 * distRemaining);

        // Duration grows by 300 ms per value unit still to travel, so its scale depends on the
        // units of the model.
        double durationMs = baseDurationMs;

        // If we haven't really moved yet (big reset or direction change),
        // progress ~ 0 -> we stay at baseDurationMs.
        // If we've moved a lot already, progress ~ 1 -> shorten the duration.
        const double maxSpeedup = 3.0; // max 3x faster than base
        // Both distances are zero when the new target equals the displayed value and the previous
        // start; progress is then 0, which avoids dividing by zero.
        double progress = distMoved + distRemaining > 0
            ? distMoved / (distMoved + distRemaining)
            : 0.0;

        // factor runs from 1 at progress 0 down to 1/3 at progress 1. Example: Start 0, Current
        // 60, new target 100 gives distMoved 60, distRemaining 40, base max(120, 12000) = 12000
        // ms, progress 0.6, factor 1 - (2/3)(0.6) = 0.6, so 7200 ms.
        double factor = 1.0 - ((1.0 - (1.0 / maxSpeedup)) * progress);
        durationMs = baseDurationMs * factor;

        state.Start = current;          // start from the currently displayed value
        state.Target = target;          // move toward the new target
        state.Duration = durationMs;    // adaptive speed
        // StepAnimation measures elapsed time against this wall-clock moment.
        state.StartTime = DateTime.UtcNow;
        // The clock runs once a value moves the pointer; without one (no handler) the pointer goes straight there.
        if (_ticker != null)
            _ticker.SetEnabled(true);
        else
            state.Current = target;

        // Redraws even when the ticker is running, so a pointer snapped in the else branch shows
        // at once.
        InvalidateSurface();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnSizeAllocated(double width, double height)
    {
        base.OnSizeAllocated(width, height);

        // A change of less than half a unit in both width and height is ignored, so tiny size
        // jitter does not force a new layout.
        if (Math.Abs(_lastAllocatedWidth - width) >= 0.5 || Math.Abs(_lastAllocatedHeight - height) >= 0.5)
        {
            _lastAllocatedWidth = width;
            _lastAllocatedHeight = height;
            _layoutDirty = true;
        }
    }

    /// <summary>
    /// Forces both layout and paints to be rebuilt on the next paint.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void MarkAllDirty()
    {
        _paintsDirty = true;
        _layoutDirty = true;
    }

    /// <summary>
    /// Needs the layout because range stroke and label font size depend on it. The flag is cleared
    /// before work begins, so one rebuild serves until the next change marks paints dirty.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdatePaints(GaugeLayout l)
    {
        var vm = ViewModel;
        if (vm == null)
            return;

        if (_paintsDirty)
            _paintsDirty = false;
        else
            return;

        var newScale = vm.GaugeScaleBackground.ToSKColor();
        var newTick = vm.GaugeTickColor.ToSKColor();
        var newLabel = vm.GaugeLabelColor.ToSKColor();

        _scaleColorCache = newScale;
        _tickColorCache = newTick;
        _labelColorCache = newLabel;

        // Indicator, min/max pointer and range paints all start from the view model's main Color.
        var newIndicator = vm.Color.ToSKColor();

        _scalePaint.Color = newScale;
        // With no filter the scale paint is left untinted and no shader type is recorded.
        if (_scaleColorFilter == null)
        {
            _scalePaint.ColorFilter = null;
            _appliedRimShaderType = null;
        }

        _tickPaint.Color = newTick;
        _labelPaint.Color = newLabel;
        _indicatorPaint.Color = newIndicator;

        _minMaxPointerPaint.Color = newIndicator;

        _rangePaint.Color = newIndicator;

        // Range stroke is 10% thicker than the scale so the band covers its edges; thickness 20
        // gives 22.
        _rangePaint.StrokeWidth = l.ScaleThickness * 1.1f;

        // Labels use 70% of the layout's label size, e.g. 20 becomes 14.
        _labelFont.Size = l.LabelFontSize * 0.7f;

        if (vm.GaugeScaleBackgroundShader != ShadersCollection.None)
        {
            var info = this.CanvasSize;
            float w = info.Width;
            float h = info.Height;

            // The orientation is passed to GetShader as its inverse flag.
            bool inverse = l.IsHorizontal;

            // The returned shader is checked only for null here; the filter is created the first
            // time it is non-null.
            var shader = ColorsHelper.GetShader(vm.GaugeScaleBackgroundShader, _scalePaint, w, h, newScale, null, GaugeShape.Normal, inverse);

            if (shader != null && _scaleColorFilter == null)
            {
                _scaleColorFilter = SKColorFilter.CreateBlendMode(newScale, SKBlendMode.Modulate);
                _appliedRimShaderColor = newScale;
            }

            // A changed scale colour disposes the old filter before building one with the new
            // colour.
            if (_scaleColorFilter != null && newScale != _appliedRimShaderColor)
            {
                _scaleColorFilter.Dispose();
                _scaleColorFilter = SKColorFilter.CreateBlendMode(newScale, SKBlendMode.Modulate);
                _appliedRimShaderColor = newScale;
            }

            _scalePaint.ColorFilter = _scaleColorFilter;
            _appliedRimShaderType = vm.GaugeScaleBackgroundShader;
        }
    }

    /// <summary>
    /// The canvas is cleared on every paint, and the gauge is drawn only when IsRenderLinearGauge
    /// is set and there is at least one model. Later draws cover earlier ones: scale, ranges,
    /// ticks, indicators, then min/max pointers.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnPaintSurface(SKPaintSurfaceEventArgs e)
    {
        var vm = ViewModel;
        if (vm == null)
            return;

        var info = e.Info;
        var canvas = e.Surface.Canvas;

        canvas.Clear();

        if (vm.IsRenderLinearGauge &&
            (vm.LiveDataModels?.Any() ?? false))
        {
            var l = GetGaugeLayout(info, vm, Width, Height, _density);

            // Layout is recomputed on every paint. _lastLayout only records it when it is marked
            // dirty or the scale length changes, and the paints sized from it are then rebuilt.
            if (_layoutDirty || _lastLayout == null || _lastLayout.Value.ScaleLength != l.ScaleLength)
            {
                _lastLayout = l;
                _layoutDirty = false;
                // Paints depend on layout sizes, so a new layout always forces them to rebuild.
                _paintsDirty = true;
            }
          
            UpdatePaints(l);

            DrawScale(canvas, l);
            DrawLinearGaugeRanges(canvas, l, vm.LinearGaugeMininum, vm.LinearGaugeMaximum);
            DrawTicksAndLabels(canvas, l, vm.LinearGaugeMininum, vm.LinearGaugeMaximum);
            DrawLinearIndicators(canvas, l, vm.LinearGaugeMininum, vm.LinearGaugeMaximum);
            DrawLinearMinMaxPointers(canvas, l, vm.LinearGaugeMininum, vm.LinearGaugeMaximum);
        }
    }

    /// <summary>
    /// Maps the range s..e onto the scale, leaving zoneMargin at each end. Example: min 0, max 100,
    /// ScaleLength 200, thickness 20 gives zoneMargin 2 and a usable 196; s = 20, e = 50 spans 58.8
    /// px starting 41.2 px past ScaleStartX. Disabled ranges draw nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void DrawLinearGaugeRange(SKCanvas c, bool vis, double s, double e, Color col, in GaugeLayout l, float total, float half)
    {
      
           
        // The margin is truncated to a whole number before halving: thickness 50 gives 6, so 3;
        // anything below about 33 gives the floor 4, so 2.
        float zoneMargin = (int)Math.Max(4, l.ScaleThickness * 0.12f) / 2f;
        if (vis)
        {
            var zoneLengthA = (e - s) / total * (l.ScaleLength - 2 * zoneMargin);
            // Ranges whose end is not above their start draw nothing.
            if (zoneLengthA > 0)
            {
                _rangePaint.Color = col.ToSKColor();
                if (l.IsHorizontal)
                {
                    // The offset uses the view model's minimum rather than the min passed to the
                    // caller; the callers shown pass that same value.
                    var x0 = l.ScaleStartX + (float)((s - ViewModel!.LinearGaugeMininum) / total * (l.ScaleLength - 2 * zoneMargin) + zoneMargin);
                    var x1 = (float)(x0 + zoneLengthA);
                    // Horizontal ranges run along the midline between the scale's start and end Y.
                    float y = (l.ScaleStartY + l.ScaleEndY) * 0.5f;

                    c.DrawLine(x0, y, x1, y, _rangePaint);
                }
                else
                {
                    // Vertical ranges are measured upward from ScaleEndY, so y1 lies above y0.
                    var y0 = l.ScaleEndY - (float)((s - ViewModel!.LinearGaugeMininum) / total * (l.ScaleLength - 2 * zoneMargin) + zoneMargin);
                    var y1 = (float)(y0 - zoneLengthA);
                    float x = (l.ScaleStartX + l.ScaleEndX) * 0.5f;

                    c.DrawLine(x, y0, x, y1, _rangePaint);
                }
            }
        }

    }

    /// <summary>
    /// Draws a filled bar starting half a thickness before ScaleStartX and ScaleStartY, ScaleLength
    /// + ScaleThickness wide and ScaleThickness tall.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DrawScale(SKCanvas c, GaugeLayout l)
    {
        c.DrawRect(l.ScaleStartX - l.ScaleThickness * 0.5f, l.ScaleStartY - l.ScaleThickness * 0.5f,
                   l.ScaleLength + l.ScaleThickness, l.ScaleThickness, _scalePaint);
    }

    /// <summary>
    /// The step count is the range divided by the mark interval, truncated; the interval is floored
    /// at 1e-6 to avoid dividing by zero.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DrawTicksAndLabels(SKCanvas c, GaugeLayout l, double min, double max)
    {
        var vm = ViewModel;
        if (vm == null)
            return;

        int totalRanges = (int)((max - min) / Math.Max(vm.LinearGaugeSmallMarkEvery, 0.000001));

        // Ticks sit at equal fractions of the range, so an interval that does not divide it evenly
        // is stretched: 0..100 every 15 gives 6 steps of about 16.67.
        for (int i = 0; i <= totalRanges; i++)
        {
            float val = (float)(min + (max - min) * i / totalRanges);
            DrawTickAndLabel(c, l, val, min, max);
        }
    }

    /// <summary>
    /// Draws one tick on each side of the scale, both pushed out by IndicatorMargin, plus a label
    /// beside the first tick.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DrawTickAndLabel(SKCanvas c, GaugeLayout l, double value, double min, double max)
    {
        var vm = ViewModel;
        if (vm == null)
            return;

        // The range is floored at 1e-6 so a zero-width range still yields a finite t.
        double range = Math.Max(max - min, 0.000001);
        float t = (float)((value - min) / range);

        if (l.IsHorizontal)
        {
            float x = l.ScaleStartX + t * l.ScaleLength;

            c.DrawLine(
                x,
                l.ScaleStartY - l.TickLength - l.IndicatorMargin,
                x,
                l.ScaleStartY - l.IndicatorMargin,
                _tickPaint
            );

            c.DrawLine(
                x,
                l.ScaleStartY + l.ScaleThickness + l.IndicatorMargin,
                x,
                l.ScaleStartY + l.ScaleThickness + l.TickLength + l.IndicatorMargin,
                _tickPaint
            );

            float labelY =
                l.ScaleStartY - l.TickLength - l.LabelMargin - l.IndicatorMargin;

            // The label is drawn only when its baseline leaves at least one font size of room
            // above it.
            if (labelY > l.LabelFontSize)
            {
                // The "0" format rounds to a whole number, e.g. 16.67 becomes "17".
                string labelText = value.ToString("0");

                c.DrawText(labelText, x, labelY, SKTextAlign.Center, _labelFont, _labelPaint);
            }
        }
        else
        {
            // Vertical positions count up from ScaleEndY.
            float y = l.ScaleEndY - t * l.ScaleLength;

            c.DrawLine(
                l.ScaleStartX - l.TickLength - l.IndicatorMargin,
                y,
                l.ScaleStartX - l.IndicatorMargin,
                y,
                _tickPaint
            );

            c.DrawLine(
                l.ScaleStartX + l.ScaleThickness + l.IndicatorMargin,
                y,
                l.ScaleStartX + l.ScaleThickness + l.TickLength + l.IndicatorMargin,
                y,
                _tickPaint
            );


            string labelText = value.ToString("0");

            // Measure with the same font, to right-align precisely
            float labelW = _labelFont.MeasureText(labelText);

            // The label's right edge sits LabelMargin to the left of the outer end of the left
            // tick.
            float labelX =
                l.ScaleStartX - l.TickLength - l.LabelMargin - labelW - l.IndicatorMargin;

            _labelFont.GetFontMetrics(out SKFontMetrics metrics);

            // Font height from ascent and descent, at least 1 px.
            float labelCapHeightPx = Math.Max(1f, -metrics.Ascent + metrics.Descent);


            GeometryUtils.GetCenteredYFromBottom(out float centeredLabelTextX, out float centeredLabelTextY, labelText, _labelFont, labelX, y, labelCapHeightPx * 0.45f, 0.6f, 0.6f);

            // The label is drawn only when its left edge leaves at least one font size of room.
            if (labelX > l.LabelFontSize)
                c.DrawText(labelText, centeredLabelTextX, centeredLabelTextY, SKTextAlign.Right, _labelFont, _labelPaint);
        }
    }

    /// <summary>
    /// The value span is floored at 1, so a range narrower than one unit is mapped as if it were
    /// one unit wide. The three ranges use the GaugeRangeMin, GaugeRangeMax and GaugeRangeInBetween
    /// colours, each drawn over the previous ones.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DrawLinearGaugeRanges(SKCanvas c, GaugeLayout l, double min, double max)
    {
        var vm = ViewModel;
        if (vm == null)
            return;

        float total = (float)Math.Max(1.0, max - min);
        float half = l.ScaleThickness * 0.6f * 0.5f * 0.1f;

        DrawLinearGaugeRange(c, vm.EnableGaugeRange1, vm.GaugeRange100Min, vm.GaugeRange100Max, vm.GaugeRangeMin.Color, l, total, half);
        DrawLinearGaugeRange(c, vm.EnableGaugeRange2, vm.GaugeRange200Min, vm.GaugeRange200Max, vm.GaugeRangeMax.Color, l, total, half);
        DrawLinearGaugeRange(c, vm.EnableGaugeRange3, vm.GaugeRange300Min, vm.GaugeRange300Max, vm.GaugeRangeInBetween.Color, l, total, half);
    }

    /// <summary>
    /// Same mapping as DrawLinearGaugeRange, written as a local function RangeZone that captures l,
    /// total and zoneMargin.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DrawLinearGaugeRanges_old(SKCanvas c, GaugeLayout l, double min, double max)
    {
        var vm = ViewModel;
        if (vm == null)
            return;

        float total = (float)Math.Max(1.0, max - min);
        float zoneMargin = (int)Math.Max(4, l.ScaleThickness * 0.12f) / 2f;
        float half = l.ScaleThickness * 0.6f * 0.5f * 0.1f;
        void RangeZone(bool vis, double s, double e, Color col)
        {
            if (!vis) return;
            var zoneLengthA = (e - s) / total * (l.ScaleLength - 2 * zoneMargin);
            if (zoneLengthA <= 0) return;

            _rangePaint.Color = col.ToSKColor();

            if (l.IsHorizontal)
            {
                var x0 = l.ScaleStartX + (float)((s - ViewModel!.LinearGaugeMininum) / total * (l.ScaleLength - 2 * zoneMargin) + zoneMargin);
                var x1 = (float)(x0 + zoneLengthA);
                float y = (l.ScaleStartY + l.ScaleEndY) * 0.5f;
                c.DrawLine(x0, y, x1, y, _rangePaint);
            }
            else
            {
                var y0 = l.ScaleEndY - (float)((s - ViewModel!.LinearGaugeMininum) / total * (l.ScaleLength - 2 * zoneMargin) + zoneMargin);
                var y1 = (float)(y0 - zoneLengthA);
                float x = (l.ScaleStartX + l.ScaleEndX) * 0.5f;
                c.DrawLine(x, y0, x, y1, _rangePaint);
            }
        }

        RangeZone(vm.EnableGaugeRange1, vm.GaugeRange100Min, vm.GaugeRange100Max, vm.GaugeRangeMin.Color);
        RangeZone(vm.EnableGaugeRange2, vm.GaugeRange200Min, vm.GaugeRange200Max, vm.GaugeRangeMax.Color);
        RangeZone(vm.EnableGaugeRange3, vm.GaugeRange300Min, vm.GaugeRange300Max, vm.GaugeRangeInBetween.Color);
    }

    /// <summary>
    /// The ticker exists only while a handler does; ??= keeps an existing one, so repeated handler
    /// changes do not create extras.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnHandlerChanged()
    {
        base.OnHandlerChanged();

        if (Handler == null)
        {
            DisposeTicker();
            return;
        }

        _ticker ??= this.CreateFrameTicker(OnFrameTick);
    }

    /// <summary>
    /// Disabling before dropping the reference stops further ticks; afterwards OnModelValueChanged
    /// moves pointers straight to their targets.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DisposeTicker()
    {
        if (_ticker != null)
        {
            _ticker.SetEnabled(false);
            _ticker = null;
        }
    }

    /// <summary>
    /// Called by the ticker with the frame interval dt, which StepAnimation receives; interpolation
    /// itself uses wall-clock time.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnFrameTick(double dt)
    {
        var vm = ViewModel;
        if (vm == null)
            return;

        // When the linear gauge is not rendered, the ticker is stopped. It is kept, so the next
        // value change starts it again.
        if (!vm.IsRenderLinearGauge)
        {
            _ticker?.SetEnabled(false);
            return;
        }

        StepAnimation(dt);
    }

    /// <summary>
    /// Linear interpolation on wall-clock time: example Start 0, Target 100, Duration 1000 ms and
    /// 250 ms elapsed give Current 25. A redraw is requested only if some pointer moved or snapped.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void StepAnimation(double dt)
    {
        var vm = ViewModel;
        if (vm == null)
            return;

        bool redraw = false;

        foreach (LiveDataChartModelV2 model in vm.LiveDataModels)
        {
            if (!_pointerStates.TryGetValue(model, out PointerState? state))
                continue;

            double totalDuration = state.Duration;
            double elapsedMs = (DateTime.UtcNow - state.StartTime).TotalMilliseconds;

            // A zero Duration, as in a freshly created state, or an elapsed duration snaps the
            // pointer to its target.
            if (totalDuration <= 0 || elapsedMs >= totalDuration)
            {
                if (state.Current != state.Target)
                {
                    state.Current = state.Target;
                    redraw = true;
                }
                continue;
            }

            redraw = true;

            // frac stays below 1 here, since finished animations were handled above.
            double frac = elapsedMs / totalDuration;
            
            state.Current = state.Start + (state.Target - state.Start) * frac;
        }

        if (redraw)
            InvalidateSurface();
    }

    /// <summary>
    /// Drops the ticker before the handler is replaced by none, matching the null check in
    /// OnHandlerChanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnHandlerChanging(HandlerChangingEventArgs args)
    {
        base.OnHandlerChanging(args);

        if (args.NewHandler == null)
            DisposeTicker();
    }

    /// <summary>
    /// Each model whose raw value passes IsValidPidValue and is finite gets an indicator at its
    /// animated Current, all with the same paint and IndicatorStyle. t is not clamped, so an
    /// out-of-range value places the indicator past the scale ends. A style with no case for the
    /// current orientation draws nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DrawLinearIndicators(SKCanvas c, GaugeLayout l, double min, double max)
    {
        var vm = ViewModel;
        if (vm == null)
            return;

        double range = Math.Max(max - min, 0.000001);

        foreach (LiveDataChartModelV2 model in vm.LiveDataModels)
        {
            // Invalid values become NaN so the finiteness check below skips them.
            double value = IsValidPidValue(model.NumericValueAsDouble) ? model.NumericValueAsDouble : double.NaN;
            if (!double.IsFinite(value))
                continue;

            // Models without pointer state are not drawn.
            if (!_pointerStates.TryGetValue(model, out PointerState? state))
                continue;

            float t = (float)((state.Current - min) / range);

            if (l.IsHorizontal)
            {
                float ys = l.ScaleStartY;

                switch (IndicatorStyle)
                {
                    case LinearGaugeIndicatorStyle.Line:
                        // The line spans from the tick region above the scale across to below it.
                        var x = l.ScaleStartX + t * l.ScaleLength;
                        c.DrawLine(
                            x,
                            ys + (l.ScaleThickness - l.LineIndicatorThicknessPx) * 0.25f - l.TickLength - l.IndicatorMargin,
                            x,
                            ys + l.TickLength + l.ScaleThickness - l.LineIndicatorThicknessPx * 1 - l.IndicatorMargin,
                            _indicatorPaint
                        );
                        break;

                    case LinearGaugeIndicatorStyle.TriangleUp:
                        {
                            // topPos lies above ys, so h is negative and base_ too. Example:
                            // TickLength 10, IndicatorMargin 2 gives h = -14: the base, 74.7 px
                            // wide, lands on ys and the tip 7 px below ys.
                            float gap = l.IndicatorMargin * 2;
                            float topPos = ys - l.TickLength - gap;

                            float h = topPos - ys;
                            float base_ = h * (16f / 3f);

                            var p = new SKPoint(
                                l.ScaleStartX + t * l.ScaleLength,
                                topPos - (h * 0.5f)
                            );

                            var path = new SKPath();
                            path.MoveTo(p.X, p.Y - h);
                            path.LineTo(p.X - base_ * 0.5f, p.Y - h * 0.5f);
                            path.LineTo(p.X + base_ * 0.5f, p.Y - h * 0.5f);
                            path.Close();
                            c.DrawPath(path, _indicatorPaint);
                            break;
                        }

                    case LinearGaugeIndicatorStyle.TriangleDown:
                        {
                            float gap = l.IndicatorMargin * 2;
                            // Here h is positive: TickLength 10, IndicatorMargin 2 gives h = 14,
                            // so the base, 74.7 px wide, sits at bottomPos and the tip 7 px
                            // further down.
                            float bottomPos = ys + l.ScaleThickness + l.TickLength + gap;

                            float h = bottomPos - (ys + l.ScaleThickness);
                            float base_ = h * (16f / 3f);

                            var p = new SKPoint(
                                l.ScaleStartX + t * l.ScaleLength,
                                bottomPos - (h * 0.5f)
                            );

                            var path = new SKPath();
                            path.MoveTo(p.X, p.Y + h);
                            path.LineTo(p.X - base_ * 0.5f, p.Y + h * 0.5f);
                            path.LineTo(p.X + base_ * 0.5f, p.Y + h * 0.5f);
                            path.Close();
                            c.DrawPath(path, _indicatorPaint);
                            break;
                        }

                    case LinearGaugeIndicatorStyle.ArrowDown:
                        {
                            float x0 = l.ScaleStartX + t * l.ScaleLength;
                            // The arrow's tip touches the outer end of the upper ticks and its
                            // base lies w above; thickness 20 gives w = 31.
                            float w = l.ScaleThickness * 1.55f;
                            var path = new SKPath();
                            path.MoveTo(x0, l.ScaleStartY - l.TickLength - l.IndicatorMargin);
                            path.LineTo(x0 - w * 0.5f, l.ScaleStartY - l.TickLength - w - l.IndicatorMargin);
                            path.LineTo(x0 + w * 0.5f, l.ScaleStartY - l.TickLength - w - l.IndicatorMargin);
                            path.Close();
                            c.DrawPath(path, _indicatorPaint);
                            break;
                        }

                    case LinearGaugeIndicatorStyle.ArrowUp:
                        {
                            float x0 = l.ScaleStartX + t * l.ScaleLength;
                            float w = l.ScaleThickness * 1.55f;
                            var path = new SKPath();
                            // Mirror of ArrowDown below the scale: tip at the outer end of the
                            // lower ticks, base w further down.
                            path.MoveTo(x0, l.ScaleStartY + l.ScaleThickness + l.TickLength + l.IndicatorMargin);
                            path.LineTo(x0 - w * 0.5f, l.ScaleStartY + l.ScaleThickness + l.TickLength + w + l.IndicatorMargin);
                            path.LineTo(x0 + w * 0.5f, l.ScaleStartY + l.ScaleThickness + l.TickLength + w + l.IndicatorMargin);
                            path.Close();
                            c.DrawPath(path, _indicatorPaint);
                            break;
                        }
                }
            }
            else
            {
                // Vertical indicators place the value on Y, counting up from ScaleEndY.
                float y = l.ScaleEndY - t * l.ScaleLength;
                float xs = l.ScaleStartX;

                switch (IndicatorStyle)
                {
                    case LinearGaugeIndicatorStyle.Line:
                        c.DrawLine(
                            xs + (l.ScaleThickness - l.LineIndicatorThicknessPx) * 0.25f - l.TickLength - l.IndicatorMargin,
                            y,
                            xs + l.ScaleThickness - l.LineIndicatorThicknessPx * 1.0f + l.TickLength + l.IndicatorMargin,
                            y,
                            _indicatorPaint
                        );
                        break;
                    case LinearGaugeIndicatorStyle.TriangleLeft:
                        {
                            // As in TriangleUp, w is negative, so the base lands at xs and the tip
                            // half of |w| to the right of it.
                            float gap = l.IndicatorMargin * 2;

                            float leftPos = xs - l.TickLength - gap;

                            float w = leftPos - xs;
                            float base_ = w * (16f / 3f);

                            var p = new SKPoint(
                                leftPos - (w * 0.5f),
                                l.ScaleEndY - t * l.ScaleLength
                            );

                            var path = new SKPath();
                            path.MoveTo(p.X - w, p.Y);
                            path.LineTo(p.X - w * 0.5f, p.Y - base_ * 0.5f);
                            path.LineTo(p.X - w * 0.5f, p.Y + base_ * 0.5f);
                            path.Close();
                            c.DrawPath(path, _indicatorPaint);
                            break;
                        }

                    case LinearGaugeIndicatorStyle.TriangleRight:
                        {
                            float gap = l.IndicatorMargin * 2;

                            // As in TriangleDown, w is positive: the base sits at rightPos and the
                            // tip half of w further right.
                            float rightPos = xs + l.ScaleThickness + l.TickLength + gap;

                            float w = rightPos - (xs + l.ScaleThickness);
                            float base_ = w * (16f / 3f);

                            var p = new SKPoint(
                                rightPos - (w * 0.5f),
                                l.ScaleEndY - t * l.ScaleLength
                            );

                            var path = new SKPath();
                            path.MoveTo(p.X + w, p.Y);
                            path.LineTo(p.X + w * 0.5f, p.Y - base_ * 0.5f);
                            path.LineTo(p.X + w * 0.5f, p.Y + base_ * 0.5f);
                            path.Close();
                            c.DrawPath(path, _indicatorPaint);
                            break;
                        }

                    case LinearGaugeIndicatorStyle.ArrowLeft:
                        {
                            // Tip at the outer end of the left ticks; the base lies w plus an
                            // extra IndicatorMargin further left.
                            float w = l.ScaleThickness * 1.55f;
                            float y0 = l.ScaleEndY - t * l.ScaleLength;
                            float arrowX0 = xs - l.TickLength - l.IndicatorMargin;
                            var path = new SKPath();
                            path.MoveTo(arrowX0, y0);
                            path.LineTo(arrowX0 - w - l.IndicatorMargin, y0 - w * 0.5f);
                            path.LineTo(arrowX0 - w - l.IndicatorMargin, y0 + w * 0.5f);
                            path.Close();
                            c.DrawPath(path, _indicatorPaint);
                            break;
                        }

                    case LinearGaugeIndicatorStyle.ArrowRight:
                        {
                            // Mirror of ArrowLeft on the right-hand side.
                            float w = l.ScaleThickness * 1.55f;
                            float y0 = l.ScaleEndY - t * l.ScaleLength;
                            float arrowX0 = xs + l.ScaleThickness + l.TickLength + l.IndicatorMargin;
                            var path = new SKPath();
                            path.MoveTo(arrowX0, y0);
                            path.LineTo(arrowX0 + w + l.IndicatorMargin, y0 - w * 0.5f);
                            path.LineTo(arrowX0 + w + l.IndicatorMargin, y0 + w * 0.5f);
                            path.Close();
                            c.DrawPath(path, _indicatorPaint);
                            break;
                        }
                }
            }
        }
    }

    /// <summary>
    /// Drawn for each model on each paint; no show flag is checked here. Marker sizes scale with
    /// the bar: thickness 20 gives length 5.4 and half width 3.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DrawLinearMinMaxPointers(SKCanvas c, GaugeLayout l, double min, double max)
    {
        var vm = ViewModel;
        if (vm == null)
            return;

        float markerLength = l.ScaleThickness * 0.27f;
        float markerLengthMin = l.ScaleThickness * 0.27f;
        float markerHalfWidth = l.ScaleThickness * 0.15f;
        float markerHalfWidthMin = l.ScaleThickness * 0.15f;

        double range = Math.Max(max - min, 0.000001);

        foreach (LiveDataChartModelV2 model in vm.LiveDataModels)
        {
            // The recorded maximum uses the max colour and MinValueDouble the min colour. Both use
            // raw model values, not the animated pointer state.
            DrawLinearMinMaxPointerValue(c, l, model.DataSourceModel.ActualMaxFloatValue, min, max, range, markerLength, markerHalfWidth, vm.LiveDataMaxValueColor.ToSKColor());
            DrawLinearMinMaxPointerValue(c, l, model.MinValueDouble, min, max, range, markerLengthMin, markerHalfWidthMin, vm.LiveDataMinValueColor.ToSKColor());
        }
    }

    /// <summary>
    /// t is clamped to 0..1, so recorded values outside the range pin to the scale ends. Horizontal
    /// example with thickness 20: the apex is 4 px above the bar's top, the 6 px wide base 18.6 px
    /// below it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DrawLinearMinMaxPointerValue(SKCanvas c, GaugeLayout l, double value, double min, double max, double range, float markerLength, float markerHalfWidth, SKColor color)
    {
        float t = (float)((value - min) / range);
        if (t < 0f) t = 0f;
        if (t > 1f) t = 1f;

        if (l.IsHorizontal)
        {
            float x0 = l.ScaleStartX + t * l.ScaleLength;
            float y0 = l.ScaleStartY + l.ScaleThickness * 0.5f;

            float yOut = y0 - l.ScaleThickness * 0.7f;
            float yIn = y0 + l.ScaleThickness * 0.7f;

            _minMaxPointerPath.Reset();

            _minMaxPointerPath.MoveTo(x0, yOut);
            _minMaxPointerPath.LineTo(x0 + markerHalfWidth, yIn - markerLength);
            _minMaxPointerPath.LineTo(x0 - markerHalfWidth, yIn - markerLength);
            _minMaxPointerPath.Close();

            // The colour is restored so the paint keeps the indicator colour from UpdatePaints.
            var oldColor = _minMaxPointerPaint.Color;
            _minMaxPointerPaint.Color = color;
            c.DrawPath(_minMaxPointerPath, _minMaxPointerPaint);
            _minMaxPointerPaint.Color = oldColor;
        }
        else
        {
            float y0 = l.ScaleEndY - t * l.ScaleLength;
            float x0 = l.ScaleStartX + l.ScaleThickness * 0.5f;

            // In vertical layout the apex points right, 0.7 thickness past the bar's centre, and
            // the base sits 0.43 thickness left of it.
            float xOut = x0 + l.ScaleThickness * 0.7f;
            float xIn = x0 - l.ScaleThickness * 0.7f;

            _minMaxPointerPath.Reset();
            _minMaxPointerPath.MoveTo(xOut, y0);
            _minMaxPointerPath.LineTo(xIn + markerLength, y0 - markerHalfWidth);
            _minMaxPointerPath.LineTo(xIn + markerLength, y0 + markerHalfWidth);
            _minMaxPointerPath.Close();

            var oldColor = _minMaxPointerPaint.Color;
            _minMaxPointerPaint.Color = color;
            c.DrawPath(_minMaxPointerPath, _minMaxPointerPaint);
            _minMaxPointerPaint.Color = oldColor;
        }
    }

    /// <summary>
    /// A second call returns at once. It stops the ticker, detaches the view model's
    /// PropertyChanged handler, then releases the paints, font and path created in the constructor.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Dispose()
    {
        if (_isDisposed)
            return;
        _isDisposed = true;

        // Ensure the tick handler does not keep the LinearGaugeView alive.
        DisposeTicker();

        if (_lastViewModel != null)
        {
            _lastViewModel.PropertyChanged -= OnViewModelPropertyChanged;
            _lastViewModel = null;
        }

        DetachCollection(_subscribedCollection);
        _subscribedCollection = null;

        _scalePaint.Dispose();
        _tickPaint.Dispose();
        _labelPaint.Dispose();
        _labelFont.Dispose();
        _indicatorPaint.Dispose();
        _minMaxPointerPaint.Dispose();
        _minMaxPointerPath.Dispose();
        _rangePaint.Dispose();
    }
}
