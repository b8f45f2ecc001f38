using System.Collections.Specialized;
using CarScannerMaui.Dashboard.ViewModels;
using CarScannerMaui.ViewModels;
using SkiaSharp;

namespace CarScannerMaui.Controls;

/// <summary>The gauge's view model property, its paints and its needles' animation states.</summary>
public partial class GaugeView
{
    public static readonly BindableProperty ViewModelProperty =
        BindableProperty.Create(nameof(ViewModel), typeof(DashboardItemViewModel), typeof(GaugeView), null, propertyChanged: OnViewModelChanged);

    private void CreatePaints()
    {
        Paint_DrawGaugeRange = new SKPaint { IsAntialias = true, Style = SKPaintStyle.Stroke };
        Paint_DrawScale = new SKPaint { IsAntialias = true, Style = SKPaintStyle.Stroke, Color = SKColors.Gray };
        Paint_Ticks = new SKPaint { IsAntialias = true, Style = SKPaintStyle.Stroke, StrokeWidth = 2 };
        Paint_Labels = new SKPaint { IsAntialias = true };
        Paint_Needle = new SKPaint { IsAntialias = true, Style = SKPaintStyle.Stroke, StrokeWidth = 4, StrokeCap = SKStrokeCap.Round };
        Paint_Fill = new SKPaint { IsAntialias = true, Style = SKPaintStyle.Fill };
        Paint_NeedleKnob = new SKPaint { IsAntialias = true, Style = SKPaintStyle.Fill };
        Paint_MinMax = new SKPaint { IsAntialias = true, Style = SKPaintStyle.Fill };
        Paint_Value = new SKPaint { IsAntialias = true };
        Paint_InnerBackground = new SKPaint { IsAntialias = true, Style = SKPaintStyle.Fill };
        Paint_Title = new SKPaint { IsAntialias = true };
        Paint_Units = new SKPaint { IsAntialias = true };
    }

    /// <summary>Sets the paints' colours and the fonts' sizes for the current canvas (called before each drawing).</summary>
    private void ApplyPaintColors()
    {
        // Colours are reapplied before every draw, so property changes need no new paints.
        Paint_DrawScale.Color = GaugeRimColor;
        Paint_Ticks.Color = GaugeTickColor;
        Paint_Labels.Color = GaugeLabelColor;
        Paint_Needle.Color = ValueColor;
        Paint_NeedleKnob.Color = GaugeKnobColor;
        Paint_MinMax.Color = MinMaxPointersColor;
        Paint_Value.Color = ValueColor;
        Paint_MultiValue.Color = ValueColor;
        Paint_MultiUnits.Color = UnitsTextColor;
        Paint_MultiSeparator.Color = UnitsTextColor;
        Paint_Title.Color = TitleTextColor;
        Paint_Units.Color = UnitsTextColor;
        Paint_InnerBackground.Color = GaugeInnerBackground;
        // Sizes scale with the canvas but keep floors. At scale 0.1 the needle is 2 (1.2 raised),
        // labels 8 (4.6 raised) and value 10 (9 raised).
        Paint_Needle.StrokeWidth = Math.Max(2f, scale * 12f);
        Font_Labels.Size = Math.Max(8f, scale * 46f);
        Font_Title.Size = Math.Max(8f, scale * 50f);
        Font_MultiValue.Size = Math.Max(10f, scale * 90f);
        Font_MultiUnits.Size = Math.Max(8f, scale * 50f);
        // The units, value and separator fonts share the multi-value sizes.
        Font_Units.Size = Font_MultiUnits.Size;
        Font_Value.Size = Font_MultiValue.Size;
        Font_MultiSeparator.Size = Font_MultiUnits.Size;
    }

    /// <summary>The value texts drawn in the middle: each sensor's value and units, separated.</summary>
    private void FillMultiTextRuns()
    {
        _multiTextRuns.Clear();
        var models = ViewModel?.LiveDataModels;
        if (models == null)
            return;
        foreach (var model in models)
        {
            // A separator precedes every run after the first, so two sensors give value, units,
            // separator, value, units.
            if (_multiTextRuns.Count > 0)
                AddRun(MultiValueSeparatorText, MultiTextRunKind.Separator, Font_MultiSeparator, UnitsTextColor);
            AddRun(model.NumericValueWithScale, MultiTextRunKind.Value, Font_MultiValue, ValueColor);
            // Empty units add no run, so no lone space is drawn.
            if (!string.IsNullOrEmpty(model.Units))
                AddRun(MultiValueSpaceText + model.Units, MultiTextRunKind.Units, Font_MultiUnits, UnitsTextColor);
        }

        // Each run's advance is measured once, with the run's own font.
        void AddRun(string text, MultiTextRunKind kind, SKFont font, SKColor color) =>
            _multiTextRuns.Add(new MultiTextRun { Text = text, Kind = kind, Color = color, Advance = font.MeasureText(text) });
    }

    /// <summary>A needle starts at the sensor's current value.</summary>
    private void InitNeedle(LiveDataChartModelV2 model)
    {
        double value = model.NumericValueAsDouble;
        // Current equals Target, so the needle shows the value at once with no sweep.
        _needleStates[model] = new NeedleState { Current = value, Target = value };
    }

    private void DetachCollection(INotifyCollectionChanged? collection)
    {
        if (collection != null)
            collection.CollectionChanged -= OnLiveDataModelsCollectionChanged;
        // The models come from the current ViewModel, not from collection, and are detached even
        // when collection is null.
        if (ViewModel?.LiveDataModels is { } models)
            foreach (var model in models)
                DetachLiveDataModel(model);
    }
}
