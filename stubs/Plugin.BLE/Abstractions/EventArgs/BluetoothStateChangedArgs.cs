// Stand-in for Plugin.BLE: raised when the radio's state changes.
namespace Plugin.BLE.Abstractions.EventArgs;

public class BluetoothStateChangedArgs(BluetoothState oldState, BluetoothState newState) : System.EventArgs
{
    public BluetoothState OldState { get; } = oldState;

    public BluetoothState NewState { get; } = newState;
}
