// Stand-in for Plugin.BLE: the Bluetooth LE service (radio state and its adapter).
using Plugin.BLE.Abstractions.EventArgs;

namespace Plugin.BLE.Abstractions.Contracts;

public interface IBluetoothLE
{
    BluetoothState State { get; }

    IAdapter Adapter { get; }

    event EventHandler<BluetoothStateChangedArgs> StateChanged;
}
