using CarScannerMaui.Bluetooth2;
using CarScannerMaui.Common;
using CarScannerMaui.Controls;
using CarScannerMaui.GPS;
using CarScannerMaui.InApp;
using Plugin.BLE.Abstractions.Contracts;

namespace CarScannerMaui.PlatformAdapters
{
    /// <summary>
    /// What the platform head offers the shared code (the Android head implements it as
    /// PlatformCommonServiceImplementationDroid and registers it in DI).
    /// </summary>
    public interface IPlatformCommonService
    {
        string AppVersion { get; }
        string AppBuild { get; }
        string DeviceID { get; }
        DateTime PlatformNowDateTime { get; }
        IGpsTrackingService GPSService { get; }
        bool IsScreenForcedOn { get; }
        IBluetoothLE Ble { get; }
        bool IsAppResumed { get; }

        bool IsVersionEqualsOrHigher(int major, int minor);
        void HideKeyboard();
        void OpenPermissionsSettings();
        void QuitApp();
        void KeepScreenOn();
        void LetScreenOff();
        void HideStatusBar();
        void ShowStatusBar();
        string[] GetAvailableSounds();
        void PlaySound(string soundName);
        IBluetooth2Manager GetNewBluetooth2Manager();
        string? GetWiFiName();
        Task<bool> ConnectToNetwork(string SSID);
        Task<Stream?> PickImageStreamAsync();
        IAdmobView CreateBanner();
        /// <summary>A new purchase manager of the head's store (the head's in-app half provides it; none without one).</summary>
        ICustomInAppManager? GetNewInAppManagerInstance() => null;
        void DisplayUMPConsentRequest();
        IKeyPairStorage GetIKeyPairStorage();
        void RequestRating(bool forceOpenMarket);
        int LineCount(string text, double fontSize, double width, Label label);
        DeviceHardwareInfo GetDeviceHardwareInfo();
    }

    /// <summary>
    /// The Android-only extras the shared pages ask for: battery optimisation, the Bluetooth
    /// enable request and location services.
    /// </summary>
    public interface IPlatformSpecificServiceDroid
    {
        /// <summary>Opens the system page where the user exempts the app from battery optimisation.</summary>
        void OpenBatteryOptimizationSettings();

        /// <summary>True when the app is exempt from battery optimisation (it may keep the connection in the background).</summary>
        bool IsIgnoredOptimization { get; }

        /// <summary>Asks the user to switch Bluetooth on (activity request code 6).</summary>
        void RequestEnableBluetooth();

        bool IsLocationServicesEnabled { get; }

        /// <summary>Opens the system location settings.</summary>
        void OpenLocationSettings();
    }
}

namespace CarScannerMaui
{
    /// <summary>The store the app was built for.</summary>
    public enum Markets
    {
        Google,
        GooglePlay = Google,
        RuStore,
        Huawei,
    }

    public static class PlatformHelper
    {
        public static Markets AppMarket { get; set; } = Markets.GooglePlay;

        public static bool IsAndroid() => DeviceInfo.Current.Platform == DevicePlatform.Android;
    }
}
