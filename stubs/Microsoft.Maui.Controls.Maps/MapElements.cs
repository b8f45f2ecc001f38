// Stand-in for Microsoft.Maui.Controls.Maps' map elements: they keep their colours and points.
namespace Microsoft.Maui.Controls.Maps;

public abstract class MapElement : Element
{
    public Color? StrokeColor { get; set; }
    public float StrokeWidth { get; set; }
}

public class Polyline : MapElement
{
    public IList<Location> Geopath { get; } = new List<Location>();
}
