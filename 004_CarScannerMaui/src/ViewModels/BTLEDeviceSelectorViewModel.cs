/*
 * Drives a Bluetooth LE device picker. It subscribes to the adapter's discovery and timeout events
 * and to radio-state events, runs a toggled scan that fills DeviceList on the UI dispatcher, and
 * buffers replies from a test device until a '>' byte arrives. Each scan is identified by a
 * generation number and a cancellation source, both guarded by _discoveryStateLock. Cancelling a
 * scan bumps the generation, so discovery callbacks already queued from an older scan are dropped.
 * DiscoverDevicesAsync serializes its start and adapter-stop paths through a gate, checks radio
 * state and permissions, and then keeps the scan open until its 30-second token or a cancellation
 * ends it. Property notifications go through OnPropertyChanged, which raises them on the
 * dispatcher and only while events are attached.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Plugin.BLE;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;

namespace CarScannerMaui.ViewModels
{
    public partial class BTLEDeviceSelectorViewModel : IBTLEDeviceSelectorViewModel, INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Gates OnDeviceDiscovered. It is set true only when a scan starts, and set false by any
        /// cancellation or when the scan that set it ends.
        /// </summary>
        private volatile bool _acceptDiscoveryEvents;
        /// <summary>
        /// Makes AttachEvents and DetachEvents idempotent, so repeated calls never subscribe or
        /// unsubscribe the handlers twice. OnPropertyChanged also reads it to suppress
        /// notifications while detached.
        /// </summary>
        private volatile bool _eventsAttached;
        /// <summary>
        /// Guards _acceptDiscoveryEvents, _discoveryGeneration and _activeScanCts as one unit.
        /// OnDeviceDiscovered also takes it around DeviceList changes.
        /// </summary>
        private readonly object _discoveryStateLock = new();
        /// <summary>
        /// Serializes start and adapter stop in DiscoverDevicesAsync so two toggles cannot overlap.
        /// A scan started here is stopped by cancelling its token, without the gate.
        /// </summary>
        private readonly SemaphoreSlim _scanTransitionGate = new(1, 1);
        /// <summary>
        /// Non-null exactly while this view model considers a scan active. IsScanning is derived
        /// from it, not from the adapter.
        /// </summary>
        private CancellationTokenSource _activeScanCts;
        /// <summary>
        /// Incremented on every start and every cancellation. A callback whose captured value no
        /// longer matches belongs to a finished scan and is ignored.
        /// </summary>
        private int _discoveryGeneration;

        public BTLEDeviceSelectorViewModel()
        {
            // Subscribing here means a new instance reports discoveries and state changes without
            // a separate call.
            AttachEvents();
           
        }

        public void AttachEvents()
        {
            if (_eventsAttached)
                return;

            adapter.DeviceDiscovered += OnDeviceDiscovered;
            adapter.ScanTimeoutElapsed += Adapter_ScanTimeoutElapsed;
            ble.StateChanged += OnStateChanged;
            NotifyState();

            _eventsAttached = true;
        }


        public void DetachEvents()
        {
            if (!_eventsAttached)
                return;

            // Cancelling before unsubscribing stops a running scan from feeding a list that is
            // about to be cleared.
            CancelActiveDiscovery();
            adapter.DeviceDiscovered -= OnDeviceDiscovered;
            adapter.ScanTimeoutElapsed -= Adapter_ScanTimeoutElapsed;
            ble.StateChanged -= OnStateChanged;
            // Clearing the flag here means later OnPropertyChanged calls raise nothing until
            // AttachEvents runs again.
            _eventsAttached = false;

            ClearDiscoveredDevices();
            NotifyState();
        }

        public void SuspendDiscovery()
        {
            CancelActiveDiscovery();
            OnPropertyChanged(nameof(IsScanning));
        }

        /// <summary>
        /// Raised by the adapter when its own scan timeout elapses. The scan state is dropped so
        /// IsScanning turns false.
        /// </summary>
        private void Adapter_ScanTimeoutElapsed(object sender, EventArgs e)
        {
            CancelActiveDiscovery();
            OnPropertyChanged(nameof(IsScanning));
        }

        /// <summary>
        /// Read from CrossBluetoothLE.Current on every access rather than cached.
        /// </summary>
        private IAdapter adapter => CrossBluetoothLE.Current.Adapter;

        private IBluetoothLE ble => CrossBluetoothLE.Current;

        public event PropertyChangedEventHandler? PropertyChanged;

        private void OnPropertyChanged(string name)
        {
            if (_eventsAttached)
            {
                // Handlers run on the UI thread, because bound views must be updated there.
                App.Current?.Dispatcher?.Dispatch(()=>PropertyChanged?.Invoke(this,new PropertyChangedEventArgs(name)));
            }
        }

        

        private System.Collections.ObjectModel.ObservableCollection<IDevice> _DeviceList = new System.Collections.ObjectModel.ObservableCollection<IDevice>();
        /// <summary>
        /// Only OnDeviceDiscovered and ClearDiscoveredDevices change this collection, and both do
        /// so on the UI thread.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<IDevice> DeviceList => _DeviceList;

        /// <summary>
        /// Both state properties read the live radio state, so OnStateChanged only needs to notify
        /// them.
        /// </summary>
        public BluetoothState CurrentState => CrossBluetoothLE.Current.State;

        public bool IsBluetoothOn => CrossBluetoothLE.Current.State == BluetoothState.On;

        private void OnStateChanged(object sender, BluetoothStateChangedArgs e)
        {
            App.Current.Dispatcher.Dispatch(() =>
            {
                OnPropertyChanged(nameof(CurrentState));
                OnPropertyChanged(nameof(IsBluetoothOn));

                // Any state other than On, such as Off or Unauthorized, ends the scan and empties
                // the list, except for the test device entry.
                if (e.NewState != BluetoothState.On)
                {
                    CancelActiveDiscovery();
                    ClearDiscoveredDevices();
                }
            });
        }

        private void OnDeviceDiscovered(object sender, DeviceEventArgs e)
        {
            // The generation is captured on the callback thread. It is checked here and again
            // inside the dispatched action, because a cancellation can happen between the two.
            var generation = _discoveryGeneration;

            lock (_discoveryStateLock)
            {
                if (!_acceptDiscoveryEvents || generation != _discoveryGeneration)
                    return;
            }

            var device = e.Device;

            System.Diagnostics.Debug.WriteLine("Discovered device" + device.Name + "; id: " + device.Id);

            App.Current.Dispatcher.Dispatch(() =>
            {
                lock (_discoveryStateLock)
                {
                    if (!_acceptDiscoveryEvents || generation != _discoveryGeneration)
                        return;

                    // Devices are matched by Id. A rediscovered device replaces its entry in
                    // place, keeping its list position, instead of adding a duplicate.
                    var dev = DeviceList.FirstOrDefault(d => d.Id == device.Id);

                    if (dev == null)
                    {
                        DeviceList.Add(device);
                    }
                    else
                    {
                        var i = DeviceList.IndexOf(dev);
                        DeviceList[i] = device;
                    }
                }
            });
        }

        /// <summary>
        /// True from the moment a scan registers its token until CancelActiveDiscovery or the
        /// scan's own finally block clears it.
        /// </summary>
        public bool IsScanning => _activeScanCts != null;

        /// <summary>
        /// Each read builds a new Command that starts DiscoverDevicesAsync without awaiting it.
        /// Repeated invocations act as a start/stop toggle.
        /// </summary>
        public ICommand DiscoverDevices => new Command(()=> _= DiscoverDevicesAsync());


        private bool _IsTestingDevice;
        public bool IsTestingDevice
        {
            set
            {
                if (value == _IsTestingDevice) return;
                _IsTestingDevice = value;
                // Switching testing off disconnects the test device. The disconnect is started but
                // not awaited.
                if (!_IsTestingDevice && deviceForTest != null && deviceForTest.Device != null)
                {
                    adapter.DisconnectDeviceAsync(deviceForTest.Device);
                }
                OnPropertyChanged(nameof(IsTestingDevice));
            }
        }

        private string _TestingDeviceString;
        public string TestingDeviceString
        {
            set { 
                if (value == _TestingDeviceString) return;
                _TestingDeviceString = value;
                OnPropertyChanged(nameof(TestingDeviceString));
            }
        }

        private string _ErrorMessage;
        public string ErrorMessage
        {
            get => _ErrorMessage;
            private set
            {
                if (value == _ErrorMessage) return;
                _ErrorMessage = value;
                OnPropertyChanged(nameof(ErrorMessage));
            }
        }

        /// <summary>
        /// Defaults to true, so every LogTestDeviceDiagnostic call writes to Debug output until
        /// this is turned off.
        /// </summary>
        public bool EnableTestDeviceDiagnosticLogging { get; set; } = true;

        private void LogTestDeviceDiagnostic(string message)
        {
            if (!EnableTestDeviceDiagnosticLogging)
                return;

            Debug.WriteLine(message);
        }

        private BTLEDeviceDescription deviceForTest;

        public BTLEDeviceDescription DeviceForTest => deviceForTest;

        /// <summary>
        /// Guards buffer, because characteristic updates can arrive on background threads.
        /// </summary>
        private object _bufferLock = new object();
        private List<byte> buffer = new List<byte>();

        // Handle incoming data from test device
        private void OnDataReceived(object sender, CharacteristicUpdatedEventArgs e)
        {
            // A null StringValue skips the chunk entirely, so its bytes are never appended.
            if (deviceForTest == null || e.Characteristic.StringValue == null)
                return;

            lock (_bufferLock)
            {
                var beforeCount = buffer.Count;

                // Append new bytes
                buffer.AddRange(e.Characteristic.Value);
                var afterCount = buffer.Count;
                var snapshot = string.Join(",", buffer.Select(b => b.ToString("X2")));

                LogTestDeviceDiagnostic(
                    $"OnDataReceived chunkLen={e.Characteristic.StringValue?.Length ?? 0} chunk='{(e.Characteristic.StringValue ?? string.Empty).Replace("\r", "<CR>").Replace("\n", "<LF>")}' beforeBuffer={beforeCount} afterBuffer={afterCount} bufferBytes=[{snapshot}]");

                // Check for terminator
                var asciiString = Encoding.ASCII.GetString(buffer.ToArray());
                // Encoding.ASCII yields one char per byte, replacing non-ASCII bytes with '?'.
                // Character positions therefore equal byte positions, which lets the index be
                // reused on the byte list. Example: bytes 41 0D 3E 42 decode to "A\r>B", the
                // terminator is at index 2, and [42] is kept.
                if (asciiString.IndexOf('>') >= 0)
                {
                    // RawData receives the whole decoded buffer, including any bytes after the
                    // first '>'.
                    deviceForTest.RawData = asciiString;

                    var terminatorIndex = asciiString.IndexOf('>');

                    // Keep only bytes after '>'
                    var remainingBytes = buffer
                        .Skip(terminatorIndex + 1) // skip bytes up to '>'
                        .ToList();

                    LogTestDeviceDiagnostic(
                        $"Terminator detected beforeBuffer={beforeCount} afterBuffer={afterCount} fullResponse='{asciiString.Replace("\r", "<CR>").Replace("\n", "<LF>")}' remainingBytes=[{string.Join(",", remainingBytes.Select(b => b.ToString("X2")))}] remainingTrailing={remainingBytes.Count}");

                    // Communication is stopped without awaiting, while the buffer lock is still
                    // held.
                    _ = deviceForTest.StopCommunication();

                    // Clear buffer and add any leftover bytes
                    buffer.Clear();
                    // Leftover bytes start the next response, so a reply split across
                    // notifications is not lost.
                    if (remainingBytes.Count > 0)
                        buffer.AddRange(remainingBytes);

                    // Signal completion
                    deviceForTest.TestResponseReceived?.Invoke(out var result);

                    // Update UI
                    IsTestingDevice = false;
                }
            }
        }

        /// <summary>
        /// Scan cancellation and detaching come before the gate is disposed.
        /// </summary>
        public void Dispose()
        {
            CancelActiveDiscovery();
            DetachEvents();
            deviceForTest?.DisposeConnection();
            _scanTransitionGate.Dispose();
        }

        /// <summary>
        /// The source is swapped out under the lock, but Cancel is called outside it. Cancel runs
        /// registered callbacks synchronously, and they should not run while _discoveryStateLock is
        /// held.
        /// </summary>
        private void CancelActiveDiscovery()
        {
            CancellationTokenSource scanCts;

            lock (_discoveryStateLock)
            {
                _acceptDiscoveryEvents = false;
                // Bumping the generation invalidates discovery callbacks already queued on the
                // dispatcher.
                _discoveryGeneration++;
                scanCts = _activeScanCts;
                _activeScanCts = null;
            }

            scanCts?.Cancel();
        }

        private void ClearDiscoveredDevices()
        {
            // The ToList snapshot lets entries be removed while iterating. The test device's entry
            // is kept so it stays selectable.
            foreach (var device in DeviceList.Where(d => d.Id != deviceForTest?.Device?.Id).ToList())
            {
                DeviceList.Remove(device);
            }
        }

        /// <summary>
        /// All requests start at once and the Bluetooth request must be Granted within 10 seconds. Platforms other
        /// than iOS and Android get no requests and pass.
        /// </summary>
        private async Task<bool> TryRequestBluetoothPermissionsAsync()
        {
            var permissions = new List<Task<PermissionStatus>>();

            // The Bluetooth request is added first on both platforms, so results[0] is always its
            // status.
            if (DeviceInfo.Platform == DevicePlatform.iOS || DeviceInfo.Platform == DevicePlatform.Android)
            {
                permissions.Add(Permissions.RequestAsync<Permissions.Bluetooth>());
            }

            if (DeviceInfo.Platform == DevicePlatform.Android)
            {
                permissions.Add(Permissions.RequestAsync<Permissions.LaunchApp>());
                permissions.Add(Permissions.RequestAsync<Permissions.LocationAlways>());
                permissions.Add(Permissions.RequestAsync<Permissions.Media>());
                permissions.Add(Permissions.RequestAsync<Permissions.NearbyWifiDevices>());
                permissions.Add(Permissions.RequestAsync<Permissions.PostNotifications>());
            }

            // On any other platform the list is empty and the method returns true without
            // prompting.
            if (permissions.Count == 0)
            {
                return true;
            }

            try
            {
                var results = await Task.WhenAll(permissions).WaitAsync(TimeSpan.FromSeconds(10));
                // Only the Bluetooth status decides the result. Example: on Android, Bluetooth
                // Granted with LocationAlways Denied still returns true.
                return results[0] == PermissionStatus.Granted;
            }
            catch (TimeoutException)
            {
                LogTestDeviceDiagnostic("DiscoverDevices permission request timed out");
                ErrorMessage = "Permission request did not respond";
                return false;
            }
        }

        private async Task DiscoverDevicesAsync()
        {
            // The running scan holds the gate, so a scan started here is stopped by cancelling
            // its token directly.
            if (IsScanning)
            {
                // This is the stop half of the toggle. It runs without the gate, because a running
                // scan started here still holds it.
                CancelActiveDiscovery();
                if (deviceForTest != null)
                    deviceForTest.IsConnected = false;
                OnPropertyChanged(nameof(IsScanning));
                return;
            }

            // Waits up to 5 seconds for another start or stop to finish, then gives up silently
            // instead of queuing.
            if (!await _scanTransitionGate.WaitAsync(TimeSpan.FromSeconds(5)))
            {
                LogTestDeviceDiagnostic("DiscoverDevices ignored because discovery UI is busy");
                return;
            }

            try
            {
                LogTestDeviceDiagnostic($"DiscoverDevices status {adapter.IsScanning}");
                LogTestDeviceDiagnostic($"DiscoverDevices deviceForTest {deviceForTest}");
                // This branch handles the adapter still scanning while this view model tracks no
                // scan. The adapter scan is stopped under the gate.
                if (adapter.IsScanning)
                {
                    CancelActiveDiscovery();
                    if (deviceForTest != null)
                        deviceForTest.IsConnected = false;

                    // When the radio is not On, the method returns without asking the adapter to
                    // stop.
                    if (ble.State != BluetoothState.On)
                    {
                        return;
                    }

                    try
                    {
                        LogTestDeviceDiagnostic("DiscoverDevices StopScanningForDevices start");
                        await adapter.StopScanningForDevicesAsync();
                        LogTestDeviceDiagnostic("DiscoverDevices StopScanningForDevices done");
                    }
                    catch (OperationCanceledException)
                    {
                        LogTestDeviceDiagnostic("DiscoverDevices StopScanningForDevices canceled");
                    }
                    catch (Exception ex)
                    {
                        LogTestDeviceDiagnostic(
                            $"DiscoverDevices StopScanningForDevices failed type={ex.GetType().FullName} msg={ex.Message}");
                    }

                    OnPropertyChanged(nameof(IsScanning));
                }
                else
                {
                    var haveTestDevice = deviceForTest != null;
                    // The test device counts as ready only when the plugin reports it Connected.
                    // Otherwise a reconnect is tried before scanning.
                    var testDeviceReady = haveTestDevice && deviceForTest?.Device?.State == DeviceState.Connected;
                    LogTestDeviceDiagnostic($"DiscoverDevices haveTestDevice={haveTestDevice} testDeviceReady={testDeviceReady}");

                    if (haveTestDevice && !testDeviceReady)
                    {
                        try
                        {
                            LogTestDeviceDiagnostic("DiscoverDevices ConnectToDeviceAsync start");
                            // A failed reconnect is only logged, and the scan still proceeds.
                            await adapter.ConnectToDeviceAsync(deviceForTest.Device);
                            LogTestDeviceDiagnostic("DiscoverDevices ConnectToDeviceAsync done");
                        }
                        catch (Exception ex)
                        {
                            LogTestDeviceDiagnostic(
                                $"DiscoverDevices ConnectToDeviceAsync failed type={ex.GetType().FullName} msg={ex.Message}");
                        }
                    }

                    OnPropertyChanged(nameof(IsScanning));

                    // The radio state name, such as Off, becomes the error text shown to the user.
                    if (ble.State != BluetoothState.On)
                    {
                        ErrorMessage = ble.State.ToString();
                        LogTestDeviceDiagnostic($"DiscoverDevices BluetoothState={ble.State} status={adapter.IsScanning}");
                        return;
                    }

                    if (!await TryRequestBluetoothPermissionsAsync())
                    {
                        ErrorMessage = "Bluetooth permission not enabled";
                        LogTestDeviceDiagnostic("DiscoverDevices aborted before scan because permission was not granted");
                        return;
                    }

                    // Reaching this point clears any earlier error before the new scan starts.
                    ErrorMessage = null;

                    // The token cancels itself after 30 seconds. The using declaration disposes it
                    // when this branch ends, after the finally block below has released the field.
                    using var scanCts = new CancellationTokenSource(TimeSpan.FromSeconds(30));
                    // Example: with the generation at 5, this scan becomes 6. A cancellation moves
                    // it to 7, so callbacks captured at 6 are then ignored.
                    var generation = _discoveryGeneration + 1;

                    lock (_discoveryStateLock)
                    {
                        _discoveryGeneration = generation;
                        _acceptDiscoveryEvents = true;
                        _activeScanCts = scanCts;
                    }

                    try
                    {
                        LogTestDeviceDiagnostic("DiscoverDevices StartScanningForDevicesAsync start");
                        // The gate stays held while this await is pending. This is why stopping
                        // goes through CancelActiveDiscovery instead of the gate.
                        await adapter.StartScanningForDevicesAsync(cancellationToken: scanCts.Token);
                        LogTestDeviceDiagnostic("DiscoverDevices scan started");
                    }
                    catch (OperationCanceledException)
                    {
                        LogTestDeviceDiagnostic("DiscoverDevices StartScanningForDevicesAsync canceled");
                    }
                    catch (Exception ex)
                    {
                        LogTestDeviceDiagnostic(
                            $"DiscoverDevices StartScanningForDevicesAsync failed type={ex.GetType().FullName} msg={ex.Message}");
                        ErrorMessage = ex.Message;
                    }
                    finally
                    {
                        lock (_discoveryStateLock)
                        {
                            // The accept flag is cleared only if no cancellation or newer scan has
                            // already changed the generation.
                            if (_discoveryGeneration == generation)
                            {
                                _acceptDiscoveryEvents = false;
                            }

                            // The field is cleared only if it still refers to this scan's source,
                            // so it cannot null out a source registered by a newer scan.
                            if (ReferenceEquals(_activeScanCts, scanCts))
                            {
                                _activeScanCts = null;
                            }
                        }
                    }

                    OnPropertyChanged(nameof(IsScanning));
                }
            }
            finally
            {
                // Released on every exit, including the early returns inside the try.
                _scanTransitionGate.Release();
            }
        }

    }

    /// <summary>
    /// Exposes to views the state, the toggle command and the device list that bindings need, plus
    /// a write-only switch for the testing flag. It inherits change notification and disposal.
    /// </summary>
    public interface IBTLEDeviceSelectorViewModel: INotifyPropertyChanged, IDisposable
    {
        bool IsBluetoothOn { get; }
        BluetoothState CurrentState { get; }

        ICommand DiscoverDevices { get; }

        bool IsScanning { get; }

        ObservableCollection<IDevice> DeviceList { get; }

        bool IsTestingDevice { set; }
    }
}
