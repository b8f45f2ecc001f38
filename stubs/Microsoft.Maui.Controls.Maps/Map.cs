// Stand-in for Microsoft.Maui.Controls.Maps' Map: no map tiles or renderer exist here, so the map
// keeps its state (map elements, visible region) and shows it as text in a child label, which the
// headless host's text screen prints under the map.
using System.Collections.ObjectModel;
using System.Globalization;
using Microsoft.Maui.Maps;

namespace Microsoft.Maui.Controls.Maps;

public class Map : View, IVisualTreeElement
{
    readonly Label _state = new() { StyleId = "mapState", Text = "no track" };

    public Map()
    {
        MapElements.CollectionChanged += (_, _) => ShowState();
    }

    public ObservableCollection<MapElement> MapElements { get; } = new();

    public MapSpan? VisibleRegion { get; private set; }

    public event EventHandler<MapClickedEventArgs>? MapClicked;

    public void MoveToRegion(MapSpan region)
    {
        VisibleRegion = region;
        ShowState();
    }

    IReadOnlyList<IVisualTreeElement> IVisualTreeElement.GetVisualChildren() => [_state];

    void ShowState()
    {
        static string At(Location l) => string.Format(CultureInfo.InvariantCulture, "({0:0.#####}, {1:0.#####})", l.Latitude, l.Longitude);
        var lines = MapElements.OfType<Polyline>().Select(p => p.Geopath.Count == 0 ? "line: no points"
            : $"line {p.StrokeColor?.ToArgbHex()} {p.Geopath.Count} points {At(p.Geopath[0])} to {At(p.Geopath[^1])}");
        var region = VisibleRegion is { } r
            ? string.Format(CultureInfo.InvariantCulture, "region {0} ±{1:0.#####}°/{2:0.#####}°", At(r.Center), r.LatitudeDegrees / 2, r.LongitudeDegrees / 2)
            : "no region";
        _state.Text = string.Join("; ", lines.Append(region));
    }
}

public class MapClickedEventArgs(Location location) : EventArgs
{
    public Location Location { get; } = location;
}
