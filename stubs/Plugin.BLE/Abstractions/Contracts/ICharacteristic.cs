// Stand-in for Plugin.BLE: a GATT characteristic and its last value.
namespace Plugin.BLE.Abstractions.Contracts;

public interface ICharacteristic
{
    byte[] Value { get; }

    string StringValue { get; }
}
