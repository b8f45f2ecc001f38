using CarScannerMaui.Dashboard.ViewModels;
using SkiaSharp;
using SkiaSharp.Views.Maui;

namespace CarScannerMaui.Controls;

/// <summary>The bar chart's view model property, its Y axis and its bars: one bar per sensor, from the axis's zero.</summary>
public partial class BarChart
{
    public static readonly BindableProperty ViewModelProperty =
        BindableProperty.Create(nameof(ViewModel), typeof(DashboardItemViewModel), typeof(BarChart), null, propertyChanged: OnViewModelChanged);

    private double _strokeThickness = 1;
    private double _gapRatio = 0.3;

    /// <summary>A 1, 2 or 5 step that splits the span into about five parts.</summary>
    private static double NiceInterval(double span)
    {
        if (span <= 0 || double.IsNaN(span) || double.IsInfinity(span))
            return 1;
        double raw = span / 5, magnitude = Math.Pow(10, Math.Floor(Math.Log10(raw))), f = raw / magnitude;
        return (f <= 1 ? 1 : f <= 2 ? 2 : f <= 5 ? 5 : 10) * magnitude;
    }

    private float ToY(double value, float top, float bottom, double min, double max) =>
        max <= min ? bottom : bottom - (float)((value - min) / (max - min)) * (bottom - top);

    /// <summary>The axis line at the left with a labelled grid line at every interval.</summary>
    private void DrawYAxis(SKCanvas canvas, float left, float top, float right, float bottom, double min, double max, double interval, SKPaint axisPaint)
    {
        axisPaint.StrokeWidth = (float)_strokeThickness;
        canvas.DrawLine(left, top, left, bottom, axisPaint);
        if (interval <= 0 || max <= min || BindingContext is not DashboardItemViewModel vm)
            return;
        _labelFont.Size = (float)vm.AllAxisFontSize;
        _labelPaint.Color = GaugeDrawingUtils.SKColorForXAxisText(vm);
        _gridPaint.Color = GaugeDrawingUtils.SKColorForGrid(vm);
        for (double v = Math.Ceiling(min / interval) * interval; v <= max + interval * 1e-6; v += interval)
        {
            float y = ToY(v, top, bottom, min, max);
            canvas.DrawLine(left, y, right, y, _gridPaint);
            canvas.DrawText(v.ToString("0.##"), left - 4, y + _labelFont.Size * 0.35f, SKTextAlign.Right, _labelFont, _labelPaint);
        }
    }

    /// <summary>One bar per sensor in its slot (less the gap), from zero (or the axis's minimum) to its value, in its colour.</summary>
    private void DrawBars(SKCanvas canvas, DashboardItemViewModel vm, float left, float top, float right, float bottom, double min, double max)
    {
        var models = vm.LiveDataModelsV2;
        if (models == null || models.Count == 0)
            return;
        float slot = (right - left) / models.Count;
        float gap = slot * (float)Math.Clamp(_gapRatio, 0, 0.9);
        float baseY = ToY(Math.Max(min, 0), top, bottom, min, max);
        for (int i = 0; i < models.Count; i++)
        {
            double value = Math.Clamp(models[i].RoundedValue(), min, max);
            float y = ToY(value, top, bottom, min, max);
            _barPaint.Color = models[i].ItemColor.ToSKColor();
            float x = left + i * slot + gap / 2;
            canvas.DrawRect(SKRect.Create(x, Math.Min(y, baseY), slot - gap, Math.Abs(baseY - y)), _barPaint);
        }
    }
}

/// <summary>The chart colours of a tile: axis, grid and axis texts.</summary>
internal static class GaugeDrawingUtils
{
    public static SKColor SKColorForAxis(DashboardItemViewModel vm) => vm.GaugeTickColor.ToSKColor();

    public static SKColor SKColorForGrid(DashboardItemViewModel vm) => vm.DashboardItem.ChartGridLinesColor.ToSKColor();

    public static SKColor SKColorForXAxisText(DashboardItemViewModel vm) => vm.GaugeLabelColor.ToSKColor();
}
