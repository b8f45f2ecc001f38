using CarScannerMaui.ABRP;
using CarScannerMaui.OBD2.PIDS;
using CarScannerMaui.Services;
using static CarScannerMaui.UnitsHelper;

namespace CarScannerMaui.Abrp;

/// <summary>
/// Hands the reader's decoded standard replies to ABRP telemetry (AbrpSendService.AddValue) for
/// the mode 01 PIDs with a standard ABRP role: vehicle speed, hybrid battery charge, module
/// voltage and ambient temperature. It stands where the sensor model's polling loop will hand
/// over its PIDs' values.
/// </summary>
public static class AbrpLiveFeed
{
    private static readonly Dictionary<byte, (ABRPRoles Role, Units Units)> StandardPids = new()
    {
        [0x0D] = (ABRPRoles.Speed, Units.kmh),
        [0x5B] = (ABRPRoles.StateOfCharge, Units.percent),
        [0x42] = (ABRPRoles.Voltage, Units.V),
        [0x46] = (ABRPRoles.AuxTemp, Units.degC),
    };

    /// <summary>A decoded reply (service byte first): a 41 reply of a listed PID goes to ABRP.</summary>
    public static void OnDecoded(byte[] data)
    {
        if (data is not { Length: >= 3 } || data[0] != 0x41 || !StandardPids.TryGetValue(data[1], out var pid))
            return;
        var sensor = StandardPIDs.Table.First(r => r.Pid == data[1]);
        if (data.Length < 2 + sensor.Bytes)
            return;
        ServiceHelper.GetService<AbrpSendService>()?.AddValue(sensor.Formula(data[2..]), pid.Units, pid.Role);
    }
}
