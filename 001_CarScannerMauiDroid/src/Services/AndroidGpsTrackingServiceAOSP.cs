/*
 * Streams GPS fixes from the Android LocationManager's GPS provider to registered consumers and to
 * three public events. AddConsumer and RemoveConsumer serialize on a one-slot semaphore, so
 * starting and stopping never overlap. The first consumer added while stopped triggers permission
 * and provider checks and registers a listener, and removing the last consumer unregisters it. The
 * platform listener hands each fix to OnPlatformLocation, which converts it, stores it as
 * LastLocation and sends it to a copy-on-write consumer array that is read without locking. Status
 * and error notifications go out the same way, and each consumer's exceptions are caught
 * separately.
 */
using Android.Content;
using Android.Locations;
using Android.OS;
using Android.Runtime;
using CarScannerMaui.GPS;
using ContextCompat = AndroidX.Core.Content.ContextCompat;

namespace CarScannerMaui.Droid.Services
{
    public class AndroidGpsTrackingServiceAOSP : Java.Lang.Object, IGpsTrackingService
    {
        private readonly Context _context;
        private readonly LocationManager _locationManager;

        /// <summary>
        /// Set only after RequestLocationUpdates succeeds and cleared before RemoveUpdates, so it
        /// is null whenever tracking is stopped or a start failed.
        /// </summary>
        private GpsLocationListener? _locationListener;
        /// <summary>
        /// Most recent converted fix, read and written through LastLocation under _sync. A stop
        /// does not clear it, so a consumer added in a later session still gets it replayed.
        /// </summary>
        private GpsLocation? _lastLocation;

        /// <summary>
        /// One-second minimum interval with no minimum movement, so the platform applies no
        /// distance filter to updates.
        /// </summary>
        private const long MinTimeMs = 1000L;
        private const float MinDistanceMeters = 0f;

        /// <summary>
        /// Moves from Stopped to Starting to Started on a successful start, and back to Stopped on
        /// a stop or on any start failure. It is guarded by _sync.
        /// </summary>
        private ServiceRunningStates _currentStatus = ServiceRunningStates.Stopped;
        private readonly object _sync = new();

        /// <summary>
        /// Guards _consumers. Every change replaces _consumersSnapshot with a fresh array, so
        /// callback paths can iterate the snapshot without this lock while a concurrent add or
        /// remove builds a new one.
        /// </summary>
        private readonly object _consumerListLock = new();
        private readonly List<IGpsLocationConsumer> _consumers = new(capacity: 2);
        private IGpsLocationConsumer[] _consumersSnapshot = [];

        /// <summary>
        /// Serializes AddConsumer and RemoveConsumer, including their awaited start and stop, so
        /// two callers cannot both see Stopped and register two listeners.
        /// </summary>
        private readonly SemaphoreSlim _lifecycleGate = new(1, 1);

        /// <summary>
        /// The context and the LocationManager are resolved once here and reused for every start,
        /// stop and check.
        /// </summary>
        public AndroidGpsTrackingServiceAOSP()
        {
            _context = AndroidHelper.GetContext()!;
            _locationManager = (LocationManager)_context.GetSystemService(Context.LocationService)!;
        }

        public event EventHandler<GpsLocation>? LocationReceived;
        public event EventHandler<GpsTrackingStatusChangedEventArgs>? StatusChanged;
        public event EventHandler<Exception>? ErrorOccurred;

