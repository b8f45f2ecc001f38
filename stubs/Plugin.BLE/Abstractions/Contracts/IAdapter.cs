// Stand-in for Plugin.BLE: the adapter that scans for devices and connects to them.
using Plugin.BLE.Abstractions.EventArgs;

namespace Plugin.BLE.Abstractions.Contracts;

public interface IAdapter
{
    bool IsScanning { get; }

    event EventHandler<DeviceEventArgs> DeviceDiscovered;

    event EventHandler ScanTimeoutElapsed;

    Task StartScanningForDevicesAsync(CancellationToken cancellationToken = default);

    Task StopScanningForDevicesAsync();

    Task ConnectToDeviceAsync(IDevice device);

    Task DisconnectDeviceAsync(IDevice device);
}
