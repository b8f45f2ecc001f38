using Plugin.BLE.Abstractions.Contracts;

namespace CarScannerMaui.ViewModels
{
    /// <summary>
    /// The Bluetooth LE device the selector tests: the device, its link state, the adapter's reply
    /// to the test (up to the '>' prompt) and who is told when the reply is complete.
    /// </summary>
    public sealed class BTLEDeviceDescription
    {
        public delegate void TestResponseHandler(out bool accepted);

        public BTLEDeviceDescription(IDevice device) => Device = device;

        public IDevice? Device { get; private set; }

        public bool IsConnected { get; set; }

        /// <summary>The adapter's reply to the test command, prompt included.</summary>
        public string RawData { get; set; } = "";

        public TestResponseHandler? TestResponseReceived { get; set; }

        /// <summary>The test's exchange is over: the device is no longer read.</summary>
        public Task StopCommunication()
        {
            IsConnected = false;
            return Task.CompletedTask;
        }

        /// <summary>Forgets the device after the selector closes.</summary>
        public void DisposeConnection()
        {
            IsConnected = false;
            Device = null;
        }

        public override string ToString() => $"{Device?.Name} ({Device?.Id}) connected={IsConnected}";
    }
}

namespace CarScannerMaui.ViewModels
{
    public partial class BTLEDeviceSelectorViewModel
    {
        /// <summary>Tells the bindings the radio's state and whether a scan runs (after attaching or detaching).</summary>
        private void NotifyState()
        {
            OnPropertyChanged(nameof(CurrentState));
            OnPropertyChanged(nameof(IsBluetoothOn));
            OnPropertyChanged(nameof(IsScanning));
        }
    }
}
