// Stand-in for Plugin.BLE: the platform adapter. With no radio a scan runs for its time (as a real
// scan does), discovers nothing and ends with ScanTimeoutElapsed, unless it is stopped or cancelled
// first; connecting fails.
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;

namespace Plugin.BLE.Android;

internal class Adapter : IAdapter
{
    private static readonly TimeSpan ScanTimeout = TimeSpan.FromSeconds(10);

    private readonly object scanLock = new();
    private CancellationTokenSource? scanStop;

    public bool IsScanning { get; private set; }

    public event EventHandler<DeviceEventArgs>? DeviceDiscovered;

    public event EventHandler? ScanTimeoutElapsed;

    public async Task StartScanningForDevicesAsync(CancellationToken cancellationToken = default)
    {
        if (IsScanning)
            return;

        using var stop = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
        lock (scanLock)
            scanStop = stop;
        IsScanning = true;
        try
        {
            await Task.Delay(ScanTimeout, stop.Token);
            IsScanning = false;
            ScanTimeoutElapsed?.Invoke(this, System.EventArgs.Empty);
        }
        catch (OperationCanceledException)
        {
        }
        finally
        {
            IsScanning = false;
            lock (scanLock)
                scanStop = null;
        }
    }

    public Task StopScanningForDevicesAsync()
    {
        lock (scanLock)
            scanStop?.Cancel();
        return Task.CompletedTask;
    }

    public Task ConnectToDeviceAsync(IDevice device) =>
        Task.FromException(new InvalidOperationException($"No Bluetooth radio on this machine: cannot connect to {device.Name}"));

    public Task DisconnectDeviceAsync(IDevice device) => Task.CompletedTask;
}
