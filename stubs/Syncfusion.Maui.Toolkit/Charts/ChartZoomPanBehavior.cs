// Stand-in for Syncfusion.Maui.Toolkit: the zoom-pan behaviour of a chart, holding the direction
// in which the chart may be zoomed.
namespace Syncfusion.Maui.Toolkit.Charts;

public enum ZoomMode
{
    X,
    XY
}

public class ChartZoomPanBehavior : Element
{
    public static readonly BindableProperty ZoomModeProperty =
        BindableProperty.Create(nameof(ZoomMode), typeof(ZoomMode), typeof(ChartZoomPanBehavior), ZoomMode.XY);

    public ZoomMode ZoomMode
    {
        get => (ZoomMode)GetValue(ZoomModeProperty);
        set => SetValue(ZoomModeProperty, value);
    }
}
