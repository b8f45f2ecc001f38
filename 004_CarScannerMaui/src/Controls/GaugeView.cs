namespace CarScannerMaui.Controls;

using CarScannerMaui.Dashboard.ViewModels;
using CarScannerMaui.ViewModels;
using SkiaSharp;
using SkiaSharp.Views.Maui;
using SkiaSharp.Views.Maui.Controls;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;

public partial class GaugeView : SKCanvasView, IDisposable
{
    private IFrameTicker? _ticker;
    private bool _ownsTicker;
    private DashboardItemViewModel? _lastViewModel;
    private INotifyCollectionChanged? _subscribedCollection;
    private bool _isDisposed;

    private float scale;
    private float ScaleRadiusFactor;
    private SKColor GaugeRimColor;
    private SKColor GaugeTickColor;
    private SKColor GaugeLabelColor;
    private SKColor GaugeKnobColor;
    private SKColor MinMaxPointersColor;
    private SKColor ValueColor;
    private SKColor TitleTextColor;
    private SKColor UnitsTextColor;
    private SKColor GaugeInnerBackground;
    private SKColor GaugeBlueRangeColor;
    private SKColor GaugeGreenRangeColor;
    private SKColor GaugeRedRangeColor;

    private SKPaint Paint_DrawGaugeRange;
    private SKPaint Paint_DrawScale;
    private SKPaint Paint_Ticks;
    private SKPaint Paint_Labels;
    private SKPaint Paint_Needle;
    private SKPaint Paint_Fill;
    private SKPaint Paint_NeedleKnob;
    private SKPaint Paint_MinMax;
    private SKPaint Paint_Value;
    private SKPaint Paint_Title;
    private SKPaint Paint_InnerBackground;
    private SKPaint Paint_Units;
    private SKPaint Paint_MultiValue;
    private SKPaint Paint_MultiUnits;
    private SKPaint Paint_MultiSeparator;

    private readonly SKFont Font_Labels = new SKFont();
    private readonly SKFont Font_Value = new SKFont();
    private readonly SKFont Font_Title = new SKFont();
    private readonly SKFont Font_Units = new SKFont();
    private readonly SKFont Font_MultiValue = new SKFont();
    private readonly SKFont Font_MultiUnits = new SKFont();
    private readonly SKFont Font_MultiSeparator = new SKFont();

    private const string MultiValueSeparatorText = " / ";
    private const string MultiValueSpaceText = " ";

    private readonly List<MultiTextRun> _multiTextRuns = new List<MultiTextRun>(8);

    private enum MultiTextRunKind
    {
        Value,
        Units,
        Separator
    }

    private struct MultiTextRun
    {
        public string Text;
        public MultiTextRunKind Kind;
        public SKColor Color;
        public float Advance;
    }

    private struct LineDef
    {
        public string Text;
        public SKFont Font;
        public SKPaint Paint;
    }

    private readonly SKPath _pathGeneral = new SKPath();
    private readonly SKPath _pathPointer = new SKPath();
    private readonly Dictionary<SKPaint, ShaderPaintState> _shaderPaintStates = new Dictionary<SKPaint, ShaderPaintState>(16);

    private sealed class ShaderPaintState
    {
        public ShadersCollection ShaderType;
        public SKColor Color;
        public SKColorFilter? Filter;
        public bool HasShader;
        public bool Initialized;
    }

    private GaugeLayout _layout;

    private List<LineDef> lines_TVU;
    private const float lineSpacing = 1.35f;

    private readonly Dictionary<IntPtr, SkiaSharp.HarfBuzz.SKShaper> _shaperCache = new Dictionary<IntPtr, SkiaSharp.HarfBuzz.SKShaper>(256);
    private double _lastTickSec;

    private readonly Dictionary<LiveDataChartModelV2, NeedleState> _needleStates = new();
    private readonly Stopwatch _clock = Stopwatch.StartNew();

    private class NeedleState
    {
        public double Current;
        public double Target;
    }