        /// <summary>
        /// Null and duplicate consumers are ignored. Example: with no consumers and status Stopped,
        /// adding A puts it in the list, starts tracking, then replays LastLocation to A. Adding A
        /// again returns at the duplicate check with no replay, and adding B only replays.
        /// </summary>
        public async Task AddConsumer(IGpsLocationConsumer consumer)
        {
            if (consumer is null)
            {
                return;
            }

            bool shouldStart = false;
            bool alreadyExists = false;
            GpsLocation? lastLocationToReplay = null;

            await _lifecycleGate.WaitAsync().ConfigureAwait(false);
            try
            {
                lock (_consumerListLock)
                {
                    alreadyExists = _consumers.Contains(consumer);
                    if (!alreadyExists)
                    {
                        _consumers.Add(consumer);
                        _consumersSnapshot = _consumers.ToArray();
                    }
                }

                if (alreadyExists)
                {
                    return;
                }

                // Captured under the gate, so the replay is the fix known when the consumer
                // joined. It can be a fix from an earlier tracking session.
                lastLocationToReplay = LastLocation;

                // Start only from Stopped. A status of Starting or Started means a listener is
                // already registered or being registered.
                if (CurrentStatus == ServiceRunningStates.Stopped)
                {
                    lock (_consumerListLock)
                    {
                        if (_consumers.Count > 0)
                        {
                            shouldStart = true;
                        }
                    }
                }

                if (shouldStart)
                {
                    // Start failures do not throw here. EnsureStartedCoreAsync reports them
                    // through status and error notifications, so AddConsumer completes with the
                    // consumer still registered.
                    await EnsureStartedCoreAsync().ConfigureAwait(false);
                }
            }
            finally
            {
                _lifecycleGate.Release();
            }

            // The replay runs after the gate is released, so the consumer's handler cannot hold up
            // other add or remove calls. Its exception goes to NotifyError instead of the caller.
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
        /// Removing an unknown consumer leaves the snapshot untouched, but still stops tracking if
        /// the list is empty and status is not Stopped.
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

                // The stop runs outside the list lock because it raises notifications that call
                // into consumers.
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
        /// Runs only under _lifecycleGate. Status goes to Starting before any check so observers
        /// see the attempt. The three checks run before a listener is created, so a failed check
        /// never leaves a registration behind. Any exception from the checks or from
        /// RequestLocationUpdates ends in Stopped, with a state chosen by MapExceptionToState, and
        /// is not rethrown.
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
                EnsureGpsProviderEnabled();

                var listener = new GpsLocationListener(this);

                // Below Android R the listener is called on the main Looper. From R on, the
                // executor overload runs callbacks on the context's main executor, so either way
                // OnPlatformLocation runs on the main thread.
                if ((int)Build.VERSION.SdkInt < (int)BuildVersionCodes.R)
                {
                    _locationManager.RequestLocationUpdates(
                        LocationManager.GpsProvider,
                        MinTimeMs,
                        MinDistanceMeters,
                        listener,
                        Looper.MainLooper!);
                }
                else
                {
#pragma warning disable CA1422
                    _locationManager.RequestLocationUpdates(
                        LocationManager.GpsProvider,
                        MinTimeMs,
                        MinDistanceMeters,
                        _context.MainExecutor!,
                        listener);
#pragma warning restore CA1422
                }

                // Stored only after registration succeeded, so EnsureStoppedCoreAsync only removes
                // a listener the platform accepted.
                _locationListener = listener;

                bool hasConsumers;
                lock (_consumerListLock)
                {
                    hasConsumers = _consumers.Count > 0;
                }

                // Re-checks the list after registering. If it is empty, the fresh registration is
                // undone at once rather than left running with nobody listening.
                if (hasConsumers)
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
                _locationListener = null;
                SetCurrentStatus(ServiceRunningStates.Stopped);
                RaiseStatus(MapExceptionToState(ex), ex.Message);
                NotifyError(ex);
            }
        }

