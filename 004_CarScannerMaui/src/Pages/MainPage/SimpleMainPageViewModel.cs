using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using CarScannerMaui.OBD2;
using CarScannerMaui.Settings;

namespace CarScannerMaui.Pages.MainPage;

/// <summary>
/// The main screen's state: the connection mode and adapter address (from the connection
/// settings), the reader's status as it changes (with the app's connection-failed message when a
/// connect attempt fails), the ECUs found, which of connect / disconnect is offered, demo mode and
/// the terminal switch.
/// </summary>
public sealed class SimpleMainPageViewModel : INotifyPropertyChanged
{
    private static SimpleMainPageViewModel? instance;
    private string statusText = AppResources.ConnectionDisconnected;
    private bool isTerminalOpen;
    private bool isDemoActive;

    public static SimpleMainPageViewModel Instance => instance ??= new SimpleMainPageViewModel();

    private SimpleMainPageViewModel()
    {
        OBDDataReader.Instance.StatusChanged += Reader_StatusChanged;
    }

    public event PropertyChangedEventHandler? PropertyChanged;

    /// <summary>The connection modes offered: Wi-Fi (TCP) and Bluetooth.</summary>
    public IList<string> ConnectionModes { get; } = [AppResources.WIFI, AppResources.Bluetooth];

    /// <summary>0 = Wi-Fi, 1 = Bluetooth: the connection settings' ConnectionType. The picker's -1 (no
    /// item, while its page is swapped out) and the index already shown choose nothing.</summary>
    public int ConnectionModeIndex
    {
        get => SharedSettings.Instance.ConnectionType == ConnectionTypes.BT ? 1 : 0;
        set
        {
            if (value < 0 || value == ConnectionModeIndex)
                return;
            SharedSettings.RequestedConnection = value == 1 ? ConnectionTypes.BT : ConnectionTypes.TCPIP;
            OnPropertyChanged();
            OnPropertyChanged(nameof(AdapterAddress));
        }
    }

    /// <summary>Where the reader connects: host:port for Wi-Fi, the adapter's address for Bluetooth.</summary>
    public string AdapterAddress
    {
        get => SharedSettings.Instance.ConnectionType == ConnectionTypes.BT
            ? SharedSettings.Instance.BluetoothDeviceAddress
            : SharedSettings.Instance.WifiIP + ":" + SharedSettings.Instance.WifiPort;
        set
        {
            var text = (value ?? "").Trim();
            if (SharedSettings.Instance.ConnectionType == ConnectionTypes.BT)
            {
                SharedSettings.Instance.BluetoothDeviceAddress = text;
            }
            else
            {
                int colon = text.LastIndexOf(':');
                if (colon > 0)
                {
                    SharedSettings.Instance.WifiIP = text[..colon];
                    SharedSettings.Instance.WifiPort = text[(colon + 1)..];
                }
                else
                {
                    SharedSettings.Instance.WifiIP = text;
                }
            }
            SharedSettings.Instance.Save();
            OnPropertyChanged();
        }
    }

    public string StatusText
    {
        get => statusText;
        private set
        {
            statusText = value;
            OnPropertyChanged();
        }
    }

    /// <summary>The ECUs the reader found (reply headers), one line.</summary>
    public string ECUsText => string.Join(", ", OBDDataReader.Instance.ECUHeaders.ToList().Select(e => e.ECU_Header));

    public bool CanConnect => !OBDDataReader.Instance.IsRunning && !IsDemoActive;

    public bool CanDisconnect => OBDDataReader.Instance.IsRunning || IsDemoActive;

    /// <summary>Without the pro licence the screen offers the purchase and shows its ad slot.</summary>
    public bool ShowsAds => !SharedSettings.Instance.ProFeaturesUnlocked;

    public bool IsTerminalOpen
    {
        get => isTerminalOpen;
        set
        {
            isTerminalOpen = value;
            OnPropertyChanged();
            if (value)
                App.Instance?.NavigateToPage(typeof(TerminalPage));
        }
    }

    /// <summary>Demo mode (the switch on the main screen; OBDDataReader.Demo follows it).</summary>
    public bool IsDemoActive
    {
        get => isDemoActive;
        set
        {
            isDemoActive = value;
            OnPropertyChanged();
            if (OBDDataReader.IsDemoMode != value)
                OBDDataReader.Demo(value);
            UpdateOBDControlButtons();
        }
    }

    /// <summary>Refreshes what the screen shows from the reader (status, ECUs, buttons).</summary>
    public void UpdateOBDControlButtons()
    {
        if (isTerminalOpen && Pages.TerminalPage.Instance == null)
        {
            isTerminalOpen = false;
            OnPropertyChanged(nameof(IsTerminalOpen));
        }
        StatusText = StatusTextOf(OBDDataReader.Instance.CurrentStatus);
        OnPropertyChanged(nameof(ECUsText));
        OnPropertyChanged(nameof(CanConnect));
        OnPropertyChanged(nameof(CanDisconnect));
        OnPropertyChanged(nameof(ShowsAds));
    }

    private void Reader_StatusChanged(OBDDataReader sender, OBDDataReaderStatus newStatus, OBDDataReaderStatus oldStatus)
    {
        MainThread.BeginInvokeOnMainThread(() =>
        {
            UpdateOBDControlButtons();
            // A connect attempt that ends without a connection while the user still wants one.
            if (newStatus == OBDDataReaderStatus.Disconnected && oldStatus == OBDDataReaderStatus.Connecting && sender.IsRunning)
                StatusText = AppResources.ConnectionFailed;
        });
    }

    private static string StatusTextOf(OBDDataReaderStatus status) => status switch
    {
        OBDDataReaderStatus.Connecting => AppResources.ConnectionConnecting,
        OBDDataReaderStatus.Connected or OBDDataReaderStatus.Reading or OBDDataReaderStatus.Working => AppResources.ConnectionConnected,
        _ => AppResources.ConnectionDisconnected,
    };

    private void OnPropertyChanged([CallerMemberName] string? name = null) =>
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
}
