// Stand-in for Plugin.BLE: CrossBluetoothLE.Current, the one Bluetooth LE entry point.
using Plugin.BLE.Abstractions.Contracts;

namespace Plugin.BLE;

public static class CrossBluetoothLE
{
    public static IBluetoothLE Current { get; } = new Android.BluetoothLE();
}