        /// <summary>
        /// Returns at once when already Stopped. The listener field is cleared before
        /// RemoveUpdates. The finally sets and raises Stopped even if RemoveUpdates throws, so a
        /// failed unregistration is reported through NotifyError but never leaves the service
        /// Started.
        /// </summary>
        private Task EnsureStoppedCoreAsync(CancellationToken cancellationToken = default)
        {
            if (CurrentStatus == ServiceRunningStates.Stopped)
            {
                return Task.CompletedTask;
            }

            var listener = _locationListener;
            _locationListener = null;

            try
            {
                if (listener is not null)
                {
                    _locationManager.RemoveUpdates(listener);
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

            return Task.CompletedTask;
        }

        /// <summary>
        /// Only fine location is checked. Without it the UnauthorizedAccessException maps to
        /// PermissionDenied.
        /// </summary>
        private void EnsureLocationPermissionGranted()
        {
            var granted = ContextCompat.CheckSelfPermission(
                _context,
                Android.Manifest.Permission.AccessFineLocation) == global::Android.Content.PM.Permission.Granted;

            if (granted)
            {
                return;
            }

            throw new UnauthorizedAccessException("ACCESS_FINE_LOCATION permission is not granted.");
        }

        /// <summary>
        /// From Android P the single location-enabled switch decides. Before P, location counts as
        /// enabled when either the GPS or the network provider is on. Both failures throw
        /// InvalidOperationException, which maps to ProviderDisabled.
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
        /// Updates are requested from the GPS provider only. The previous check can pass before
        /// Android P with just the network provider on, and this check rejects that case.
        /// </summary>
        private void EnsureGpsProviderEnabled()
        {
            if (_locationManager.IsProviderEnabled(LocationManager.GpsProvider))
            {
                return;
            }

            throw new InvalidOperationException("GPS provider is disabled.");
        }

        /// <summary>
        /// Called from the listener for each fix. A platform time of zero or less is replaced by
        /// the current UTC time, e.g. Time = 0 becomes now in Unix milliseconds, so TimestampUtc is
        /// never the Unix epoch. LastLocation is updated before any handler runs, so a handler that
        /// reads it sees this fix.
        /// </summary>
        private void OnPlatformLocation(Location androidLocation)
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

                // A throwing consumer is reported only through the ErrorOccurred event, not
                // through NotifyError, so other consumers' ErrorOccurred callbacks are not called
                // for it. The loop continues with the next consumer.
                var snapshot = _consumersSnapshot;
                foreach (var consumer in snapshot)
                {
                    try
                    {
                        consumer.LocationChanged(shared);
                    }
                    catch (Exception ex)
                    {
                        ErrorOccurred?.Invoke(this, ex);
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached for a conversion failure or an exception from a LocationReceived
                // handler. It raises Error without changing CurrentStatus, so the listener stays
                // registered.
                RaiseStatus(GpsTrackingState.Error, ex.Message);
                NotifyError(ex);
            }
        }

        /// <summary>
        /// Provider enable and disable events only send notifications and leave CurrentStatus as it
        /// is. Events for providers other than GPS are ignored.
        /// </summary>
        private void OnProviderEnabled(string provider)
        {
            if (string.Equals(provider, LocationManager.GpsProvider, StringComparison.Ordinal))
            {
                RaiseStatus(GpsTrackingState.Started);
            }
        }

        private void OnProviderDisabled(string provider)
        {
            if (string.Equals(provider, LocationManager.GpsProvider, StringComparison.Ordinal))
            {
                RaiseStatus(GpsTrackingState.ProviderDisabled, "GPS provider is disabled.");
            }
        }

        /// <summary>
        /// Raised for both OutOfService and TemporarilyUnavailable reports from the listener.
        /// </summary>
        private void OnStatusUnavailable()
        {
            RaiseStatus(GpsTrackingState.Unavailable, "GPS temporarily unavailable.");
        }

        /// <summary>
        /// Each optional reading becomes null unless its Has flag is set, so a missing value is
        /// never reported as 0. Vertical and speed accuracy are read only from Android O on, so
        /// older devices get null for both. SpeedSource is Gps exactly when speed is present.
        /// </summary>
        private GpsLocation ConvertLocation(Location src, long timestampMs)
        {
            double? altitude = src.HasAltitude ? src.Altitude : null;
            double? speed = src.HasSpeed ? src.Speed : null;
            double? bearing = src.HasBearing ? src.Bearing : null;
            double? hAcc = src.HasAccuracy ? src.Accuracy : null;

            double? vAcc = null;
            double? spdAcc = null;

            if ((int)Build.VERSION.SdkInt >= (int)BuildVersionCodes.O)
            {
#pragma warning disable CA1416
                if (src.HasVerticalAccuracy)
                {
                    vAcc = src.VerticalAccuracyMeters;
                }

                if (src.HasSpeedAccuracy)
                {
                    spdAcc = src.SpeedAccuracyMetersPerSecond;
                }
#pragma warning restore CA1416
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
        /// Notifies the StatusChanged event first and then each consumer in the current snapshot. A
        /// throwing consumer goes to the ErrorOccurred event and the rest still run. CurrentStatus
        /// is not modified here, so callers set it separately.
        /// </summary>
        private void RaiseStatus(GpsTrackingState state, string? message = null)
        {
            StatusChanged?.Invoke(this, new GpsTrackingStatusChangedEventArgs
            {
                State = state,
                Message = message
            });

            var snapshot = _consumersSnapshot;
            foreach (var consumer in snapshot)
            {
                try
                {
                    consumer.StatusChanged(state, message);
                }
                catch (Exception ex)
                {
                    ErrorOccurred?.Invoke(this, ex);
                }
            }
        }

        /// <summary>
        /// Consumer exceptions are dropped here rather than sent back through error reporting,
        /// which would otherwise call this method again.
        /// </summary>
        private void NotifyError(Exception ex)
        {
            ErrorOccurred?.Invoke(this, ex);

            var snapshot = _consumersSnapshot;
            foreach (var consumer in snapshot)
            {
                try
                {
                    consumer.ErrorOccurred(ex);
                }
                catch
                {
                    // Consumer errors must not break tracking
                }
            }
        }

        /// <summary>
        /// Read under _sync, matching SetCurrentStatus, so every thread sees a consistent value.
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

        public GpsLocation? LastLocation
        {
            get
            {
                lock (_sync)
                {
                    return _lastLocation;
                }
            }
            private set
            {
                lock (_sync)
                {
                    _lastLocation = value;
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
        /// Relies on the checks throwing these exact types. A permission failure gives
        /// PermissionDenied and a disabled service or provider gives ProviderDisabled. Anything
        /// else, including cancellation, gives Error.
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
        /// Registered with LocationManager and held by the platform. It keeps only a weak reference
        /// to the service, so once the service has been collected each callback returns without
        /// doing anything.
        /// </summary>
        private sealed class GpsLocationListener : Java.Lang.Object, ILocationListener
        {
            private readonly WeakReference<AndroidGpsTrackingServiceAOSP> _ownerRef;

            public GpsLocationListener(AndroidGpsTrackingServiceAOSP owner)
            {
                _ownerRef = new(owner);
            }

            public void OnLocationChanged(Location location)
            {
                if (_ownerRef.TryGetTarget(out var owner))
                {
                    owner.OnPlatformLocation(location);
                }
            }

            /// <summary>
            /// Batched delivery: each non-null fix in the list is processed in order, as if it had
            /// been delivered alone. A null list is ignored.
            /// </summary>
            public void OnLocationChanged(IList<Location> locations)
            {
                if (!_ownerRef.TryGetTarget(out var owner))
                {
                    return;
                }

                if (locations is null)
                {
                    return;
                }

                foreach (var location in locations)
                {
                    if (location is not null)
                    {
                        owner.OnPlatformLocation(location);
                    }
                }
            }

            public void OnProviderDisabled(string? provider)
            {
                if (_ownerRef.TryGetTarget(out var owner))
                {
                    // A null provider name is passed on, but it never matches GpsProvider in the
                    // ordinal comparison, so it is ignored.
                    owner.OnProviderDisabled(provider!);
                }
            }

            public void OnProviderEnabled(string? provider)
            {
                if (_ownerRef.TryGetTarget(out var owner))
                {
                    owner.OnProviderEnabled(provider!);
                }
            }

            public void OnStatusChanged(string? provider, [GeneratedEnum] Availability status, Bundle? extras)
            {
                if (!_ownerRef.TryGetTarget(out var owner))
                {
                    return;
                }

                // OutOfService and TemporarilyUnavailable both report Unavailable. Available
                // reports Started without touching CurrentStatus. Other values are ignored.
                switch (status)
                {
                    case Availability.OutOfService:
                    case Availability.TemporarilyUnavailable:
                        owner.OnStatusUnavailable();
                        break;

                    case Availability.Available:
                        owner.RaiseStatus(GpsTrackingState.Started);
                        break;
                }
            }

            /// <summary>
            /// Flush completion is ignored.
            /// </summary>
            public void OnFlushComplete(int requestCode)
            {
            }
        }
    }
}
