namespace CarScannerMaui.Controls
{
    /// <summary>A banner ad view made by the platform head (IPlatformCommonService.CreateBanner).</summary>
    public interface IAdmobView
    {
        event EventHandler<string> OnBannerAdFailedToLoad;
        event EventHandler OnBannerAdLoaded;
    }

    /// <summary>Calls Tick once per frame while running, with the seconds since the previous frame.</summary>
    public interface IFrameTicker
    {
        event Action<double>? Tick;
        bool IsRunning { get; }
        void Start();
        void Stop();
    }

    /// <summary>The iOS border style of a CustomEntry.</summary>
    public enum EntryBorderStyle { None, Line, Bezel, RoundedRect }
}

namespace CarScannerMaui.Bluetooth2
{
    /// <summary>A Bluetooth classic device as discovery or the paired list reports it.</summary>
    public sealed record Bluetooth2Device(string Name, string Address, bool Paired);

    /// <summary>
    /// Bluetooth classic discovery on the platform (the device selector's source): the paired
    /// devices, a discovery that reports each device found, and the adapter's on/off state.
    /// </summary>
    public interface IBluetooth2Manager
    {
        event EventHandler<Bluetooth2Device> DeviceFound;
        event EventHandler DiscoveryCompleted;
        event EventHandler BluetoothStateChangedEvent;

        bool IsEnabled { get; }
        IReadOnlyList<Bluetooth2Device> GetPairedDevices();
        bool StartDiscovery();
        void StopDiscovery();
    }
}
