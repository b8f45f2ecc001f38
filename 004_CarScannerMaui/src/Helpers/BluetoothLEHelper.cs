using Plugin.BLE;
using Plugin.BLE.Abstractions.Contracts;

namespace CarScannerMaui.Helpers
{
    public static class BluetoothLEHelper
    {
        /// <summary>The platform's Bluetooth LE service; null where the platform gives none.</summary>
        public static IBluetoothLE? GetBluetoothService() => CrossBluetoothLE.Current;
    }
}

namespace CarScannerMaui
{
    /// <summary>The pages' strings read as Language.Resources.Name.</summary>
    public static partial class Language
    {
        public static partial class Resources
        {
            public static string PermissionErrorBTNotAvailable => Localization.GetTranslation(nameof(PermissionErrorBTNotAvailable));
        }
    }
}
