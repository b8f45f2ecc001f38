/*
 * Builds Delphi KWP units from a name and a header, choosing the session command and response
 * header from the header's first byte.
 */
using CarScannerMaui.CSCode;
using CarScannerMaui.DTC;
using CarScannerMaui.OBD2;
using System.Collections.Generic;

namespace CarScannerMaui.ECUModels;

internal class DelphiKWP_ECU : BaseKWPECU
{
    public DelphiKWP_ECU(string name, string header)
    {
        this.Name = name;
        RequestHeader = header;
        // The header needs at least two characters. "81" matches first, so it never reaches the
        // broader "8" test. "C0" gives 10C0 and C0F1, while "A8" falls through to 10C1 and A8F9.
        string headerFirstByte = header.Substring(0, 2);
        if (headerFirstByte.StartsWith("81"))
        {
            OpenSessionCommands = ["1081"];
            ResponseHeader = headerFirstByte + "F1";
        }
        else if (headerFirstByte.StartsWith("C0") || headerFirstByte.StartsWith("8"))
        {
            OpenSessionCommands = ["10C0"];
            ResponseHeader = headerFirstByte + "F1";
        }
        else
        {
            OpenSessionCommands = ["10C1"];
            ResponseHeader = headerFirstByte + "F9";
        }
    }

    public static IReadOnlyList<IECU> ECUs { get; } = [
        new DelphiKWP_ECU(PendingResultsPage.ECU_MONITORING, "C0"),
        new DelphiKWP_ECU(PendingResultsPage.ECU_TRANSMISSION,"C1"),
        new DelphiKWP_ECU(PendingResultsPage.ECU_CLUSTER,  "A8"),
        new DelphiKWP_ECU(PendingResultsPage.ECU_INFOTAIN, "AC"),
        ];
}
