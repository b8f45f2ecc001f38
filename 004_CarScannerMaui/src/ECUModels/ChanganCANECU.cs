using CarScannerMaui.CSCode;
using CarScannerMaui.OBD2;
using System;
using System.Collections.Generic;

namespace CarScannerMaui.ECUModels;

internal class ChanganCANECU : BaseCAN11bitECU
{
    /// <summary>
    /// The headers go into the ATSH and ATCRA commands, for example "ATSH723" and "ATCRA7A3".
    /// </summary>
    public ChanganCANECU(string name, string requestHeader, string responseHeader,
        string openSessionCommand, string readCommand, string clearCommand)
    {
        Name = name;
        RequestHeader = requestHeader.Trim();
        ResponseHeader = responseHeader.Trim();
        TesterAddress = "00";

        OpenSessionCommands = [$"ATSH{RequestHeader}", $"ATCRA{ResponseHeader}", openSessionCommand];
        ReadDTCCommands = [readCommand];
        ClearDTCCommands = [clearCommand];
    }
    /// <summary>
    /// The _34 and _K air bag entries share headers 726/7A6 and differ only in name.
    /// The same holds for the two front body controller entries at
    /// 723/7A3, which also differ in session and commands.
    /// </summary>
    public static IReadOnlyList<IECU> ECUs { get; } = [
            new ChanganCANECU(PendingResultsPage.ECU_BODY_CONTROLLER_FRONT_34, "723", "7A3", "10C0", "1803", "18040000"),
            new ChanganCANECU(PendingResultsPage.ECU_SEAT_CONTROLLER_34, "724", "7A4", "1003", "1902FF", "14FF00"),
            new ChanganCANECU(PendingResultsPage.ECU_SEAT_CONTROLLER_FRONT_LEFT_34, "7BC", "73C", "1003", "1902FF", "14FF00"),
            new ChanganCANECU(PendingResultsPage.ECU_SEAT_CONTROLLER_FRONT_RIGHT_34, "7BD", "73D", "1003", "1902FF", "14FF00"),
            new ChanganCANECU(PendingResultsPage.ECU_AIR_BAG_CONTROLLER_34, "726", "7A6", "1003", "1902ff", "14FF00"),
            new ChanganCANECU(PendingResultsPage.ECU_BODY_CONTROLLER_REAR_34, "75B", "79B", "1003", "1902FF", "14FF00"),

            new ChanganCANECU(PendingResultsPage.ECU_BODY_ELECTRIC_CONTROLLER_FRONT_K, "7BA", "73A", "1003", "1902FF", "14FF00"),
            new ChanganCANECU(PendingResultsPage.ECU_BODY_ELECTRIC_CONTROLLER_REAR_K, "731", "7B1", "1003", "1902FF", "14FF00"),
            new ChanganCANECU(PendingResultsPage.ECU_ELECTRIC_CONTROLLER_4x4_K, "7B9", "739", "1003", "1902FF", "14FF00"),

            new ChanganCANECU(PendingResultsPage.ECU_AIR_BAG_CONTROLLER_K, "726", "7A6", "1003", "1902FF", "14FF00"),
            new ChanganCANECU(PendingResultsPage.ECU_BODY_CONTROLLER_FRONT_K, "723", "7A3", "1003", "1902FF", "14FF00")
        ];
}
