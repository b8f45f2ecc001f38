// Stand-in for Plugin.BLE: a discovered Bluetooth LE device.
namespace Plugin.BLE.Abstractions.Contracts;

public interface IDevice
{
    Guid Id { get; }

    string Name { get; }

    DeviceState State { get; }
}
