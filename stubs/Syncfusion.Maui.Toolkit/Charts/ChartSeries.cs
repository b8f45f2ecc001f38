// Stand-in for Syncfusion.Maui.Toolkit: the chart series. A series holds its data (ItemsSource,
// read through XBindingPath and YBindingPath) and its look; nothing is drawn.
namespace Syncfusion.Maui.Toolkit.Charts;

public abstract class CartesianSeries : Element
{
    public static readonly BindableProperty ItemsSourceProperty =
        BindableProperty.Create(nameof(ItemsSource), typeof(object), typeof(CartesianSeries), null);

    public static readonly BindableProperty XBindingPathProperty =
        BindableProperty.Create(nameof(XBindingPath), typeof(string), typeof(CartesianSeries), string.Empty);

    public static readonly BindableProperty YBindingPathProperty =
        BindableProperty.Create(nameof(YBindingPath), typeof(string), typeof(CartesianSeries), string.Empty);

    public static readonly BindableProperty LabelProperty =
        BindableProperty.Create(nameof(Label), typeof(string), typeof(CartesianSeries), string.Empty);

    public static readonly BindableProperty FillProperty =
        BindableProperty.Create(nameof(Fill), typeof(Brush), typeof(CartesianSeries), null);

    public static readonly BindableProperty DashArrayProperty =
        BindableProperty.Create(nameof(DashArray), typeof(DoubleCollection), typeof(CartesianSeries), null);

    public object ItemsSource
    {
        get => GetValue(ItemsSourceProperty);
        set => SetValue(ItemsSourceProperty, value);
    }

    public string XBindingPath
    {
        get => (string)GetValue(XBindingPathProperty);
        set => SetValue(XBindingPathProperty, value);
    }

    public string YBindingPath
    {
        get => (string)GetValue(YBindingPathProperty);
        set => SetValue(YBindingPathProperty, value);
    }

    /// <summary>The name the legend shows for the series.</summary>
    public string Label
    {
        get => (string)GetValue(LabelProperty);
        set => SetValue(LabelProperty, value);
    }

    public Brush Fill
    {
        get => (Brush)GetValue(FillProperty);
        set => SetValue(FillProperty, value);
    }

    /// <summary>Dash pattern of the stroke; null draws a solid line.</summary>
    public DoubleCollection DashArray
    {
        get => (DoubleCollection)GetValue(DashArrayProperty);
        set => SetValue(DashArrayProperty, value);
    }
}

/// <summary>
/// These series types are empty in this stub and add nothing to CartesianSeries, whereas the
/// library's line and column series carry their own drawing options.
/// </summary>
public class LineSeries : CartesianSeries
{
}

public class FastLineSeries : CartesianSeries
{
}

public class ColumnSeries : CartesianSeries
{
}
