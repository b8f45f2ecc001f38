// Stand-in for Plugin.BLE: the state of the Bluetooth radio.
namespace Plugin.BLE.Abstractions;

public enum BluetoothState
{
    Unknown,
    Unavailable,
    Unauthorized,
    TurningOn,
    On,
    TurningOff,
    Off,
}
