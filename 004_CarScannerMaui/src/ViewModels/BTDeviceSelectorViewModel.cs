using System.Collections.ObjectModel;
using System.Windows.Input;
using CarScannerMaui.Bluetooth2;
using CarScannerMaui.PlatformAdapters;
using CarScannerMaui.Services;
using CarScannerMaui.Settings;

namespace CarScannerMaui.ViewModels;

/// <summary>
/// The Bluetooth classic adapter choice: the platform's paired devices; choosing one makes it the
/// adapter the next connect opens (Bluetooth link, its address), saved at once.
/// </summary>
internal class BTDeviceSelectorViewModel : BindableObject
{
    public BTDeviceSelectorViewModel()
    {
        SelectCommand = new Command<Bluetooth2Device>(Select);
        Refresh();
    }

    /// <summary>Set while the system's Bluetooth screen is open, so it is not opened twice.</summary>
    public bool OpenBluetoothLocked { get; set; }

    public ObservableCollection<Bluetooth2Device> Devices { get; } = [];

    public ICommand SelectCommand { get; }

    /// <summary>The address of the chosen adapter.</summary>
    public string SelectedAddress => SharedSettings.Instance.BluetoothDeviceAddress;

    public void Refresh()
    {
        Devices.Clear();
        var manager = ServiceHelper.GetService<IPlatformCommonService>()?.GetNewBluetooth2Manager();
        foreach (var device in manager?.GetPairedDevices() ?? [])
            Devices.Add(device);
    }

    private void Select(Bluetooth2Device? device)
    {
        if (device == null)
            return;
        SharedSettings.Instance.BluetoothDeviceAddress = device.Address;
        SharedSettings.RequestedConnection = ConnectionTypes.BT;
        OnPropertyChanged(nameof(SelectedAddress));
    }
}

/// <summary>App-wide events the pages listen to.</summary>
internal class AppEvents
{
    public static AppEvents Instance { get; } = new();

    /// <summary>Raised when the platform brings the app back to the foreground (App.AppResumed).</summary>
    public event EventHandler? AppResumed
    {
        add { if (App.Instance != null) App.Instance.AppResumed += value; }
        remove { if (App.Instance != null) App.Instance.AppResumed -= value; }
    }

    /// <summary>Raised when a page asks for the adapter's state to be reported again.</summary>
    public event EventHandler<OBD2.OBDDataReaderStatus>? OBDStateReported;

    /// <summary>Reports the reader's current state to the listeners (a page that just appeared).</summary>
    public void RequestOBDState() => OBDStateReported?.Invoke(this, OBD2.OBDDataReader.Instance.CurrentStatus);
}