    public DashboardItemViewModel? ViewModel
    {
        get => (DashboardItemViewModel?)GetValue(ViewModelProperty);
        [MethodImpl(MethodImplOptions.NoInlining)]
        set => SetValue(ViewModelProperty, value);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public GaugeView()
    {
        CreatePaints();
    }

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

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DisposeTicker()
    {
        if (_ticker != null)
        {
            _ticker.SetEnabled(false);
            _ticker = null;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnHandlerChanging(HandlerChangingEventArgs args)
    {
        base.OnHandlerChanging(args);

        if (args.NewHandler == null)
            DisposeTicker();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnFrameTick(double dt)
    {
        var vm = ViewModel;
        if (vm == null || vm.LiveDataModels == null)
            return;
        StepAnimation(dt);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void StepAnimation(double dt)
    {
        var vm = ViewModel;
        if (vm == null || vm.LiveDataModels == null)
            return;

        bool redraw = false;

        foreach (var item in vm.LiveDataModels)
        {
            if (!_needleStates.TryGetValue(item, out var state))
                continue;

            double diff = state.Target - state.Current;
            if (Math.Abs(diff) < 0.0001)
            {
                if (state.Current != state.Target)
                {
                    state.Current = state.Target;
                    redraw = true;
                }
                continue;
            }

            redraw = true;

            double speed = 2.3;
            double factor = speed * dt * 60;
            if (factor > 1) factor = 1;

            state.Current += diff * factor;
        }

        if (redraw)
            InvalidateSurface();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateColors()
    {
        var vm = ViewModel;
        if (vm == null)
            return;

        SKColor baseColor = vm.Color.ToSKColor();

        GaugeRimColor = ColorExtensions.GetComplementaryColor(baseColor, vm.GaugeRimColor).ToSKColor();
        GaugeTickColor = ColorExtensions.GetComplementaryColor(baseColor, vm.GaugeTickColor).ToSKColor();
        GaugeLabelColor = ColorExtensions.GetComplementaryColor(baseColor, vm.GaugeLabelColor).ToSKColor();
        GaugeKnobColor = ColorExtensions.GetComplementaryColor(baseColor, vm.GaugeKnobColor).ToSKColor();
        MinMaxPointersColor = ColorExtensions.GetComplementaryColor(baseColor, vm.MinMaxPointersColor).ToSKColor();
        ValueColor = ColorExtensions.GetComplementaryColor(baseColor, vm.ValueColor).ToSKColor();
        TitleTextColor = ColorExtensions.GetComplementaryColor(baseColor, vm.TitleTextColor).ToSKColor();
        UnitsTextColor = ColorExtensions.GetComplementaryColor(baseColor, vm.UnitsTextColor).ToSKColor();
        GaugeInnerBackground = ColorExtensions.GetComplementaryColor(baseColor, vm.GaugeInnerBackground).ToSKColor();
        GaugeBlueRangeColor = ColorExtensions.GetComplementaryColor(baseColor, vm.GaugeBlueRangeColor).ToSKColor();
        GaugeGreenRangeColor = ColorExtensions.GetComplementaryColor(baseColor, vm.GaugeGreenRangeColor).ToSKColor();
        GaugeRedRangeColor = ColorExtensions.GetComplementaryColor(baseColor, vm.GaugeRedRangeColor).ToSKColor();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateShaders()
    {
        var vm = ViewModel;
        if (vm == null)
            return;

        ScaleRadiusFactor = vm.ScaleRadiusFactor;

        EnsureMultiTextPaints();

        UpdateColors();

        UpdateShader(ref Paint_NeedleKnob, vm.GaugeKnobShader, GaugeKnobColor);

        UpdateShader(ref Paint_Value, vm.ValueShader, ValueColor);

        UpdateShader(ref Paint_MultiValue, vm.ValueShader, ValueColor);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateShader(ref SKPaint paint, ShadersCollection shaderType, SKColor color)
    {
        var info = this.CanvasSize;
        float width = info.Width;
        float height = info.Height;
        
           paint.Shader = ColorsHelper.GetShader(shaderType, paint, width, height, color, null, GaugeShape.Normal);
       
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void OnViewModelChanged(BindableObject bindable, object oldValue, object newValue)
    {
        var gauge = (GaugeView)bindable;

        var oldVm = oldValue as DashboardItemViewModel;
        if (oldVm != null)
        {
            oldVm.PropertyChanged -= new PropertyChangedEventHandler(gauge.OnViewModelPropertyChanged);
            if (oldVm.LiveDataModels != null)
            {
                oldVm.LiveDataModels.CollectionChanged -= new NotifyCollectionChangedEventHandler(gauge.OnLiveDataModelsCollectionChanged);
                foreach (var item in oldVm.LiveDataModels)
                    gauge.DetachLiveDataModel(item);
            }
        }

        gauge._lastViewModel = newValue as DashboardItemViewModel;
        if (gauge._lastViewModel != null)
            gauge.SubscribeViewModel(gauge._lastViewModel);

        gauge.InvalidateSurface();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        InvalidateSurface();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateLayout(SKImageInfo info)
    {
        var vm = ViewModel;
        if (vm == null)
            return;

        // GaugeLayoutEngine calculates scale and gauge placement inside the Skia canvas.
        GaugeLayoutEngine.InitialGaugePositions(info, vm.GaugeShapeType, out GaugeLayout layout);

        // Store calculated layout for subsequent drawing methods.
        _layout = layout;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnPaintSurface(SKPaintSurfaceEventArgs e)
    {
        var vm = ViewModel;
        if (vm == null)
            return;

        SKImageInfo info = e.Info;
        UpdateShaders();

        UpdateLayout(info);

        var canvas = e.Surface.Canvas;


        canvas.Clear(SKColors.Transparent);

        scale = _layout.ScaleRadius / 500f;
        ApplyPaintColors();
        FillMultiTextRuns();

        DrawScale(canvas);
        DrawGaugeRanges(canvas);
        DrawMinMaxMarkers(canvas);
        DrawTicksAndLabels(canvas);  
        DrawInnerBackground(canvas);
        DrawNeedles(canvas); 
        DrawTexts(canvas);
        DrawNeedleKnob(canvas);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void GetGaugeCenter(GaugeShapeType shapeType, float cx0, float cy0, float radius, out float cx, out float cy)
    {
        cx = cx0;
        cy = cy0;

        if (shapeType != GaugeShapeType.PartialCircle1)
            return;

        const float left = (float)-Math.PI / 2f;
        cx = cx0 + radius * (float)Math.Cos(left);
        cy = cy0 + radius * (float)Math.Sin(left);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void GetScaleAngles(GaugeShapeType shapeType, out float startAngle, out float sweepAngle)
    {
        switch (shapeType)
        {
            case GaugeShapeType.PartialCircle1:
                startAngle = 180f;
                sweepAngle = 360f;
                break;
            case GaugeShapeType.PartialCircle2:
                startAngle = 145f;
                sweepAngle = 255f;
                break;
            case GaugeShapeType.EnclosedCircle:
            default:
                startAngle = 135f;
                sweepAngle = 270f;
                break;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DrawGaugeRanges(SKCanvas canvas)
    {
        var vm = ViewModel;
        if (vm == null)
            return;

        const float badFraction = 0.35f;

        float range100 = vm.GaugeRange100Max - vm.GaugeRange100Min;
        if (range100 <= 0)
            return;

        double minRange200 = vm.GaugeRange200Min;
        double maxRange200 = vm.GaugeRange200Max;

        double minRange300 = vm.GaugeRange300Min;
        double maxRange300 = vm.GaugeRange300Max;

        float r = _layout.ScaleRadius;
        float rangeStroke = r * badFraction * 0.1f;

        if (rangeStroke <= 0)
            return;

        float rangeRadius = r - rangeStroke * 0.5f;

        double start100 = vm.GaugeRange100Min;
        double end100 = vm.GaugeRange100Max;

        DrawProgressRangeArc(canvas, rangeRadius, vm.EnableGaugeRange1, start100, end100, GaugeRedRangeColor);

        DrawProgressRangeArc(canvas, rangeRadius, vm.EnableGaugeRange2, minRange200, maxRange200, GaugeBlueRangeColor);

        DrawProgressRangeArc(canvas, rangeRadius, vm.EnableGaugeRange3, minRange300, maxRange300, GaugeGreenRangeColor);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DrawGaugeRange(SKCanvas canvas, bool visible, double start, double end, SKColor color)
    {
        float rangeStroke = _layout.ScaleRadius * 0.35f * 0.1f;
        if (rangeStroke <= 0)
            return;

        DrawProgressRangeArc(canvas, _layout.ScaleRadius - rangeStroke * 0.5f, visible, start, end, color);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DrawScale(SKCanvas canvas)
    {
        var vm = ViewModel;
        if (vm == null)
            return;

        float cx = _layout.Cx;
        float cy = _layout.Cy;

        GetScaleAngles(vm.GaugeShapeType, out float startAngle, out float sweepAngle);
        _pathGeneral.Reset();
        _pathGeneral.AddArc(
            new SKRect(cx - _layout.ScaleRadius, cy - _layout.ScaleRadius, cx + _layout.ScaleRadius, cy + _layout.ScaleRadius),
            startAngle,
            sweepAngle
        );

        float strokeWidthMain = scale * 50f;

       
        Paint_DrawScale.StrokeWidth = strokeWidthMain;
        canvas.DrawPath(_pathGeneral, Paint_DrawScale);

        if (_layout.RimWidth > 0)
        {
            Paint_DrawScale.StrokeWidth = GaugeLayoutEngine.GaugeBorderStrokeWidth;
            canvas.DrawPath(_pathGeneral, Paint_DrawScale);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DrawTicksAndLabels(SKCanvas canvas)
    {
        var vm = ViewModel;
        if (vm == null)
            return;

        float cx;
        float cy;
        GetGaugeCenter(vm.GaugeShapeType, _layout.Cx, _layout.Cy, _layout.ScaleRadius, out cx, out cy);

        GetScaleAngles(vm.GaugeShapeType, out float startAngle, out float sweepAngle);

        const int numSmallMarkLinesPerBigMarkLine = 10;
        int numSmallMarkLines = (int)((vm.GaugeMaximum - vm.GaugeMinimum) / vm.GaugeSmallMarkEvery) * numSmallMarkLinesPerBigMarkLine + 1;
        float numSmallMarkLinesTotalDegFloat = (float)(sweepAngle / (numSmallMarkLines - 1));
        float markStep = (float)vm.GaugeSmallMarkEvery / numSmallMarkLinesPerBigMarkLine;

        for (int i = 0; i < numSmallMarkLines; i++)
        {
            float markCurrentAngleDegFloat = startAngle + numSmallMarkLinesTotalDegFloat * i;
            double markValue = (double)vm.GaugeMinimum + (double)i * markStep;
            bool isBigMarkLine = (i % 10) == 0;

            float x1;
            float y1;
            GeometryUtils.GetPosOnCircle0(isBigMarkLine ? _layout.RadiusInner * 0.8f : _layout.RadiusInner * 0.90f, cx, cy, markCurrentAngleDegFloat, out x1, out y1);

            float x2;
            float y2;
            GeometryUtils.GetPosOnCircle0(_layout.RadiusOuter, cx, cy, markCurrentAngleDegFloat, out x2, out y2);

            canvas.DrawLine(x1, y1, x2, y2, Paint_Ticks);

            float labelPosOnCircleDegFloat = markCurrentAngleDegFloat;

            bool isLabelPos = isBigMarkLine;
            if (isLabelPos)
            {
                string labelText;
                try
                {
                    labelText = Math.Round(markValue, 1).ToString();
                }
                catch
                {
                    labelText = " ";
                }

                float labelXpos;
                float labelYpos;
                GeometryUtils.GetPosOnCircle0(_layout.RadiusOuter - (isBigMarkLine ? 40f * scale : 20f * scale), cx, cy, labelPosOnCircleDegFloat, out labelXpos, out labelYpos);

                Font_Labels.GetFontMetrics(out SKFontMetrics metrics);
                float labelCapHeightPx = Math.Max(1f, -metrics.Ascent + metrics.Descent);

                GeometryUtils.GetCenteredYFromBottom(out float centeredLabelTextX, out float centeredLabelTextY, labelText, Font_Labels, labelXpos, labelYpos, labelCapHeightPx * 0.45f, 0.6f, 0.6f);

                DrawTextSmart(canvas, labelText, centeredLabelTextX, labelYpos, SKTextAlign.Center, Font_Labels, Paint_Labels);
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DrawProgressRangeArc(SKCanvas canvas, float rel, bool visible, double startValue, double endValue, SKColor color)
    {
        float cx;
        float cy;
        GetGaugeCenter(ViewModel.GaugeShapeType, _layout.Cx, _layout.Cy, _layout.ScaleRadius, out cx, out cy);

        GetScaleAngles(ViewModel.GaugeShapeType, out float scaleStart, out float scaleSweep);
        float start = scaleStart + (float)(((startValue - ViewModel.GaugeMinimum) * scaleSweep) / (ViewModel.GaugeMaximum - ViewModel.GaugeMinimum));
        float end = scaleStart + (float)(((endValue - ViewModel.GaugeMinimum) * scaleSweep) / (ViewModel.GaugeMaximum - ViewModel.GaugeMinimum));

        const float padDeg = 0.2f;
        float startAngleOverride = start + padDeg;
        float sweepAngleOverride = end - start - padDeg * 2f;
        if (sweepAngleOverride <= 0)
            return;

        float strokeW = scale * 50f * 0.3f;
        if (strokeW <= 0)
            return;

        Paint_MinMax.StrokeWidth = strokeW;
        Paint_MinMax.Style = SKPaintStyle.Stroke;
        Paint_MinMax.Color = visible ? color : SKColors.Transparent;

        const float overlap = 0.5f;
        float rAdjusted = rel + (overlap * 0.5f);

        _pathGeneral.Reset();
        _pathGeneral.AddArc(new SKRect(cx - rAdjusted, cy - rAdjusted, cx + rAdjusted, cy + rAdjusted), startAngleOverride, sweepAngleOverride);

        canvas.DrawPath(_pathGeneral, Paint_MinMax);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DrawNeedles(SKCanvas canvas)
    {
        float startAngle;
        float sweepAngle;
        float cx;
        float cy;

        var vm = ViewModel;
        if (vm == null || vm.LiveDataModels == null)
            return;

        GetScaleAngles(vm.GaugeShapeType, out startAngle, out sweepAngle);
        GetGaugeCenter(vm.GaugeShapeType, _layout.Cx, _layout.Cy, _layout.ScaleRadius, out cx, out cy);

        var vm2 = vm.LiveDataModels.FirstOrDefault();
        if (vm2 == null)
            return;

        const float ValueOffset = 14f;

        float bigRadius = _layout.ScaleRadius - ValueOffset;

        foreach (LiveDataChartModelV2 model in vm.LiveDataModels)
        {
            if (vm.GaugeType == DashboardGaugeType.SingleValue)
                model.NumericValueAsDouble = vm2.NumericValueAsDouble;

            if (!_needleStates.TryGetValue(model, out var state))
                continue;

            double value = state.Current;

            double minimum = vm.GaugeMinimum;
            double maximum = vm.GaugeMaximum;
            double degreesPerUnit = sweepAngle / (maximum - minimum);
            bool isInverted = vm.IsGaugeInverted;
            double currentValue = value;
            double unitValue = currentValue - minimum;
            double rotationAngle = unitValue * degreesPerUnit;

            GeometryUtils.GetCirclePoint(
                cx,
                cy,
                bigRadius,
                rotationAngle,
                false,
                isInverted,
                Microsoft.Maui.Graphics.Rect.Zero.Inflate(new Microsoft.Maui.Graphics.Size(-10, -10)),
                startAngle,
                out float x0k,
                out float y0k
            );

            canvas.DrawLine(cx, cy, x0k, y0k, Paint_Needle);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DrawNeedleKnob(SKCanvas canvas)
    {
        float cx;
        float cy;
        GetGaugeCenter(ViewModel.GaugeShapeType, _layout.Cx, _layout.Cy, _layout.ScaleRadius, out cx, out cy);

        float knobRadius = scale * 10f;

        canvas.DrawCircle(cx, cy, knobRadius, Paint_NeedleKnob);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DrawMinMaxMarkers(SKCanvas canvas)
    {
        var vm = ViewModel;
        if (vm == null || vm.LiveDataModels == null || !vm.ShowMinMaxPointers)
            return;
        var vm2 = vm.LiveDataModels.FirstOrDefault();
        if (vm2 == null)
            return;
        const float MinValueOffset = 14f;
        const float MaxValueOffset = 14f;
        const float pointerLengthRatio = (0.12f);
        const float pointerWidthRatio = (0.726f);

        float cx;
        float cy;
        GetGaugeCenter(vm.GaugeShapeType, _layout.Cx, _layout.Cy, _layout.ScaleRadius, out cx, out cy);

        var tipRadius = _layout.ScaleRadius - MaxValueOffset;
        var tipRadiusMin = _layout.ScaleRadius - MinValueOffset;

        double radCentre = tipRadius;
        double radCentreMin = tipRadiusMin;

        float markerLength = (float)(radCentre - (pointerLengthRatio * radCentre));
        float markerLengthMin = (float)(radCentreMin - (pointerLengthRatio * radCentreMin));

        float markerHalfWidth = (float)((pointerWidthRatio / radCentre) / 2.0);
        float markerHalfWidthMin = (float)((pointerWidthRatio / radCentreMin) / 2.0);

        double lo = vm.GaugeMinimum;
        double hi = vm.GaugeMaximum;
        double range = hi - lo;
        if (range <= 0)
            return;

        bool inverted = vm.IsGaugeInverted;

        foreach (LiveDataChartModelV2 model in vm.LiveDataModels)
        {
            if (vm.GaugeType == DashboardGaugeType.SingleValue)
                model.NumericValueAsDouble = vm2.NumericValueAsDouble;

            DrawMinMaxMarkerValue(canvas, model.DataSourceModel.ActualMaxFloatValue, lo, hi, range, inverted, tipRadius, markerLength, markerHalfWidth);
            DrawMinMaxMarkerValue(canvas, model.MinValueDouble, lo, hi, range, inverted, tipRadiusMin, markerLengthMin, markerHalfWidthMin);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DrawMinMaxMarkerValue(SKCanvas canvas, double value, double lo, double hi, double range, bool inverted, float tipRadius, float markerLength, float markerHalfWidth)
    {
        double t = (value - lo) / range;
        if (t < 0) t = 0;
        if (t > 1) t = 1;

        var vm = ViewModel;
        if (vm == null)
            return;

        float startAngle;
        float sweepAngle;

        GetScaleAngles(vm.GaugeShapeType, out startAngle, out sweepAngle);
        float cx = _layout.Cx;
        float cy = _layout.Cy;

        GeometryUtils.GetCirclePoint(
            cx,
            cy,
            vm.GaugeMainCircleRadiusLarge,
            t * sweepAngle,
            false,
            inverted,
            Microsoft.Maui.Graphics.Rect.Zero.Inflate(new Microsoft.Maui.Graphics.Size(-10, -10)),
            startAngle,
            out float x0k,
            out float y0k
        );

        float xa, ya, xb, yb, xc, yc;
        float angle01 = (float)(startAngle + (t * sweepAngle) % 360.0);

        GeometryUtils.GetPosOnCircle(markerLength, x0k, y0k, angle01 + 90f, out xa, out ya);
        GeometryUtils.GetPosOnCircle(markerLength, x0k, y0k, angle01 - 90f, out xb, out yb);
        GeometryUtils.GetPosOnCircle(tipRadius, cx, cy, angle01, out xc, out yc);

        _pathPointer.Reset();

        _pathPointer.MoveTo(
            xa,
            ya
        );
        _pathPointer.LineTo(xb, yb);
        _pathPointer.LineTo(xc, yc);
        _pathPointer.Close();

        Paint_MinMax.Style = SKPaintStyle.Fill;
        Paint_MinMax.Color = MinMaxPointersColor;
        canvas.DrawPath(_pathPointer, Paint_MinMax);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DrawTexts(SKCanvas canvas)
    {
        var vm = ViewModel;
        if (vm == null)
            return;

        DashboardGaugeType gaugeType = vm.GaugeType;
        switch (gaugeType)
        {
            case DashboardGaugeType.CenteredProgressCircle:
            case DashboardGaugeType.CenteredProgressCircleWithCirclesAndBetterText:
            case DashboardGaugeType.CenteredProgressCircleWithPointer:
            case DashboardGaugeType.CenteredProgressCircleWithBlocks:
                DrawTextsCenteredProgressCircleMulti(canvas);
                break;

            case DashboardGaugeType.CircularSemicircularLT:
            case DashboardGaugeType.SemicircularLTWithCirclesAndBetterText:
            case DashboardGaugeType.CircularSemicircularRT:
            case DashboardGaugeType.SemicircularRTWithCirclesAndBetterText:
            case DashboardGaugeType.CircularSemicircularLB:
            case DashboardGaugeType.SemicircularLBWithCirclesAndBetterText:
            case DashboardGaugeType.CircularSemicircularRB:
            case DashboardGaugeType.SemicircularRBWithCirclesAndBetterText:
                DrawTextsBottomUpMulti(canvas);
                break;

            default:
                DrawOnlyCenteredTitle(canvas);
                break;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DrawTextsCenteredProgressCircle(SKCanvas canvas)
    {
        var vm = ViewModel;
        if (vm == null)
            return;

        float x = _layout.Cx;

        float valueY = _layout.Cy;
        float titleY = _layout.TitleBottomY;

        var vm2 = vm.LiveDataModels.FirstOrDefault();
        if (vm2 != null && !(vm.GaugeType == DashboardGaugeType.SingleValue))
        {
            string text = vm2.NumericValueWithScale;
            DrawTextSmart(canvas, text, x, valueY, SKTextAlign.Center, Font_MultiValue, Paint_MultiValue, "sans-serif");
        }

        DrawTextSmart(
            canvas,
            (lines_TVU == null? vm.Label: string.Join(
                    " " + Environment.NewLine,   
                    lines_TVU.Select(l => l.Text)
                )),
                x,
                titleY - vm.ProgressStrokePx * 0.5f,
                SKTextAlign.Center,
                Font_Title,
                Paint_Title
            ); 
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DrawTextsBottomUp(SKCanvas canvas)
    {
        var vm = ViewModel;
        if (vm == null)
            return;

        float xValue = _layout.Cx;
        float xTitle = _layout.Cx;

        float valueY = _layout.ValueTextY;
        float titleY = _layout.TitleBottomY;

        var vm2 = vm.LiveDataModels.FirstOrDefault();
        if (vm2 != null)
        {
            string valueString = vm2.NumericValueWithScale;
            DrawTextSmart(canvas, valueString, xValue, valueY, SKTextAlign.Center, Font_MultiValue, Paint_MultiValue, "sans-serif");
        }

        DrawTextSmart(
               canvas, (lines_TVU == null ? vm.Label : string.Join(
                   " " + Environment.NewLine,
                   lines_TVU.Select(l => l.Text)
               )),
            xTitle,
            titleY,
            SKTextAlign.Center,
            Font_Title,
            Paint_Title
        );
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DrawTextsCenteredProgressCircleMulti(SKCanvas canvas)
    {
        var vm = ViewModel;
        if (vm == null)
            return;

        float xTitle = _layout.Cx;
        float y = _layout.Cy;
        float titleY = _layout.TitleBottomY;

        var vm2 = vm.LiveDataModels.FirstOrDefault();
        if (vm2 != null && !(vm.GaugeType == DashboardGaugeType.SingleValue))
        {
            DrawMultiValueRuns(
                canvas,
                xTitle,
                y
            );
        }

        DrawTextSmart(
            canvas,
            (lines_TVU == null ? vm.Label : string.Join(
             " " + Environment.NewLine,
             lines_TVU.Select(l => l.Text)
         )),
            xTitle,
            titleY,
            SKTextAlign.Center,
            Font_Title,
            Paint_Title);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DrawTextsBottomUpMulti(SKCanvas canvas)
    {
        var vm = ViewModel;
        if (vm == null)
            return;

        float xTitle = _layout.Cx;
        float valueY = _layout.ValueTextY;
        float titleY = _layout.TitleBottomY;

        var vm2 = vm.LiveDataModels.FirstOrDefault();
        if (vm2 != null)
        {
            DrawMultiValueRuns(
                canvas,
                xTitle,
                valueY
            );
        }

        DrawTextSmart(
               canvas, (lines_TVU == null ? vm.Label : string.Join(
                   " " + Environment.NewLine,
                   lines_TVU.Select(l => l.Text)
               )),
            xTitle,
            titleY,
            SKTextAlign.Center,
            Font_Title,
            Paint_Title
        );
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DrawOnlyCenteredTitle(SKCanvas canvas)
    {
        var vm = ViewModel;
        if (vm == null)
            return;

        string titleText = vm.Label;
        if (string.IsNullOrWhiteSpace(titleText))
            return;

        float x = _layout.Cx;
        float titleY = _layout.TitleBottomY;

        DrawTextSmart(
            canvas,
            (lines_TVU == null ? vm.Label : string.Join(
                 " " + Environment.NewLine,
                 lines_TVU.Select(l => l.Text)
             )),
            x,
            titleY,
            SKTextAlign.Center,
            Font_Title,
            Paint_Title
        );
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void EnsureMultiTextPaints()
    {
        var vm = ViewModel;

        if (vm == null)
            return;
        if (Paint_MultiValue != null)
            return;

        Paint_MultiValue = new SKPaint {IsAntialias = true };
        Paint_MultiUnits = new SKPaint { IsAntialias = true };
        Paint_MultiSeparator = new SKPaint { IsAntialias = true };
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void EnsureTitlePaint()
    {
        if (Paint_Title != null)
            return;

        var vm = ViewModel;
        if (vm == null)
            return;

        Paint_Title = new SKPaint { IsAntialias = true };
        Paint_Units = new SKPaint { IsAntialias = true };

        GaugeLabelColor = vm.GaugeLabelColor.ToSKColor();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DrawMultiValueRuns(SKCanvas canvas, float leftX, float baselineY)
    {
        var vm = ViewModel;
        if (vm == null)
            return;

        if (!_multiTextRuns.Any())
            return;

        float totalWidth = 0f;

        for (int i = 0; i < _multiTextRuns.Count; i++)
        {
            MultiTextRun run = _multiTextRuns[i];
            if (string.IsNullOrEmpty(run.Text))
                continue;

            totalWidth += run.Advance;
        }

        float x = leftX - (totalWidth * 0.5f);

        for (int i = 0; i < _multiTextRuns.Count; i++)
        {
            MultiTextRun run = _multiTextRuns[i];
            if (string.IsNullOrEmpty(run.Text))
                continue;

            SKPaint paint;
            SKFont font;

            switch (run.Kind)
            {
                case MultiTextRunKind.Units:
                    paint = Paint_MultiUnits;
                    font = Font_MultiUnits;
                    break;

                case MultiTextRunKind.Separator:
                    paint = Paint_MultiSeparator;
                    font = Font_MultiSeparator;
                    break;

                default:
                    paint = Paint_MultiValue;
                    font = Font_MultiValue;
                    break;
            }

            DrawTextSmart(canvas, run.Text, x, baselineY, SKTextAlign.Left, font, paint, "sans-serif");

            x += run.Advance;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void EnsureTypefaceForText(SKFont font, string text, string? preferredFamily = null)
    {
#if ANDROID
        if (string.IsNullOrEmpty(text))
            return;
        var typeface = font.Typeface;
        if (typeface != null)
        {
            for (int i = 0; i < text.Length; i++)
            {
                ushort g = typeface.GetGlyph(text[i]);
                if (g == 0)
                {
                    typeface = GaugeLayoutEngine.GetTypefaceForText(text, preferredFamily);
                    if (typeface != null)
                        font.Typeface = typeface;
                    break;
                }
            }
        }
#endif
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DrawTextSmart(SKCanvas canvas, string text, float x, float baselineY, SKTextAlign textAlign, SKFont font, SKPaint paint, string androidPreferredFamily = "sans-serif")
    {
        if (string.IsNullOrEmpty(text))
            return;

        EnsureTypefaceForText(font, text, androidPreferredFamily);
        canvas.DrawShapedText(_shaperCache, text, x, baselineY, textAlign, font, paint);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DrawInnerBackground(SKCanvas canvas)
    {
        var vm = ViewModel;
        if (vm == null)
            return;

        float cx = _layout.Cx;
        float cy = _layout.Cy;
        float inner = _layout.ScaleRadius - _layout.FillWidth;
        canvas.DrawCircle(cx, cy, inner, Paint_InnerBackground);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SubscribeViewModel(DashboardItemViewModel vm)
    {
        // Subscribe
        vm.PropertyChanged += new PropertyChangedEventHandler(OnViewModelPropertyChanged);
        vm.LiveDataModels.CollectionChanged += new NotifyCollectionChangedEventHandler(OnLiveDataModelsCollectionChanged);

        // Iterate
        foreach (var item in vm.LiveDataModels)
            AttachLiveDataModel(item);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void AttachLiveDataModel(LiveDataChartModelV2 model)
    {
        if (model == null) return;

        InitNeedle(model);
        model.ValueChanged += new EventHandler<PropertyChangedEventArgs>(OnModelValueChanged);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DetachLiveDataModel(LiveDataChartModelV2 model)
    {
        if (model == null) return;

        model.ValueChanged -= new EventHandler<PropertyChangedEventArgs>(OnModelValueChanged);
        _needleStates.Remove(model);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnLiveDataModelsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        InvalidateSurface();

        if (e.OldItems != null)
            foreach (LiveDataChartModelV2 item in e.OldItems)
                DetachLiveDataModel(item);

        if (e.NewItems != null)
            foreach (LiveDataChartModelV2 item in e.NewItems)
                AttachLiveDataModel(item);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnModelValueChanged(object sender, PropertyChangedEventArgs e)
    {
        var model = sender as LiveDataChartModelV2;
        if (model != null && _needleStates.TryGetValue(model, out var state))
        {
            state.Target = model.NumericValueAsDouble;
            // The clock runs once a value moves the needle; without one (no handler) the needle goes straight there.
            if (_ticker != null)
                _ticker.SetEnabled(true);
            else
                state.Current = state.Target;
        }

        InvalidateSurface();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Dispose()
    {
        if (_isDisposed)
            return;
        _isDisposed = true;

        // Ensure the tick handler does not keep the GaugeView alive.
        DisposeTicker();

        if (_lastViewModel != null)
        {
            _lastViewModel.PropertyChanged -= new PropertyChangedEventHandler(OnViewModelPropertyChanged);
            _lastViewModel = null;
        }

        DetachCollection(_subscribedCollection);
        _subscribedCollection = null;

        _pathGeneral.Dispose();
        _pathPointer.Dispose();
    }
}
