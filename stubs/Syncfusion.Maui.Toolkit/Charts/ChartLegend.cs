// Stand-in for Syncfusion.Maui.Toolkit: the chart legend. It holds its settings and declares
// LegendItemCreated; with nothing drawn, no legend item is created.
namespace Syncfusion.Maui.Toolkit.Charts;

public class ChartLegend : Element
{
    public static readonly BindableProperty IsVisibleProperty =
        BindableProperty.Create(nameof(IsVisible), typeof(bool), typeof(ChartLegend), true);

    public bool IsVisible
    {
        get => (bool)GetValue(IsVisibleProperty);
        set => SetValue(IsVisibleProperty, value);
    }

    public event EventHandler<LegendItemEventArgs> LegendItemCreated;
}

/// <summary>
/// The legend's event arguments as seen from the Charts namespace; handlers may take either this
/// type or Syncfusion.Maui.Toolkit.LegendItemEventArgs.
/// </summary>
public class LegendItemEventArgs : Syncfusion.Maui.Toolkit.LegendItemEventArgs
{
}
