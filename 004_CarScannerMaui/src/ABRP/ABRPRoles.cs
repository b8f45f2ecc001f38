namespace CarScannerMaui.ABRP;

/// <summary>
/// What a live value stands for in ABRP telemetry. A PID's ABRP role picker shows these in this
/// order (None first, index = value).
/// </summary>
public enum ABRPRoles
{
    None = 0,
    StateOfCharge,
    StateOfHealth,
    Power,
    Voltage,
    Current,
    CellTemp,
    AuxTemp,
    IsCharging,
    Location,
    Speed,
    Heading,
    Height,
    Soh,
    Odometer,
}
