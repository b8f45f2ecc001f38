// Stand-in for Syncfusion.Maui.Toolkit: the arguments of the chart's zoom events and of an axis's
// LabelCreated event.
namespace Syncfusion.Maui.Toolkit.Charts;

public class ChartZoomStartEventArgs : EventArgs
{
}

public class ChartZoomEventArgs : EventArgs
{
    public ChartAxis Axis { get; set; }

    public double CurrentZoomFactor { get; set; }

    public double CurrentZoomPosition { get; set; }
}

public class ChartZoomDeltaEventArgs : ChartZoomEventArgs
{
}

public class ChartResetZoomEventArgs : EventArgs
{
}

public class ChartAxisLabelEventArgs : EventArgs
{
    public int LabelCount { get; set; }
}
