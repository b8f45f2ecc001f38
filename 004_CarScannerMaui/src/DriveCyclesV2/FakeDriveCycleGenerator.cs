/*
 * Holds one shared Random, created once per process.
 */
using System.Runtime.CompilerServices;

namespace CarScannerMaui.DriveCyclesV2
{
    internal static partial class FakeDriveCycleGenerator
    {
        private static readonly Random _rand = new ();
    }
}
