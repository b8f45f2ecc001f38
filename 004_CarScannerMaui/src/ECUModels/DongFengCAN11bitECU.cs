/*
 * Sets up DongFeng engine and transmission units on 11-bit CAN, with session 1001 and a tester
 * address that depends on the protocol.
 */
using CarScannerMaui.CSCode;
using static CarScannerMaui.Resources.Strings;
using System.Collections.Generic;

namespace CarScannerMaui.ECUModels;

internal class DongFengCAN11bitECU : BaseCAN11bitECU
{
    public DongFengCAN11bitECU(string name, string request, string response)
    {
        Name = name;
        RequestHeader = request;
        ResponseHeader = response;
        TesterAddress = Protocol < 6 ? null : "00";
        OpenSessionCommands = new() { "1001" };
        // The command set depends on the name: the transmission unit reads with 173400 and clears
        // with 147FFFFF, and any other unit uses 1902FE02 and 14FF00.
        ReadDTCCommands = new() { name == ECU_TRANSMISSION_NAME ? "173400" : "1902FE02" };
        ClearDTCCommands = new() { name == ECU_TRANSMISSION_NAME ? "147FFFFF" : "14FF00" };
    }
    public static IReadOnlyList<IECU> ECUs { get; } = [
            new DongFengCAN11bitECU(ECU_ENGINE_NAME, "7E0", "7E8"),
            new DongFengCAN11bitECU(ECU_TRANSMISSION_NAME, "7E1", "7E9")];
}
