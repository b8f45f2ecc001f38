using System.ComponentModel;
using System.Runtime.CompilerServices;
using CarScannerMaui.Services.ELM;
using CarScannerMaui.Settings;

namespace CarScannerMaui.Services.ELM
{
    /// <summary>The adapter link's state as the settings pages describe it.</summary>
    public enum ConnectionState { NotConfigured, Disconnected, Connecting, Connected, Omitted, Failed }
}

namespace CarScannerMaui.ViewModels
{
    /// <summary>The view models the pages share.</summary>
    public static class ViewModelLocator
    {
        public static ScannerViewModel Scanner { get; } = new();
    }

    /// <summary>
    /// The adapter link as the pages show it: its state (set by the code that connects) and the
    /// chosen link's name. NotConfigured until a connection type is chosen.
    /// </summary>
    public sealed class ScannerViewModel : INotifyPropertyChanged
    {
        private ConnectionState? connectionState;

        public event PropertyChangedEventHandler? PropertyChanged;

        public ConnectionState ConnectionState
        {
            get => connectionState ?? (SharedSettings.Instance.ConnectionType == ConnectionTypes.None ? ConnectionState.NotConfigured : ConnectionState.Disconnected);
            set
            {
                connectionState = value;
                OnPropertyChanged();
            }
        }

        /// <summary>The chosen link's name (Wi-Fi, Bluetooth, BLE...).</summary>
        public string ScannerTypeLocalized => SharedSettings.Instance.ConnectionType switch
        {
            ConnectionTypes.TCPIP or ConnectionTypes.TCPIP_BC6HR => Localization.GetTranslation("WIFI"),
            ConnectionTypes.BT => AppResources.Bluetooth,
            ConnectionTypes.BLE => "Bluetooth LE",
            ConnectionTypes.None => "",
            var other => other.ToString(),
        };

        private void OnPropertyChanged([CallerMemberName] string name = "") => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }
}
