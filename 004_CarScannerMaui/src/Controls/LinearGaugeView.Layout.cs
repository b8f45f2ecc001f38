using System.Collections.Specialized;
using CarScannerMaui.Dashboard.ViewModels;
using SkiaSharp;

namespace CarScannerMaui.Controls;

/// <summary>The linear gauge's view model property and where its bar, ticks and labels go.</summary>
public sealed partial class LinearGaugeView
{
    public static readonly BindableProperty ViewModelProperty =
        BindableProperty.Create(nameof(ViewModel), typeof(DashboardItemViewModel), typeof(LinearGaugeView), null, propertyChanged: OnViewModelChanged);

    /// <summary>
    /// The bar across the canvas (horizontal when the canvas is wider than tall), its length and thickness the
    /// tile's shares of the canvas, centred on the tile's position (0..1 of the canvas).
    /// </summary>
    private static GaugeLayout GetGaugeLayout(SKImageInfo info, DashboardItemViewModel vm, double width, double height, float density)
    {
        float w = info.Width, h = info.Height;
        bool horizontal = w >= h;
        float along = horizontal ? w : h, across = horizontal ? h : w;
        float margin = along * 0.06f;
        float length = (float)Math.Clamp(vm.LinearGaugeLength, 0.1, 1.0) * (along - 2 * margin);
        float thickness = Math.Max(4f, (float)Math.Clamp(vm.LinearGaugeThickness, 0.02, 0.5) * across);
        float cx = (float)vm.LinearGaugePosX * w, cy = (float)vm.LinearGaugePosY * h;
        var l = new GaugeLayout
        {
            IsHorizontal = horizontal,
            Margin = margin,
            ScaleLength = length,
            ScaleThickness = thickness,
            TickLength = thickness * 0.5f,
            TickThickness = 2 * density,
            LabelFontSize = Math.Max(10f, across * 0.08f),
            LabelMargin = 4 * density,
            IndicatorMargin = 2 * density,
            LineIndicatorThicknessPx = 3 * density,
        };
        if (horizontal)
        {
            l.ScaleStartX = cx - length / 2;
            l.ScaleEndX = cx + length / 2;
            l.ScaleStartY = l.ScaleEndY = cy;
        }
        else
        {
            l.ScaleStartY = cy - length / 2;
            l.ScaleEndY = cy + length / 2;
            l.ScaleStartX = l.ScaleEndX = cx;
        }
        return l;
    }

    private static bool IsValidPidValue(double value) => !double.IsNaN(value) && !double.IsInfinity(value);

    private void DetachCollection(INotifyCollectionChanged? collection)
    {
        if (collection != null)
            collection.CollectionChanged -= OnLiveDataModelsCollectionChanged;
    }
}
