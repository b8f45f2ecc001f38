/*
 * Delivers location fixes from the Google Play services fused location provider to registered
 * consumers and to three public events. The first consumer added while stopped triggers permission
 * and location-service checks, builds a high-accuracy one-second request and registers a callback
 * on the main looper. Removing the last consumer removes the updates. All start and stop work is
 * serialized by a one-slot semaphore taken in AddConsumer and RemoveConsumer, while callbacks read
 * a copy-on-write consumer array without locking. The callback hands each fix to
 * OnPlatformLocation, which converts it, stores it as LastLocation and sends it out, and
 * availability changes become status notifications.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Content;
using Android.Gms.Location;
using Android.Locations;
using Android.OS;
using CarScannerMaui.GPS;
using AndroidLocation = global::Android.Locations.Location;
using ContextCompat = AndroidX.Core.Content.ContextCompat;
using Permission = global::Android.Content.PM.Permission;

namespace CarScannerMaui.Droid.Services
{
    public class AndroidGpsTrackingServiceGMS : Java.Lang.Object, IGpsTrackingService
    {
        private readonly Context _context;
        /// <summary>
        /// The fused client requests and removes updates. The LocationManager is used only for the
        /// location-enabled checks.
        /// </summary>
        private readonly IFusedLocationProviderClient _fusedClient;
        private readonly LocationManager _locationManager;
        /// <summary>
        /// Non-null only between a successful RequestLocationUpdatesAsync and the next stop or
        /// failed start.
        /// </summary>
        private LocationCallbackImpl? _locationCallback;
        /// <summary>
        /// Request parameters: one update per second, never faster than every 500 ms (IntervalMs /
        /// 2), no batching delay and no distance filter.
        /// </summary>
        private const long IntervalMs = 1000;
        private const long MinUpdateIntervalMs = IntervalMs / 2;
        private const long MaxUpdateDelayMs = 0;
        private const float MinUpdateDistanceMeters = 0;
        private ServiceRunningStates _currentStatus = ServiceRunningStates.Stopped;
        private readonly object _sync = new();
        private readonly object _consumerListLock = new();
        private readonly List<IGpsLocationConsumer> _consumers = new(capacity: 2);
        private readonly SemaphoreSlim _lifecycleGate = new(1, 1);

        // Stable snapshot for lock-free iteration in the callback hot path.
        // Always replaced (never mutated in place) under _consumerListLock.
        private IGpsLocationConsumer[] _consumersSnapshot = [];

        public AndroidGpsTrackingServiceGMS()
        {
            _context = AndroidHelper.GetContext()!;
            _fusedClient = LocationServices.GetFusedLocationProviderClient(_context);
            _locationManager = (LocationManager)_context.GetSystemService(Context.LocationService)!;
        }

        /// <summary>
        /// Last converted fix. It is not cleared on stop, so a consumer added in a later session
        /// gets the previous session's fix replayed.
        /// </summary>
        public GpsLocation? LastLocation { get; private set; }
        public event EventHandler<GpsLocation>? LocationReceived;
        public event EventHandler<GpsTrackingStatusChangedEventArgs>? StatusChanged;
        public event EventHandler<Exception>? ErrorOccurred;

        /// <summary>
        /// Runs only under _lifecycleGate from AddConsumer. Only the permission and the general
        /// location switch are checked before requesting updates. Every exception, including one
        /// from the awaited request, ends in Stopped with the state from MapExceptionToState and is
        /// not rethrown.
        /// </summary>
        private async Task EnsureStartedCoreAsync(CancellationToken cancellationToken = default)
        {
            if (CurrentStatus != ServiceRunningStates.Stopped)
            {
                return;
            }

            SetCurrentStatus(ServiceRunningStates.Starting);
            RaiseStatus(GpsTrackingState.Starting);

            try
            {
                cancellationToken.ThrowIfCancellationRequested();

                EnsureLocationPermissionGranted();
                EnsureLocationServicesEnabled();

                var locationRequest = BuildLocationRequest();
                var callback = new LocationCallbackImpl(this);

                // Awaited so that the callback is stored only after the request task completes.
                // Updates arrive on the main looper.
                await _fusedClient.RequestLocationUpdatesAsync(
                    locationRequest,
                    callback,
                    Looper.MainLooper).ConfigureAwait(false);

                // Stored after the request completes, so a failed request never leaves a callback
                // for EnsureStoppedCoreAsync to remove.
                _locationCallback = callback;
                bool hasClientsNow;
                lock (_consumerListLock)
                {
                    hasClientsNow = _consumers.Count > 0;
                }

                // If the list is empty by now, the registration is undone immediately rather than
                // tracking with no consumers.
                if (hasClientsNow)
                {
                    SetCurrentStatus(ServiceRunningStates.Started);
                    RaiseStatus(GpsTrackingState.Started);
                }
                else
                {
                    await EnsureStoppedCoreAsync(cancellationToken).ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                _locationCallback = null;

                SetCurrentStatus(ServiceRunningStates.Stopped);
                RaiseStatus(MapExceptionToState(ex), ex.Message);
                NotifyError(ex);
            }
        }

        /// <summary>
        /// Raises the event, then calls each consumer's ErrorOccurred from the snapshot. Consumer
        /// failures are dropped, so reporting one error can never trigger another.
        /// </summary>
        private void NotifyError(Exception ex)
        {
            ErrorOccurred?.Invoke(this, ex);

            var snapshot = _consumersSnapshot;
            foreach (var consumer in snapshot)
            {
                try
                {
                    consumer?.ErrorOccurred(ex);
                }
                catch (Exception)
                {
                    // Consumer exceptions must not break tracking pipeline
                }
            }
        }

        /// <summary>
        /// Returns at once when already Stopped. The callback field is cleared before the removal
        /// is awaited. The finally sets and raises Stopped even if RemoveLocationUpdatesAsync
        /// throws, so the service never stays Started after a stop.
        /// </summary>
        private async Task EnsureStoppedCoreAsync(CancellationToken cancellationToken = default)
        {
            if (CurrentStatus == ServiceRunningStates.Stopped)
            {
                return;
            }

            var callback = _locationCallback;
            _locationCallback = null;

            try
            {
                if (callback is not null)
                {
                    await _fusedClient.RemoveLocationUpdatesAsync(callback).ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                NotifyError(ex);
            }
            finally
            {
                SetCurrentStatus(ServiceRunningStates.Stopped);
                RaiseStatus(GpsTrackingState.Stopped);
            }
        }

        /// <summary>
        /// Asks for high accuracy at IntervalMs. SetWaitForAccurateLocation(true) lets the provider
        /// hold back the first fix until an accurate one is available. A max delay of 0 asks for
        /// fixes without batching.
        /// </summary>
        private LocationRequest BuildLocationRequest()
        {
            return new LocationRequest.Builder(
                    Priority.PriorityHighAccuracy,
                    IntervalMs)
                .SetMinUpdateIntervalMillis(MinUpdateIntervalMs)
                .SetMinUpdateDistanceMeters(MinUpdateDistanceMeters)
                .SetMaxUpdateDelayMillis(MaxUpdateDelayMs)
                .SetWaitForAccurateLocation(true)
                .Build();
        }

        private void EnsureLocationPermissionGranted()
        {
            var granted = ContextCompat.CheckSelfPermission(
                _context,
                Android.Manifest.Permission.AccessFineLocation) == Permission.Granted;

            if (granted)
            {
                return;
            }

            throw new UnauthorizedAccessException("ACCESS_FINE_LOCATION permission is not granted.");
        }

        /// <summary>
        /// From Android P the single location switch decides. Earlier, either the GPS or the
        /// network provider being on counts as enabled. Failure throws InvalidOperationException,
        /// which maps to ProviderDisabled.
        /// </summary>
        private void EnsureLocationServicesEnabled()
        {
            if ((int)Build.VERSION.SdkInt >= (int)BuildVersionCodes.P)
            {
                if (!_locationManager.IsLocationEnabled)
                {
                    throw new InvalidOperationException("Location services are disabled.");
                }

                return;
            }

            var gpsEnabled = _locationManager.IsProviderEnabled(LocationManager.GpsProvider);
            var networkEnabled = _locationManager.IsProviderEnabled(LocationManager.NetworkProvider);

            if (!gpsEnabled && !networkEnabled)
            {
                throw new InvalidOperationException("Location services are disabled.");
            }
        }

        /// <summary>
        /// Called on the main looper for each fix from the callback. A platform time of 0 or less
        /// becomes the current UTC time in milliseconds, so TimestampUtc is never the Unix epoch.
        /// LastLocation is set before any handler runs.
        /// </summary>
        private void OnPlatformLocation(AndroidLocation androidLocation)
        {
            try
            {
                var timestampMs = androidLocation.Time;
                if (timestampMs <= 0)
                {
                    timestampMs = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
                }

                var shared = ConvertLocation(androidLocation, timestampMs);
                LastLocation = shared;

                LocationReceived?.Invoke(this, shared);

                // Consumer exceptions are swallowed without any error notification, so one failing
                // consumer neither stops the loop nor reaches the outer catch.
                try
                {
                    var snapshot = _consumersSnapshot;
                    foreach (var consumer in snapshot)
                    {
                        try
                        {
                            consumer?.LocationChanged(shared);
                        }
                        catch (Exception)
                        {
                            // Consumer exceptions must not break tracking pipeline
                        }
                    }
                }
                catch
                {
                    // Consumer notification errors must not affect GPS service
                }
            }
            catch (Exception ex)
            {
                // Reached only for a conversion failure or a throwing LocationReceived handler. It
                // reports Error but leaves CurrentStatus and the registration unchanged.
                RaiseStatus(GpsTrackingState.Error, ex.Message);
                NotifyError(ex);
            }
        }

        /// <summary>
        /// Only sends notifications and leaves CurrentStatus as it is. For example, false raises
        /// Unavailable with a message while the service stays Started, and true raises Started with
        /// no message.
        /// </summary>
        private void OnLocationAvailabilityChanged(bool isAvailable)
        {
            RaiseStatus(
                isAvailable ? GpsTrackingState.Started : GpsTrackingState.Unavailable,
                isAvailable ? null : "Location temporarily unavailable.");
        }

        /// <summary>
        /// Optional readings become null unless their Has flag is set. Vertical and speed accuracy
        /// are read only on Android O or later. SpeedSource is Gps exactly when speed is present.
        /// </summary>
        private GpsLocation ConvertLocation(AndroidLocation src, long timestampMs)
        {
            double? altitude = src.HasAltitude ? src.Altitude : null;
            double? speed = src.HasSpeed ? src.Speed : null;
            double? bearing = src.HasBearing ? src.Bearing : null;
            double? hAcc = src.HasAccuracy ? src.Accuracy : null;

            double? vAcc = null;
            double? spdAcc = null;

            if ((int)Android.OS.Build.VERSION.SdkInt >= (int)BuildVersionCodes.O)
            {
                if (src.HasVerticalAccuracy)
                {
                    vAcc = src.VerticalAccuracyMeters;
                }

                if (src.HasSpeedAccuracy)
                {
                    spdAcc = src.SpeedAccuracyMetersPerSecond;
                }
            }

            return new GpsLocation
            {
                TimestampUtc = DateTimeOffset.FromUnixTimeMilliseconds(timestampMs),
                Latitude = src.Latitude,
                Longitude = src.Longitude,
                AltitudeMeters = altitude,
                SpeedMetersPerSecond = speed,
                CourseDegrees = bearing,
                HorizontalAccuracyMeters = hAcc,
                VerticalAccuracyMeters = vAcc,
                SpeedAccuracyMetersPerSecond = spdAcc,
                SpeedSource = speed.HasValue ? SpeedSourceKind.Gps : SpeedSourceKind.None,
            };
        }

        /// <summary>
        /// Raises StatusChanged first, then notifies each consumer in the snapshot, dropping
        /// consumer failures. CurrentStatus is not changed here.
        /// </summary>
        private void RaiseStatus(GpsTrackingState state, string? message = null)
        {
            StatusChanged?.Invoke(this, new GpsTrackingStatusChangedEventArgs
            {
                State = state,
                Message = message
            });

            try
            {
                var snapshot = _consumersSnapshot;
                foreach (var consumer in snapshot)
                {
                    try
                    {
                        consumer?.StatusChanged(state, message);
                    }
                    catch (Exception)
                    {
                        // Consumer exceptions must not break tracking pipeline
                    }
                }
            }
            catch (Exception)
            {
                // Status notification errors must not affect GPS service
            }
        }

        /// <summary>
        /// Only these two exception types get specific states. Cancellation and other platform
        /// errors map to Error.
        /// </summary>
        private static GpsTrackingState MapExceptionToState(Exception ex)
        {
            return ex switch
            {
                UnauthorizedAccessException => GpsTrackingState.PermissionDenied,
                InvalidOperationException => GpsTrackingState.ProviderDisabled,
                _ => GpsTrackingState.Error
            };
        }

        /// <summary>
        /// Null and duplicate consumers are ignored, with no replay for a duplicate. A start is
        /// triggered only when this add makes the count 1 while Stopped. For example, adding A to
        /// an empty list starts tracking, while adding B next gives a count of 2 and only replays.
        /// </summary>
        public async Task AddConsumer(IGpsLocationConsumer consumer)
        {
            if (consumer is null)
            {
                return;
            }

            GpsLocation? lastLocationToReplay = null;
            bool shouldStart = false;

            await _lifecycleGate.WaitAsync().ConfigureAwait(false);
            try
            {
                lock (_consumerListLock)
                {
                    bool alreadyExists = _consumers.Contains(consumer);
                    if (!alreadyExists)
                    {
                        _consumers.Add(consumer);
                        _consumersSnapshot = _consumers.ToArray();

                        if (_consumers.Count == 1 && CurrentStatus == ServiceRunningStates.Stopped)
                        {
                            shouldStart = true;
                        }

                        // Captured inside the list lock before any start, so the replay is the fix
                        // known when the consumer joined, possibly from an earlier session.
                        lastLocationToReplay = LastLocation;
                    }
                }

                if (shouldStart)
                {
                    // Start failures are reported through notifications rather than thrown, so the
                    // consumer stays registered even when tracking did not start.
                    await EnsureStartedCoreAsync().ConfigureAwait(false);
                }
            }
            finally
            {
                _lifecycleGate.Release();
            }

            // Replayed after the gate is released, so the consumer's handler cannot hold up other
            // add or remove calls. A throw is sent to NotifyError.
            if (lastLocationToReplay is not null)
            {
                try
                {
                    consumer.LocationChanged(lastLocationToReplay);
                }
                catch (Exception publishEx)
                {
                    NotifyError(publishEx);
                }
            }
        }

        /// <summary>
        /// Removing an unknown consumer keeps the snapshot, but still stops tracking if the list is
        /// empty and status is not Stopped. The stop is awaited outside the list lock but inside
        /// the gate.
        /// </summary>
        public async Task RemoveConsumer(IGpsLocationConsumer consumer)
        {
            if (consumer is null)
            {
                return;
            }

            bool shouldStop = false;

            await _lifecycleGate.WaitAsync().ConfigureAwait(false);
            try
            {
                lock (_consumerListLock)
                {
                    if (_consumers.Remove(consumer))
                    {
                        _consumersSnapshot = _consumers.ToArray();
                    }

                    if (_consumers.Count == 0 && CurrentStatus != ServiceRunningStates.Stopped)
                    {
                        shouldStop = true;
                    }
                }

                if (shouldStop)
                {
                    await EnsureStoppedCoreAsync().ConfigureAwait(false);
                }
            }
            finally
            {
                _lifecycleGate.Release();
            }
        }
                /// <summary>
                /// Read under _sync and written only through SetCurrentStatus.
                /// </summary>
                public ServiceRunningStates CurrentStatus
        {
            get
            {
                lock (_sync)
                {
                    return _currentStatus;
                }
            }
        }

        private void SetCurrentStatus(ServiceRunningStates status)
        {
            lock (_sync)
            {
                _currentStatus = status;
            }
        }

        /// <summary>
        /// Held by the fused client, with only a weak reference to the service, so callbacks that
        /// arrive after the service has been collected are dropped.
        /// </summary>
        private sealed class LocationCallbackImpl : LocationCallback
        {
            private readonly WeakReference<AndroidGpsTrackingServiceGMS> _ownerRef;

            public LocationCallbackImpl(AndroidGpsTrackingServiceGMS owner) : base()
            {
                _ownerRef = new(owner);
            }

            /// <summary>
            /// A result can carry several fixes, and each non-null one is processed in list order.
            /// A null result is ignored.
            /// </summary>
            public override void OnLocationResult(LocationResult result)
            {
                base.OnLocationResult(result);

                if (!_ownerRef.TryGetTarget(out var owner))
                {
                    return;
                }

                if (result is null)
                {
                    return;
                }

                foreach (var location in result.Locations)
                {
                    if (location is not null)
                    {
                        owner.OnPlatformLocation(location);
                    }
                }
            }

            public override void OnLocationAvailability(LocationAvailability? availability)
            {
                base.OnLocationAvailability(availability);

                if (!_ownerRef.TryGetTarget(out var owner))
                {
                    return;
                }

                // A null availability is treated as unavailable.
                owner.OnLocationAvailabilityChanged(availability?.IsLocationAvailable ?? false);
            }
        }
    }
}
