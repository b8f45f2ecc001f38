/*
 * Sets up Chery Exeed engine and transmission units with 29-bit headers and fixed commands:
 * session 10 03 on open and 10 01 on close, read 18 FF 00, clear 04. The tester address is null
 * below protocol 6.
 */
using CarScannerMaui.CSCode;
using CarScannerMaui.OBD2;
using System.Collections.Generic;

namespace CarScannerMaui.ECUModels;

internal class CheryExeedECU : BaseCAN11bitECU
{
    public CheryExeedECU(string name, string request, string response)
    {
        Name = name;
        RequestHeader = request;
        ResponseHeader = response;
        TesterAddress = Protocol < 6 ? null : "00";
        OpenSessionCommands = [$"10 03"];
        ReadDTCCommands = [$"18 FF 00"];
        ClearDTCCommands = [$"04"];
        CloseSessionCommands = [$"10 01"];
    }
    public static IReadOnlyList<IECU> ECUs { get; } = [
        new CheryExeedECU(ECU_ENGINE_NAME, "18DA36F1", "18DAF14A"),
        new CheryExeedECU(ECU_TRANSMISSION_NAME, "18DA18F1", "18DAF159"),
    ];
}
