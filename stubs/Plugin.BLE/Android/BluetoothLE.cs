// Stand-in for Plugin.BLE: the platform Bluetooth LE service (Plugin.BLE keeps it in its platform
// namespace, which the Android head imports). This machine has no Bluetooth radio, so the state is
// Unavailable and never changes.
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;

namespace Plugin.BLE.Android;

internal class BluetoothLE : IBluetoothLE
{
    public BluetoothState State => BluetoothState.Unavailable;

    public IAdapter Adapter { get; } = new Adapter();

    public event EventHandler<BluetoothStateChangedArgs>? StateChanged;
}
