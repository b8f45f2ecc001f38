/*
 * Lists Fiat units on 29-bit CAN, each set only by name and headers. Each response header swaps
 * the last two bytes of its request header, so 18DA10F1 answers on 18DAF110. Everything else comes
 * from BaseCAN29bitECU.
 */
using CarScannerMaui.CSCode;
using CarScannerMaui.DTC;
using CarScannerMaui.OBD2;
using Microsoft.Maui.Controls;
using System.Collections.Generic;

namespace CarScannerMaui.ECUModels;

internal class FiatCAN29bitECU : BaseCAN29bitECU
{
    public static IReadOnlyList<IECU> ECUs { get; } = [
        new FiatCAN29bitECU { Name = PendingResultsPage.ECU_MONITORING, RequestHeader = "18DA10F1", ResponseHeader = "18DAF110",
        },
        new FiatCAN29bitECU { Name = PendingResultsPage.ECU_TRANSMISSION, RequestHeader = "18DA18F1", ResponseHeader = "18DAF118",
        },
        new FiatCAN29bitECU { Name = PendingResultsPage.ECU_CLUSTER,RequestHeader = "18DA36F1",ResponseHeader = "18DAF136",
        },
        ];
}
