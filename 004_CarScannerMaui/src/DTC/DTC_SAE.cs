using CarScannerMaui.OBD2;

namespace CarScannerMaui.DTC;

/// <summary>
/// Decodes the trouble-code replies: J1979 modes 03/07/0A (43/47/4A; on CAN the first data byte is
/// the count, on the K-line three 2-byte codes per message padded with 00 00), KWP2000 17/18
/// (57/58 count [hi lo status]*) and UDS 19 02 (59 02 mask [hi mid lo status]*).
/// </summary>
public static class DTC_SAE
{
    /// <summary>The SAE J2012 text of a 2-byte code: 0x01 0x33 gives "P0133", 0xC1 0x55 "U0155".</summary>
    public static string CodeText(byte hi, byte lo) =>
        "PCBU"[hi >> 6] + ((hi >> 4) & 3).ToString() + (hi & 0x0F).ToString("X") + lo.ToString("X2");

    /// <summary>The codes in one ECU's reply; empty for a reply that is no DTC list.</summary>
    public static List<DTCItemV2> From(OBDRequest request, byte[] data)
    {
        var list = new List<DTCItemV2>();
        if (data == null || data.Length < 1)
            return list;
        int protocol = request?.Protocol?.Number ?? 0;
        bool isEngine = request?.ResponseHeader is "7E8" or "18DAF110";
        switch (data[0])
        {
            case 0x43:
            case 0x47:
            case 0x4A:
            {
                int status = data[0] switch
                {
                    0x47 => DTCStatusHelper.PendingDTC,
                    _ => DTCStatusHelper.ConfirmedDTC,
                };
                // CAN: 43 count [hi lo]*; K-line: 43 [hi lo]x3 with 00 00 padding.
                bool counted = request?.Protocol?.IsCAN ?? (data.Length >= 2 && data.Length == 2 + 2 * data[1]);
                for (int i = counted ? 2 : 1; i + 1 < data.Length; i += 2)
                {
                    if (data[i] == 0 && data[i + 1] == 0)
                        continue;
                    var dtc = new DTCItemV2(request?.ModuleID ?? "", true);
                    dtc.SetDtcInfo([data[i], data[i + 1]], isEngine, protocol, status);
                    dtc.PreventReset = data[0] == 0x4A;
                    list.Add(dtc);
                }
                break;
            }
            case 0x57:
            case 0x58:
                for (int i = 2; i + 2 < data.Length; i += 3)
                {
                    var dtc = new DTCItemV2(request?.ModuleID ?? "", true);
                    dtc.SetDtcInfo([data[i], data[i + 1]], isEngine, protocol, DTCStatusHelper.FromKWPStatus(data[i + 2]));
                    list.Add(dtc);
                }
                break;
            case 0x59 when data.Length >= 3 && data[1] is 0x02 or 0x0A or 0x0F or 0x13 or 0x15 or 0x17:
                for (int i = 3; i + 3 < data.Length; i += 4)
                {
                    var dtc = new DTCItemV2(request?.ModuleID ?? "", true);
                    dtc.SetDtcInfo([data[i], data[i + 1], data[i + 2]], isEngine, protocol, data[i + 3]);
                    list.Add(dtc);
                }
                break;
        }
        return list;
    }
}

/// <summary>
/// The code texts: the system from the SAE J2012 code groups, the description from the generic
/// (SAE-defined) codes the app knows; a code it does not know has no description.
/// </summary>
public static class DTCDescriptions
{
    private static readonly Dictionary<string, string> Generic = new()
    {
        ["P0100"] = "Mass or Volume Air Flow Circuit Malfunction",
        ["P0101"] = "Mass or Volume Air Flow Circuit Range/Performance",
        ["P0110"] = "Intake Air Temperature Circuit Malfunction",
        ["P0115"] = "Engine Coolant Temperature Circuit Malfunction",
        ["P0120"] = "Throttle Position Sensor/Switch A Circuit Malfunction",
        ["P0128"] = "Coolant Thermostat (Coolant Temperature Below Thermostat Regulating Temperature)",
        ["P0130"] = "O2 Sensor Circuit Malfunction (Bank 1 Sensor 1)",
        ["P0133"] = "O2 Sensor Circuit Slow Response (Bank 1 Sensor 1)",
        ["P0171"] = "System Too Lean (Bank 1)",
        ["P0172"] = "System Too Rich (Bank 1)",
        ["P0174"] = "System Too Lean (Bank 2)",
        ["P0175"] = "System Too Rich (Bank 2)",
        ["P0300"] = "Random/Multiple Cylinder Misfire Detected",
        ["P0301"] = "Cylinder 1 Misfire Detected",
        ["P0302"] = "Cylinder 2 Misfire Detected",
        ["P0303"] = "Cylinder 3 Misfire Detected",
        ["P0304"] = "Cylinder 4 Misfire Detected",
        ["P0325"] = "Knock Sensor 1 Circuit Malfunction (Bank 1 or Single Sensor)",
        ["P0335"] = "Crankshaft Position Sensor A Circuit Malfunction",
        ["P0340"] = "Camshaft Position Sensor Circuit Malfunction",
        ["P0400"] = "Exhaust Gas Recirculation Flow Malfunction",
        ["P0420"] = "Catalyst System Efficiency Below Threshold (Bank 1)",
        ["P0430"] = "Catalyst System Efficiency Below Threshold (Bank 2)",
        ["P0440"] = "Evaporative Emission Control System Malfunction",
        ["P0442"] = "Evaporative Emission Control System Leak Detected (small leak)",
        ["P0455"] = "Evaporative Emission Control System Leak Detected (gross leak)",
        ["P0500"] = "Vehicle Speed Sensor Malfunction",
        ["P0505"] = "Idle Control System Malfunction",
        ["P0562"] = "System Voltage Low",
        ["P0563"] = "System Voltage High",
        ["P0600"] = "Serial Communication Link Malfunction",
        ["P0700"] = "Transmission Control System Malfunction",
        ["P0715"] = "Input/Turbine Speed Sensor Circuit Malfunction",
        ["P0730"] = "Incorrect Gear Ratio",
        ["P0740"] = "Torque Converter Clutch Circuit Malfunction",
        ["U0001"] = "High Speed CAN Communication Bus",
        ["U0100"] = "Lost Communication With ECM/PCM A",
        ["U0101"] = "Lost Communication With TCM",
        ["U0121"] = "Lost Communication With Anti-Lock Brake System (ABS) Control Module",
        ["U0140"] = "Lost Communication With Body Control Module",
        ["U0151"] = "Lost Communication With Restraints Control Module",
        ["U0155"] = "Lost Communication With Instrument Panel Cluster (IPC) Control Module",
    };

    /// <summary>The system a code belongs to and its description ("" when the app does not know it).</summary>
    public static (string System, string Description) Lookup(string code)
    {
        if (string.IsNullOrEmpty(code) || code.Length < 5)
            return ("", "");
        string system = code[0] switch
        {
            'P' => code[1..3] switch
            {
                "00" or "01" or "02" => "Fuel and air metering",
                "03" => "Ignition system or misfire",
                "04" => "Auxiliary emission controls",
                "05" => "Vehicle speed, idle control and auxiliary inputs",
                "06" => "Computer and auxiliary outputs",
                "07" or "08" or "09" => "Transmission",
                _ => code[1] is '1' or '3' ? "Powertrain (manufacturer specific)" : "Powertrain",
            },
            'C' => "Chassis",
            'B' => "Body",
            _ => "Network communication",
        };
        return (system, Generic.GetValueOrDefault(code, ""));
    }
}
