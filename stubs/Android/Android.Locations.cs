// Stand-in for Mono.Android's Android.Locations and Android.Manifest: a GPS provider that replays a
// route file, one fix per second. The file is named by the environment variable ANDROID_GPS_ROUTE:
// CSV rows "lat,lon,alt,speed,bearing" (metres, m/s, degrees; a '#' line is a comment); the route
// starts again at its end. Without a route file the GPS provider (and location) is off. The
// network provider is always off.
using System.Globalization;
using Android.OS;
using Android.Runtime;
using Java.Util.Concurrent;

namespace Android.Manifest
{
    public static class Permission
    {
        public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
    }
}

namespace Android.Locations
{
    public enum Availability
    {
        OutOfService = 0,
        TemporarilyUnavailable = 1,
        Available = 2,
    }

    public class Location : Java.Lang.Object
    {
        public Location(string provider)
        {
            Provider = provider;
        }

        public string Provider { get; }
        public long Time { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public bool HasAltitude { get; set; }
        public double Altitude { get; set; }
        public bool HasSpeed { get; set; }
        public float Speed { get; set; }
        public bool HasBearing { get; set; }
        public float Bearing { get; set; }
        public bool HasAccuracy { get; set; }
        public float Accuracy { get; set; }
        public bool HasVerticalAccuracy { get; set; }
        public float VerticalAccuracyMeters { get; set; }
        public bool HasSpeedAccuracy { get; set; }
        public float SpeedAccuracyMetersPerSecond { get; set; }
    }

    public interface ILocationListener : IJavaObject
    {
        void OnLocationChanged(Location location);

        void OnLocationChanged(IList<Location> locations)
        {
            foreach (var location in locations)
                OnLocationChanged(location);
        }

        void OnFlushComplete(int requestCode)
        {
        }

        void OnProviderDisabled(string provider)
        {
        }

        void OnProviderEnabled(string provider)
        {
        }

        void OnStatusChanged(string provider, [GeneratedEnum] Availability status, Bundle extras)
        {
        }
    }

    public class LocationManager : Java.Lang.Object
    {
        public const string GpsProvider = "gps";
        public const string NetworkProvider = "network";

        private readonly Dictionary<ILocationListener, IDisposable> _updates = new();

        internal LocationManager()
        {
        }

        public bool IsLocationEnabled => RouteReplay.Available;

        public bool IsProviderEnabled(string provider) => provider == GpsProvider && RouteReplay.Available;

        /// <summary>
        /// minDistanceM is ignored here, so every fix is delivered; Android also holds back fixes
        /// that moved less than that distance.
        /// </summary>
        public void RequestLocationUpdates(string provider, long minTimeMs, float minDistanceM, ILocationListener listener, Looper looper)
        {
            // A null looper posts to the main looper here; Android calls back on the calling
            // thread's looper.
            var post = (looper ?? Looper.MainLooper);
            Start(provider, minTimeMs, listener, action => post.Post(action));
        }

        public void RequestLocationUpdates(string provider, long minTimeMs, float minDistanceM, IExecutor executor, ILocationListener listener)
        {
            Start(provider, minTimeMs, listener, action => executor.Execute(new Java.Lang.Runnable(action)));
        }

        public void RemoveUpdates(ILocationListener listener)
        {
            IDisposable updates;
            lock (_updates)
            {
                if (!_updates.Remove(listener, out updates))
                    return;
            }
            updates.Dispose();
        }

        private void Start(string provider, long minTimeMs, ILocationListener listener, Action<Action> post)
        {
            if (provider != GpsProvider)
                throw new ArgumentException("provider doesn't exist: " + provider);
            RemoveUpdates(listener);
            var updates = RouteReplay.Start(provider, minTimeMs, location => post(() => listener.OnLocationChanged(location)));
            lock (_updates)
                _updates[listener] = updates;
        }
    }

    /// <summary>Replays the route file: each subscriber gets the next row as a fix, once per interval (at least a second).</summary>
    internal static class RouteReplay
    {
        private static string FilePath => Environment.GetEnvironmentVariable("ANDROID_GPS_ROUTE");

        internal static bool Available => !string.IsNullOrEmpty(FilePath) && File.Exists(FilePath);

        internal static IDisposable Start(string provider, long intervalMs, Action<Location> deliver)
        {
            var rows = Load();
            int next = 0;
            var period = TimeSpan.FromMilliseconds(Math.Max(1000, intervalMs));
            return new Timer(_ =>
            {
                if (rows.Count == 0)
                    return;
                var row = rows[next];
                next = (next + 1) % rows.Count;
                // No accuracy is set, so HasAccuracy stays false; fixes from an Android GPS
                // provider carry one.
                deliver(new Location(provider)
                {
                    Time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
                    Latitude = row[0],
                    Longitude = row[1],
                    HasAltitude = true,
                    Altitude = row[2],
                    HasSpeed = true,
                    Speed = (float)row[3],
                    HasBearing = true,
                    Bearing = (float)row[4],
                });
            }, null, period, period);
        }

        private static List<double[]> Load()
        {
            if (!Available)
                return new List<double[]>();
            return File.ReadLines(FilePath)
                .Select(line => line.Trim())
                .Where(line => line.Length > 0 && !line.StartsWith('#'))
                .Select(line => line.Split(',').Select(part => double.Parse(part.Trim(), CultureInfo.InvariantCulture)).ToArray())
                .Where(values => values.Length >= 5)
                .ToList();
        }
    }
}
