using Android.App;
using Android.Bluetooth;
using Android.Content;
using Android.Locations;
using CarScannerMaui.PlatformAdapters;

namespace CarScannerMaui.Droid.Services
{
    /// <summary>
    /// The Android-only requests of the connection pages: switch Bluetooth on (request code 6,
    /// answered in MainActivity.OnActivityResult), the location services state and settings, and
    /// the battery-optimisation settings.
    /// </summary>
    public class PlatformSpecificServiceImplementationDroid : IPlatformSpecificServiceDroid
    {
        /// <summary>The activity request code of the Bluetooth-enable request.</summary>
        public const int RequestEnableBluetoothCode = 6;

        private PlatformSpecificServiceImplementationDroid()
        {
        }

        public static PlatformSpecificServiceImplementationDroid Instance { get; } = new();

        public void RequestEnableBluetooth()
        {
            var activity = MainActivity.Instance;
            if (activity == null || AndroidHelper.IsRequestingForBT || BluetoothAdapter.DefaultAdapter?.IsEnabled != false)
                return;
            AndroidHelper.IsRequestingForBT = true;
            activity.StartActivityForResult(new Intent(BluetoothAdapter.ActionRequestEnable), RequestEnableBluetoothCode);
        }

        public bool IsLocationServicesEnabled =>
            (AndroidHelper.GetContext().GetSystemService(Context.LocationService) as LocationManager)?.IsLocationEnabled == true;

        public void OpenLocationSettings() => OpenSettings(Android.Provider.Settings.ActionLocationSourceSettings);

        public bool IsIgnoredOptimization
        {
            get
            {
                var context = AndroidHelper.GetContext();
                return (context.GetSystemService(Context.PowerService) as Android.OS.PowerManager)?.IsIgnoringBatteryOptimizations(context.PackageName) == true;
            }
        }

        public void OpenBatteryOptimizationSettings() => OpenSettings(Android.Provider.Settings.ActionIgnoreBatteryOptimizationSettings);

        private static void OpenSettings(string action)
        {
            try
            {
                var intent = new Intent(action);
                intent.SetFlags(ActivityFlags.NewTask);
                AndroidHelper.GetContext().StartActivity(intent);
            }
            catch
            {
            }
        }
    }
}
