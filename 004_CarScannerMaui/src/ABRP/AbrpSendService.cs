using CarScannerMaui.ABRP;
using CarScannerMaui.Settings;

namespace CarScannerMaui.Abrp;

/// <summary>
/// ABRP telemetry's entry for the live loop: the loop hands over every value of a PID that has an
/// ABRP role (AddValue) and every location fix (AddLocation). While the ABRP telemetry setting is
/// on they go into a buffer that posts them in batches; while it is off they are dropped and any
/// queued ones with them.
/// </summary>
public sealed class AbrpSendService : IDisposable
{
    private readonly object _sync = new();
    private AbrpTelemetryBuffer? _buffer;

    /// <summary>The last live value handed over for each role (the ABRP PIDs page shows them).</summary>
    public System.Collections.Concurrent.ConcurrentDictionary<ABRPRoles, (double Value, UnitsHelper.Units Units)> LastValues { get; } = new();

    /// <summary>A live value in its own units; roles the upload does not carry are ignored.</summary>
    public void AddValue(double value, UnitsHelper.Units units, ABRPRoles role)
    {
        if (role == ABRPRoles.None)
            return;
        lock (_sync)
        {
            LastValues[role] = (value, units);
            try
            {
                CurrentBuffer()?.AddValueWithUnitsConversion(value, units, role);
            }
            catch (ArgumentException ex)
            {
                // The PID's unit is not one of the role's quantity (for example a speed in °C).
                System.Diagnostics.Debug.WriteLine($"[ABRP] {role}: {ex.Message}");
            }
        }
    }

    /// <summary>A location fix: latitude and longitude in degrees, height in meters, course in degrees.</summary>
    public void AddLocation(double? latitude, double? longitude, double? height, double? course)
    {
        lock (_sync)
            CurrentBuffer()?.AddLocationData(latitude, longitude, height, course);
    }

    /// <summary>
    /// Drops the buffer (and its queued points) after the settings were restored; the next value
    /// starts a new one with the settings as they now stand (API key, telemetry URL).
    /// </summary>
    public void Restore()
    {
        lock (_sync)
        {
            _buffer?.Dispose();
            _buffer = null;
        }
    }

    public void Dispose() => Restore();

    private AbrpTelemetryBuffer? CurrentBuffer()
    {
        if (!SharedSettings.Instance.ABRP.AbrpTelemetryAPI)
        {
            _buffer?.Dispose();
            _buffer = null;
            return null;
        }
        return _buffer ??= new AbrpTelemetryBuffer();
    }
}
