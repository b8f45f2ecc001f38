/*
 * Lists BMW units reached through the CAN gateway, each built from a display name and a one-byte
 * extended address from F1 to FC. The constructor sets only those two values, so headers, commands
 * and reading come from BaseCAN11bitECU.
 */
using CarScannerMaui.CSCode;
using CarScannerMaui.DTC;
using CarScannerMaui.OBD2;
using System.Collections.Generic;

namespace CarScannerMaui.ECUModels;

internal class BMWGatewayCANECU : BaseCAN11bitECU
{
    public BMWGatewayCANECU(string name, string extendedAddress)
    {
        Name = name;
        ExtendedAddress = extendedAddress;
    }
    public static IReadOnlyList<IECU> ECUs { get; } = [
        new BMWGatewayCANECU("DWA", "F1"),
        new BMWGatewayCANECU("RFK", "F2"),
        new BMWGatewayCANECU("SMFA ", "F3"),
        new BMWGatewayCANECU("HSR ", "F4"),
        new BMWGatewayCANECU("SG-SPS", "F5"),
        new BMWGatewayCANECU("OBC/AHM", "F6"),
        new BMWGatewayCANECU("SHD/KFAS", "F7"),
        new BMWGatewayCANECU("RWKS ", "F8"),
        new BMWGatewayCANECU("FAS ", "F9"),
        new BMWGatewayCANECU("VSW-SVSI ", "FA"),
        new BMWGatewayCANECU("EGS 2/EGS20", "FB"),
        new BMWGatewayCANECU("EMF 2", "FC")];
}
