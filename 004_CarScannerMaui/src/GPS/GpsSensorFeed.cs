using CarScannerMaui.OBD2.PIDS;
using CarScannerMaui.OBD2.PIDS.CalculatedPIDs.Common;

namespace CarScannerMaui.GPS;

/// <summary>
/// Hands the location fixes of the platform's GPS tracking service to the GPS sensors: speed
/// (km/h) to PID_GPSSpeed, altitude (m) to PID_GPSAltitude, the position to a running recording. The sensors stop being available when
/// tracking stops or fails.
/// </summary>
public sealed class GpsSensorFeed : IGpsLocationConsumer
{
    public static GpsSensorFeed Instance { get; } = new();

    public Task Start(IGpsTrackingService service) => service.AddConsumer(this);

    public Task Stop(IGpsTrackingService service) => service.RemoveConsumer(this);

    public void LocationChanged(GpsLocation location)
    {
        if (location.SpeedKmH is double kmh)
            (PIDsLocator.Find(PIDCodesReference.GPSSpeed) as PID_GPSSpeed)?.ReportSpeed(kmh);
        if (location.AltitudeMeters is double altitude)
            (PIDsLocator.Find(nameof(PID_GPSAltitude)) as PID_GPSAltitude)?.ReportAltitude(altitude);
        DataRecorder.DataRecorderSession.AddPosition(location.Latitude, location.Longitude);
        Services.ServiceHelper.GetService<Abrp.AbrpSendService>()?.AddLocation(location.Latitude, location.Longitude, location.AltitudeMeters, location.CourseDegrees);
    }

    public void StatusChanged(GpsTrackingState state, string? message)
    {
        if (state is GpsTrackingState.Started or GpsTrackingState.Starting)
            return;
        if (PIDsLocator.Find(PIDCodesReference.GPSSpeed) is { } speed)
            speed.IsAvailable = false;
        if (PIDsLocator.Find(nameof(PID_GPSAltitude)) is { } altitude)
            altitude.IsAvailable = false;
    }

    public void ErrorOccurred(Exception exception) => StatusChanged(GpsTrackingState.Error, exception.Message);
}
