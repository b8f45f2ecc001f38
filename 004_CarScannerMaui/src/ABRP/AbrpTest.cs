/*
 * AddTestPoints takes a buffer and returns without adding anything to it.
 */
using System.Runtime.CompilerServices;

namespace CarScannerMaui.ABRP;

public static class AbrpTest
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void AddTestPoints(AbrpTelemetryBuffer buffer)
    {
    }
}
