/*
 * Sets up FAW engine and transmission units on 11-bit CAN; optional arguments override the default
 * session, read and clear commands.
 */
using CarScannerMaui.CSCode;
using CarScannerMaui.OBD2;
using static CarScannerMaui.Resources.Strings;
using CarScannerMaui.Tool;
using System.Collections.Generic;

namespace CarScannerMaui.ECUModels;

internal class FAWCANECU : BaseCAN11bitECU
{
    public FAWCANECU(string name, string request, string response, string[] readDtcCommands = null,
        string clearDtcCommands = null, string openSession = "1001")
    {
        Name = name;
        RequestHeader = request;
        ResponseHeader = response;
        TesterAddress = Protocol < 6 ? null : "00";
        OpenSessionCommands = new() { openSession };
        // Null or empty read commands fall back to 1902FF; a given array is copied into a new
        // list.
        ReadDTCCommands = readDtcCommands == null || readDtcCommands.Length == 0 ? new() { "1902FF" } : 
                                                                            new List<string>(readDtcCommands);
        // The clear argument is a single command, wrapped in a one-item list, with 14FFFF used
        // when it is null or empty.
        ClearDTCCommands = clearDtcCommands == null || clearDtcCommands.Length == 0 ? new() { "14FFFF" } :
                                                                            new List<string>([clearDtcCommands]);
    }
    public static IReadOnlyList<IECU> ECUs { get; } = [
            new FAWCANECU(ECU_ENGINE_NAME, "7E0", "7E8"),
            new FAWCANECU(ECU_TRANSMISSION_NAME, "7E1", "7E9")];
}
