// Stand-in for Plugin.BLE: carries the device of an adapter event (such as a discovery).
using Plugin.BLE.Abstractions.Contracts;

namespace Plugin.BLE.Abstractions.EventArgs;

public class DeviceEventArgs(IDevice device) : System.EventArgs
{
    public IDevice Device { get; } = device;
}
