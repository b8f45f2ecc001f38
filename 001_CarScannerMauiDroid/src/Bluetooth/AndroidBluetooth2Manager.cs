using Android.Bluetooth;
using Android.Content;
using CarScannerMaui.Bluetooth2;

namespace CarScannerMaui.Droid.Bluetooth
{
    /// <summary>
    /// Bluetooth classic discovery through the Android adapter: the paired devices, and a
    /// discovery whose broadcasts (found, name changed, finished, state changed) arrive through
    /// Bluetooth2BroadcastReceiver while the manager is listening.
    /// </summary>
    public class AndroidBluetooth2Manager : IBluetooth2Manager
    {
        private Bluetooth2BroadcastReceiver? _receiver;

        public event EventHandler<Bluetooth2Device>? DeviceFound;
        public event EventHandler? DiscoveryCompleted;
        public event EventHandler? BluetoothStateChangedEvent;

        public static BluetoothAdapter GetAdapter() => BluetoothAdapter.DefaultAdapter;

        public bool IsEnabled => GetAdapter()?.IsEnabled == true;

        public IReadOnlyList<Bluetooth2Device> GetPairedDevices() =>
            GetAdapter()?.BondedDevices?.Select(d => new Bluetooth2Device(d.Name ?? d.Address, d.Address, true)).ToList()
            ?? new List<Bluetooth2Device>();

        public bool StartDiscovery()
        {
            var adapter = GetAdapter();
            if (adapter == null || !adapter.IsEnabled)
                return false;
            Listen();
            if (adapter.IsDiscovering)
                adapter.CancelDiscovery();
            return adapter.StartDiscovery();
        }

        public void StopDiscovery()
        {
            GetAdapter()?.CancelDiscovery();
        }

        public void DeviceDiscovered(BluetoothDevice device, string? name)
        {
            if (device == null)
                return;
            DeviceFound?.Invoke(this, new Bluetooth2Device(name ?? device.Name ?? device.Address, device.Address, device.BondState == Bond.Bonded));
        }

        public void DiscoveryFinished()
        {
            StopListening();
            DiscoveryCompleted?.Invoke(this, EventArgs.Empty);
        }

        public void BluetoothStateChanged()
        {
            BluetoothStateChangedEvent?.Invoke(this, EventArgs.Empty);
        }

        private void Listen()
        {
            if (_receiver != null)
                return;
            _receiver = new Bluetooth2BroadcastReceiver(this);
            var filter = new IntentFilter(BluetoothDevice.ActionFound);
            filter.AddAction(BluetoothDevice.ActionNameChanged);
            filter.AddAction(BluetoothAdapter.ActionDiscoveryFinished);
            filter.AddAction(BluetoothAdapter.ActionStateChanged);
            Android.App.Application.Context.RegisterReceiver(_receiver, filter);
        }

        private void StopListening()
        {
            var receiver = Interlocked.Exchange(ref _receiver, null);
            if (receiver != null)
                Android.App.Application.Context.UnregisterReceiver(receiver);
        }
    }
}
