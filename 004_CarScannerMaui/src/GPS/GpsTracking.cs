namespace CarScannerMaui.GPS;

public enum GpsTrackingState { Starting, Started, Stopped, Unavailable, ProviderDisabled, PermissionDenied, Error }

public enum ServiceRunningStates { Stopped, Starting, Started }

public enum SpeedSourceKind { None, Gps }

/// <summary>Receives the fixes and state of a GPS tracking service it was added to.</summary>
public interface IGpsLocationConsumer
{
    void LocationChanged(GpsLocation location);
    void StatusChanged(GpsTrackingState state, string? message);
    void ErrorOccurred(Exception exception);
}

/// <summary>
/// The platform's location updates: they run while at least one consumer is added; a new
/// consumer gets the last fix at once.
/// </summary>
public interface IGpsTrackingService
{
    GpsLocation? LastLocation { get; }
    ServiceRunningStates CurrentStatus { get; }
    event EventHandler<GpsLocation>? LocationReceived;
    event EventHandler<GpsTrackingStatusChangedEventArgs>? StatusChanged;
    event EventHandler<Exception>? ErrorOccurred;
    Task AddConsumer(IGpsLocationConsumer consumer);
    Task RemoveConsumer(IGpsLocationConsumer consumer);
}
