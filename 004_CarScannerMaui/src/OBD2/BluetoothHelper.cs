/*
 * Exposes a static flag, settable by any caller, recording whether the app switched Bluetooth on,
 * and a turn-off method whose body is empty.
 */
using CarScannerMaui.OBD2;
using System.Security.Cryptography;

namespace CarScannerMaui.OBD2
{
    internal static class BluetoothHelper
    {
        public static void TurnOffBluetoothIfNeedTo()
        {
        }

        public static bool BluetoothWasTurnedOnByTheApp;
    }
}
