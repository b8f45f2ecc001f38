/*
 * Defines the single launcher activity. It hooks lifecycle logging, exposes itself through a
 * static Instance, opts its window out of autofill, and starts the GPS sensor feed. It routes
 * activity results back to the platform service that started the request, and mirrors its resumed
 * state into PlatformCommonServiceImplementationDroid.Instance.IsAppResumed. The USB-attach intent
 * filter with SingleTask launch mode means that an attach event reaches an already running
 * instance through OnNewIntent instead of creating a second activity.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using CarScannerMaui.Droid.Services;

namespace CarScannerMaui.Droid;

[Activity(Theme = "@style/Maui.SplashTheme", MainLauncher = true, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.UiMode | ConfigChanges.ScreenLayout | ConfigChanges.SmallestScreenSize | ConfigChanges.Density, LaunchMode = LaunchMode.SingleTask, EnableOnBackInvokedCallback = false)]
[IntentFilter(new[] { Android.Hardware.Usb.UsbManager.ActionUsbDeviceAttached })]
[MetaData(Android.Hardware.Usb.UsbManager.ActionUsbDeviceAttached, Resource = "@xml/device_filter")]
public class MainActivity : MauiAppCompatActivity
{
    public static MainActivity Instance { get; private set; }
    protected override void OnNewIntent(Intent intent)
    {
        // The new intent is only passed to the base class and is not inspected here.
        base.OnNewIntent(intent);
    }

    protected override void OnCreate(Bundle savedInstanceState)
    {
        LifecycleLogger.LogFire();
        // Registered before base.OnCreate so that fragments restored during base creation are
        // logged too. The true argument extends the callbacks to child fragment managers.
        SupportFragmentManager.RegisterFragmentLifecycleCallbacks(new LifecycleLogCallbacks(), true);
        // Set before base.OnCreate so that code running during MAUI startup can already reach this
        // activity through Instance.
        Instance = this;
        base.OnCreate(savedInstanceState);

        if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.O)
        {
            try
            {
                // Root window for this Activity (should exist after onCreate)
                var win = Window;
                if (win?.DecorView is not null)
                {
                    // NoExcludeDescendants keeps the decor view and every view beneath it, which
                    // is the whole activity UI, out of the autofill service. This property exists
                    // only from API 26, which is why the SDK check precedes it.
                    win.DecorView.ImportantForAutofill = Android.Views.ImportantForAutofill.NoExcludeDescendants;
                }
            }
            catch { /* best effort */ }
        }

        // Clears the pending Bluetooth-enable flag on each creation, so a request left open by a
        // previous activity instance does not persist.
        AndroidHelper.IsRequestingForBT = false;

        // The GPS sensors (speed, altitude) follow the location updates from now on.
        _ = CarScannerMaui.GPS.GpsSensorFeed.Instance.Start(PlatformCommonServiceImplementationDroid.Instance.GPSService);
    }

    public override void OnRequestPermissionsResult(
        int requestCode,
        string[] permissions,
        [GeneratedEnum] Android.Content.PM.Permission[] grantResults
    )
    {
        LifecycleLogger.LogFire();
        base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
    }

    protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
    {
        LifecycleLogger.LogFire();
        base.OnActivityResult(requestCode, resultCode, data);
        // Each request code is dispatched to the service that issued it. The image result and the
        // content resolver go to CompletePickImage, and the Bluetooth-enable result only clears
        // the pending flag, whatever resultCode is. Other codes are handled by the base class
        // alone.
        if (requestCode == PlatformCommonServiceImplementationDroid.PickImageId)
        {
            PlatformCommonServiceImplementationDroid.Instance.CompletePickImage(resultCode, data, ContentResolver);
        }
        else if (requestCode == PlatformSpecificServiceImplementationDroid.RequestEnableBluetoothCode) // the Bluetooth-enable request
        {
            AndroidHelper.IsRequestingForBT = false;
        }
    }

    protected override void OnResume()
    {
        LifecycleLogger.LogFire();
        base.OnResume();
        // Set after base.OnResume and cleared before base.OnPause, so the flag is true only while
        // the activity is fully resumed.
        PlatformCommonServiceImplementationDroid.Instance.IsAppResumed = true;

        // App.Instance may still be null, in which case the resume notification is skipped.
        App.Instance?.RaiseOnAppResumed();
    }

    protected override void OnPause()
    {
        LifecycleLogger.LogFire();
        PlatformCommonServiceImplementationDroid.Instance.IsAppResumed = false;
        base.OnPause();
    }
}
