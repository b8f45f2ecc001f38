using CarScannerMaui.ABRP;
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
    private static readonly Dictionary<byte, (ABRPRoles Role, Units Units, int Length, Func<byte[], double> Decode)> StandardPids = new()
    {
        [0x0D] = (ABRPRoles.Speed, Units.kmh, 1, a => a[0]),
        [0x5B] = (ABRPRoles.StateOfCharge, Units.percent, 1, a => a[0] * 100.0 / 255),
        [0x42] = (ABRPRoles.Voltage, Units.V, 2, a => (a[0] * 256 + a[1]) / 1000.0),
        [0x46] = (ABRPRoles.AuxTemp, Units.degC, 1, a => a[0] - 40),
    };

    /// <summary>A decoded reply (service byte first): a 41 reply of a listed PID goes to ABRP.</summary>
    public static void OnDecoded(byte[] data)
    {
        if (data is not { Length: >= 3 } || data[0] != 0x41 || !StandardPids.TryGetValue(data[1], out var pid) || data.Length < 2 + pid.Length)
            return;
        ServiceHelper.GetService<AbrpSendService>()?.AddValue(pid.Decode(data[2..]), pid.Units, pid.Role);
    }
}
