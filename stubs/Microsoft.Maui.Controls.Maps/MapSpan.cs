// Stand-in for Microsoft.Maui.Maps' MapSpan and Distance: a region (centre and size in degrees)
// and a distance, computed as the library does (a degree of latitude is about 111.32 km).
namespace Microsoft.Maui.Maps;

public class MapSpan
{
    const double MetersPerDegree = 111_320;

    public MapSpan(Location center, double latitudeDegrees, double longitudeDegrees)
    {
        Center = center;
        LatitudeDegrees = latitudeDegrees;
        LongitudeDegrees = longitudeDegrees;
    }

    public Location Center { get; }
    public double LatitudeDegrees { get; }
    public double LongitudeDegrees { get; }

    public static MapSpan FromCenterAndRadius(Location center, Distance radius)
    {
        var latitude = 2 * radius.Meters / MetersPerDegree;
        var longitude = latitude / Math.Max(Math.Cos(center.Latitude * Math.PI / 180), 1e-6);
        return new MapSpan(center, latitude, longitude);
    }
}

public readonly struct Distance
{
    public Distance(double meters) => Meters = meters;

    public double Meters { get; }

    public static Distance FromMeters(double meters) => new(meters);
}
