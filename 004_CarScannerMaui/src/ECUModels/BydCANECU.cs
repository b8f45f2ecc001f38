/*
 * Defines units on 11-bit CAN from a name and a numeric request id; the response id is eight above
 * the request id. The session, read and clear commands are either derived from the open-session
 * text or given per unit. The list also holds one Mercedes unit and one XPENG unit.
 */
using CarScannerMaui.CSCode;
using CarScannerMaui.DTC;
using CarScannerMaui.OBD2;
using static CarScannerMaui.Resources.Strings;
using CarScannerMaui.Tool;
using System.Collections.Generic;

namespace CarScannerMaui.ECUModels;

internal class BydCANECU : BaseCAN11bitECU
{
    public BydCANECU(string name, int request, string openSession = "1001",
        string[] readDTCCommands = null, string[] clearDTCCommands = null)
    {
        Name = name;
        // Headers are upper-case hex without padding: 0x70E gives the request "70E", and the
        // response 0x716 gives "716".
        RequestHeader = request.ToString("X");
        ResponseHeader = (request + 8).ToString("X");

        // Uses Protocol as it stands while the constructor runs.
        TesterAddress = Protocol > 6 ? "00" : "";
        // With openSession "1001" the sequence is ATSH70E, ATCRA716, 101001, 220101.
        OpenSessionCommands = [$"ATSH{RequestHeader}", $"ATCRA{ResponseHeader}",
            $"10{openSession}", $"22{openSession.Substring(2, 2)}01"];

        // The open-session text needs at least four characters. Its first two characters are read
        // as a decimal number and reduced by one, so "1003" gives "220300" and "100903".
        CloseSessionCommands = [$"22{openSession.Substring(2, 2)}00",
            $"10{(int.Parse(openSession.Substring(0, 2)) - 1).ToString("x2")}{openSession.Substring(2, 2)}"];

        // A null or empty read or clear list falls back to one default command; a given array is
        // copied into a new list.
        ReadDTCCommands =
            readDTCCommands == null || readDTCCommands.Length == 0 ? [$"19 02 ff"] : new List<string>(readDTCCommands);

        // With no clear commands, all the unit's codes are cleared (UDS 14 FF FF FF).
        ClearDTCCommands =
            clearDTCCommands == null || clearDTCCommands.Length == 0 ? [$"14 ff ff ff"] : new List<string>(clearDTCCommands);

    }
    /// <summary>
    /// The door controller entries pass "1003" and their read commands by position.
    /// </summary>
    public static IReadOnlyList<IECU> ECUs { get; } = [
            new BydCANECU(PendingResultsPage.ECU_STEERING_CONTROLLER,
                0x70E, readDTCCommands: [$"19 02 46", "19 02 4e"]),

            new BydCANECU(PendingResultsPage.ECU_HEAD_UP_DISPLAY,
                0x727),

            new MercedesCANECU(PendingResultsPage.ECU_TRANSMISSION_MERCEDES,
                41, ClearCommand: "2205011C",
                ReadDTCCommands: ["190200"]),

            new XPENGCANECU(PendingResultsPage.ECU_CLUSTER, 0x737),

            new BydCANECU(PendingResultsPage.ECU_NETWORKING_GATEWAY,
                0x76F, "1001", readDTCCommands: ["19 02 D0", "19 02 48"], clearDTCCommands: ["31 01 FF 01", "31 01 FF 01"]),

            new BydCANECU(PendingResultsPage.ECU_FRONT_LEFT_DOOR_CONTROLLER,
                0x774, "1003", ["19 02 01", "19 02 02"], clearDTCCommands: ["2e f3 0b ff 00", "2e f3 0d ff 00"]),
            new BydCANECU(PendingResultsPage.ECU_FRONT_RIGHT_DOOR_CONTROLLER,
                0x778, "1003", ["19 02 01", "19 02 02"], clearDTCCommands: ["2e f3 0b ff 00", "2e f3 0d ff 00"]),

            new BydCANECU(PendingResultsPage.ECU_REAR_LEFT_DOOR_CONTROLLER,
                0x77C, "1003", ["19 02 01", "19 02 02"], clearDTCCommands: ["2e f3 0b ff 00", "2e f3 0d ff 00"]),
            new BydCANECU(PendingResultsPage.ECU_REAR_RIGHT_DOOR_CONTROLLER,
                0x77D, "1003", ["19 02 01", "19 02 02"], clearDTCCommands: ["2e f3 0b ff 00", "2e f3 0d ff 00"]),

            new BydCANECU(PendingResultsPage.ECU_TRUNK_DOOR_CONTROLLER, 0x77E),
            new BydCANECU(PendingResultsPage.ECU_INSTRUMENT, 0x764),
        ];
}
