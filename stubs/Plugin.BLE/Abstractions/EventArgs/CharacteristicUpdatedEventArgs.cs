// Stand-in for Plugin.BLE: raised when a characteristic's value arrives.
using Plugin.BLE.Abstractions.Contracts;

namespace Plugin.BLE.Abstractions.EventArgs;

public class CharacteristicUpdatedEventArgs(ICharacteristic characteristic) : System.EventArgs
{
    public ICharacteristic Characteristic { get; } = characteristic;
}
