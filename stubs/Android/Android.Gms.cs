// Stand-in for Google Play services (Android.Gms.*): the fused location provider (fed by the same
// route replay as the GPS provider), Play services availability, and the ads view, which shows nothing.
using Android.Content;
using Android.Locations;
using Android.OS;

namespace Android.Gms.Common
{
    public static class ConnectionResult
    {
        public const int Success = 0;
        public const int ServiceMissing = 1;
    }

    public sealed class GoogleApiAvailability : Java.Lang.Object
    {
        private GoogleApiAvailability()
        {
        }

        public static GoogleApiAvailability Instance { get; } = new();

        /// <summary>The stand-in's Play services (the fused location provider) are present.</summary>
        public int IsGooglePlayServicesAvailable(Context context) => ConnectionResult.Success;
    }
}

namespace Android.Gms.Location
{
    public static class Priority
    {
        public const int PriorityHighAccuracy = 100;
        public const int PriorityBalancedPowerAccuracy = 102;
    }

    public sealed class LocationRequest : Java.Lang.Object
    {
        private LocationRequest(int priority, long intervalMillis)
        {
            Priority = priority;
            IntervalMillis = intervalMillis;
        }

        public int Priority { get; }

        public long IntervalMillis { get; }

        public sealed class Builder : Java.Lang.Object
        {
            private readonly int _priority;
            private readonly long _interval;

            public Builder(int priority, long intervalMillis)
            {
                _priority = priority;
                _interval = intervalMillis;
            }

            /// <summary>
            /// These four setters ignore their arguments, unlike Google's builder. Only the
            /// priority and interval given to the constructor reach the request, so updates come at
            /// that interval however these are set.
            /// </summary>
            public Builder SetMinUpdateIntervalMillis(long millis) => this;

            public Builder SetMinUpdateDistanceMeters(float meters) => this;

            public Builder SetMaxUpdateDelayMillis(long millis) => this;

            public Builder SetWaitForAccurateLocation(bool wait) => this;

            public LocationRequest Build() => new(_priority, _interval);
        }
    }

    public sealed class LocationResult : Java.Lang.Object
    {
        internal LocationResult(IList<Android.Locations.Location> locations)
        {
            Locations = locations;
        }

        public IList<Android.Locations.Location> Locations { get; }
    }

    public sealed class LocationAvailability : Java.Lang.Object
    {
        internal LocationAvailability(bool available)
        {
            IsLocationAvailable = available;
        }

        public bool IsLocationAvailable { get; }
    }

    public abstract class LocationCallback : Java.Lang.Object
    {
        public virtual void OnLocationResult(LocationResult result)
        {
        }

        public virtual void OnLocationAvailability(LocationAvailability availability)
        {
        }
    }

    public interface IFusedLocationProviderClient : Android.Runtime.IJavaObject
    {
        Task RequestLocationUpdatesAsync(LocationRequest request, LocationCallback callback, Looper looper);

        Task RemoveLocationUpdatesAsync(LocationCallback callback);
    }

    public static class LocationServices
    {
        private static readonly FusedLocationProviderClient Client = new();

        public static IFusedLocationProviderClient GetFusedLocationProviderClient(Context context) => Client;

        private sealed class FusedLocationProviderClient : Java.Lang.Object, IFusedLocationProviderClient
        {
            private readonly Dictionary<LocationCallback, IDisposable> _updates = new();

            public Task RequestLocationUpdatesAsync(LocationRequest request, LocationCallback callback, Looper looper)
            {
                RemoveLocationUpdatesAsync(callback);
                var post = looper ?? Looper.MainLooper;
                bool available = RouteReplay.Available;
                post.Post(() => callback.OnLocationAvailability(new LocationAvailability(available)));
                var updates = RouteReplay.Start("fused", request.IntervalMillis,
                    location => post.Post(() => callback.OnLocationResult(new LocationResult(new List<Android.Locations.Location> { location }))));
                lock (_updates)
                    _updates[callback] = updates;
                return Task.CompletedTask;
            }

            public Task RemoveLocationUpdatesAsync(LocationCallback callback)
            {
                IDisposable updates;
                lock (_updates)
                    _updates.Remove(callback, out updates);
                updates?.Dispose();
                return Task.CompletedTask;
            }
        }
    }
}

namespace Android.Gms.Ads
{
    public class AdListener : Java.Lang.Object
    {
    }

    /// <summary>A banner that never has an ad to show.</summary>
    public class AdView : Java.Lang.Object
    {
        public AdListener AdListener { get; set; }

        public void Destroy()
        {
            AdListener = null;
        }
    }
}
