// Stand-in for Syncfusion.Maui.Toolkit: the arguments of a legend's LegendItemCreated event. The
// handler may hide the item or change the label it shows.
namespace Syncfusion.Maui.Toolkit;

public class LegendItemEventArgs : EventArgs
{
    public int Index { get; set; }

    public bool Visible { get; set; } = true;

    public string ActualLabel { get; set; }

    public string TruncatedLabel { get; set; }
}
