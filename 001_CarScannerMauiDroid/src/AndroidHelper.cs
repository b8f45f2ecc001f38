using Android.Content;
using Android.Gms.Common;

namespace CarScannerMaui.Droid
{
    /// <summary>The app's Android context and the pending Bluetooth-enable request flag.</summary>
    public static class AndroidHelper
    {
        /// <summary>True while the Bluetooth-enable request (activity request code 6) waits for its answer.</summary>
        public static bool IsRequestingForBT { get; set; }

        public static Context GetContext() => (Context)MainActivity.Instance ?? Android.App.Application.Context;
    }

    public static class GooglePlayServicesHelper
    {
        public static bool IsGooglePlayServicesAvailable(Context context) =>
            GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(context) == ConnectionResult.Success;
    }
}

namespace CarScannerMaui.Droid.Services
{
    public static class DeviceID
    {
        /// <summary>The device's hardware serial (Build.SERIAL); throws where the platform does not give it.</summary>
        public static string GetSerialField()
        {
            var serial = typeof(Android.OS.Build).GetProperty("Serial")?.GetValue(null) as string;
            return serial ?? throw new NotSupportedException("Build.SERIAL is not available.");
        }
    }
}
