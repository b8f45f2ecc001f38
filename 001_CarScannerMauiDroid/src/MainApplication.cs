/*
 * Creates the Android application object. It marks the app as a Google market build and subscribes
 * a handler to Android's unhandled-exception event before the MAUI app is built. The handler
 * checks the exception against a sequence of type, message and stack-trace patterns. The first
 * pattern that matches marks the exception handled, sometimes after writing it to PCLDebugStream,
 * and returns. Any exception that matches no pattern is passed to
 * ExceptionUtils.RecordLastException.
 */
using Android.App;
using Android.Runtime;
using Java.Util;
using CarScannerMaui.PlatformAdapters;
using CarScannerMaui.OBD2;
using CarScannerMaui.Common;

namespace CarScannerMaui.Droid;

[Application]
public class MainApplication : MauiApplication
{
    public MainApplication(IntPtr handle, JniHandleOwnership ownership)
        : base(handle, ownership)
    {
        LifecycleLogger.LogFire();

        PlatformHelper.AppMarket = Markets.Google;

        // Subscribing in the constructor covers exceptions raised from the earliest managed code
        // onward, including during CreateMauiApp.
        AndroidEnvironment.UnhandledExceptionRaiser += AndroidEnvironment_UnhandledExceptionRaiser;
    }

    /// <summary>
    /// The checks run in order and each match returns at once, so an exception is claimed by the
    /// first pattern it fits. Message and stack-trace checks use string Contains, which is ordinal
    /// and case-sensitive except where OrdinalIgnoreCase is passed. For example, an
    /// InvalidOperationException whose message is "Window was already created" fails the earlier
    /// AdMob and popup checks and is stopped by the second message test in the
    /// InvalidOperationException block.
    /// </summary>
    async void AndroidEnvironment_UnhandledExceptionRaiser(object? sender, RaiseThrowableEventArgs e)
    {
        // Logs the message before any filtering, so both suppressed and recorded exceptions leave
        // a line in the lifecycle log.
        LifecycleLogger.Log(e?.Exception?.Message ?? "");

        var exception = e.Exception;

        // Matches only when both conditions hold: the message contains "VirtualView cannot be
        // null" in any letter case, and the stack trace contains "Plugin.AdMob".
        if (exception is InvalidOperationException ioe1 && ioe1.Message != null
            && ioe1.Message.Contains("VirtualView cannot be null", StringComparison.OrdinalIgnoreCase)
            && ioe1.StackTrace != null && ioe1.StackTrace.Contains("Plugin.AdMob"))
        {
            e.Handled = true;
            return;
        }

        if (e != null && e.Exception != null)
        {
            // Compares the runtime type's full name rather than the type itself, so any exception
            // type whose name contains "PopupBlockedException" matches.
            if (e.Exception.GetType().ToString().Contains("PopupBlockedException"))
            {
                e.Handled = true;
                return;
            }

            if (e.Exception.StackTrace != null
                && e.Exception.StackTrace.Contains("CommunityToolkit.Maui.Views.PopupPage.CloseAsync"))
            {
                e.Handled = true;
                return;
            }
        }

        if (exception is InvalidOperationException ioe && ioe.Message != null)
        {
            // System.InvalidOperationException: Window was already activated
            if (ioe.Message.Contains("Window was already activated"))
            {
                e.Handled = true;
                return;
            }

            // System.InvalidOperationException: Window was already created
            if (ioe.Message.Contains("Window was already created"))
            {
                e.Handled = true;
                return;
            }

            // Bug in LibraryAds.
            if (ioe.StackTrace != null
                && (ioe.StackTrace.Contains("Plugin.AdMob") || ioe.StackTrace.Contains("Android.Gms.Ads.")))
            {
                e.Handled = true;
                return;
            }

            //  System.InvalidOperationException: PlatformView cannot be null
            // --->  Microsoft.Maui.Controls.BaseHandler.get_PlatformView ()
            // Microsoft.Maui.Handlers.ViewHandler`2[TVirtualView, TPlatformView].CreatePlatformView ()
            // Plugin.AdMob.Handlers.BannerAdHandler.CreatePlatformView ()
            if (ioe.Message != null
                && ioe.Message.Contains("PlatformView cannot be null", StringComparison.OrdinalIgnoreCase)
                && ioe.StackTrace != null
                && (ioe.StackTrace.Contains("Plugin.AdMob.Handlers.BannerAdHandler") ||
                    ioe.StackTrace.Contains("AdConsentService")))
            {
                e.Handled = true;
                return;
            }
        }

        if (e.Exception is Java.Lang.RuntimeException jlre)
        {

            if (jlre.Message != null)
            {
                // Java.Lang.RuntimeException: androidx.car.app.HostException: Host failed to dispatch the request (...)
                // ---> Android.OS.RemoteException: TransactionTooLargeException`   https://stackoverflow.com/questions/22608426/getting-around-the-binder-parcel-data-size-limit
                if (jlre.Message.Contains("androidx.car.app.HostException")
                    || jlre.StackTrace.Contains("androidx.car.app.HostException"))
                {
                    // Wait blocks the raising thread until the debug stream has written the
                    // formatted exception, so the record is complete before the event returns as
                    // handled. The Syncfusion, fragment-destroy and mPrivateFlags branches below
                    // follow the same pattern.
                    PCLDebugStream.CurrentInstance.WriteLineAsync(ExceptionUtils.ExceptionToString(jlre))
                        .Wait();
                    e.Handled = true;
                    return;
                }
            }

            // Java.Lang.RuntimeException: Failure delivering result ResultInfo{who=AndroidX.Car.App.ScreenManager...
            // Caused by: Android.OS.DeadObjectException: Transaction failed on small parcel; remote process probably died,... `
            if (jlre.StackTrace != null
                && jlre.StackTrace.Contains("AndroidX.Car.App.ScreenManager.Push"))
            {
                e.Handled = true;
                return;
            }
        }

        if (e.Exception != null
            && e.Exception is ObjectDisposedException
            && e.Exception.StackTrace != null
            && e.Exception.StackTrace.Contains("Syncfusion.")
            )
        {
            PCLDebugStream.CurrentInstance.WriteLineAsync(ExceptionUtils.ExceptionToString(e.Exception))
                .Wait();
            e.Handled = true;
            return;
        }

        if (e.Exception != null
            && e.Exception is Java.Lang.NullPointerException
            && e.Exception.StackTrace != null
            && e.Exception.StackTrace.Contains("Android.Gms.Maps."))
        {
            // Handled is set before the first await because an async void handler returns to the
            // raiser at that await. A value assigned after it would not be seen when the raiser
            // reads Handled.
            e.Handled = true;
            // Only when the page currently shown is the map-with-chart recorder page does the
            // handler pop it from navigation. Any failure of that pop is ignored, and the
            // exception stays handled.
            if (App.GetCurrentPage() is CarScannerMaui.DataRecorder.DataRecorderMapWithChartPage mapChartPage)
            {
                try
                {
                    //https://github.com/xamarin/Xamarin.Forms/issues/12196
                    if (mapChartPage is not null)
                        await mapChartPage.Navigation.PopAsync();
                }
                catch (Exception)
                {

                }
            }

            return;
        }

        // Covers both the .NET NullReferenceException and the Java NullPointerException, provided
        // the stack trace passes through the fragment's OnDestroy bridge.
        if (e.Exception != null
            && (e.Exception is NullReferenceException || e.Exception is Java.Lang.NullPointerException)
            && e.Exception.StackTrace != null
            && e.Exception.StackTrace.Contains("AndroidX.Fragment.App.Fragment.n_OnDestroy")
            )
        {
            PCLDebugStream.CurrentInstance.WriteLineAsync(ExceptionUtils.ExceptionToString(e.Exception))
                .Wait();
            e.Handled = true;
            return;
        }

        if (e.Exception != null
            && e.Exception is Java.Lang.NullPointerException
            && e.Exception.Message != null
            && e.Exception.Message.Contains("Attempt to read from field 'int android.view.View.mPrivateFlags'")
            )
        {
            PCLDebugStream.CurrentInstance.WriteLineAsync(ExceptionUtils.ExceptionToString(e.Exception))
                .Wait();
            e.Handled = true;
            return;
        }

        if (e.Exception != null && e.Exception is Java.Lang.IllegalStateException illsex)
        {
            // Java.Lang.IllegalStateException: Cannot call recycle() on a LOCKED bitmap.  May already be recycled once.
            // ---> Android.Runtime.JavaProxyThrowable: IllegalStateException: Cannot call recycle() on a LOCKED bitmap. May already be recycled once.
            // at Android.Graphics.Bitmap.Recycle()
            if (illsex.Message != null && illsex.Message.Contains("already recycled once"))
            {
                e.Handled = true;
                return;
            }
        }

        if (e.Exception != null && e.Exception is Java.Lang.IndexOutOfBoundsException iobex)
        {
            // java.lang.IndexOutOfBoundsException:setSpan (-1 ... -1) starts before 0

            if (iobex.Message != null && iobex.Message.Contains("setSpan"))
            {
                e.Handled = true;
                return;
            }
        }

        // The leading "[" is part of the search text, so the stack trace must contain the
        // bracketed form of the dashboard item view type name.
        if (e.Exception != null
            && e.Exception is ArgumentOutOfRangeException aoyrex1
            && aoyrex1.StackTrace != null
            && aoyrex1.StackTrace.Contains(
                "[CarScannerMaui.Dashboard.Views.BaseDashboardItemView"))
        {
            e.Handled = true;
            return;
        }

        if (e.Exception != null
            && e.Exception is ArgumentOutOfRangeException aoyrex2
            && aoyrex2.StackTrace != null
            && aoyrex2.StackTrace.Contains("OnFragmentViewDestroyed")
        )
        {
            e.Handled = true;
            return;
        }

        if (e.Exception != null
            && e.Exception is NotSupportedException nle
            && nle.Message != null
            && nle.Message.Contains("CommunityToolkit.Maui.Behaviors.TouchBehavior+AccessibilityListener"))
        {
            e.Handled = true;
            return;
        }

        if (e.Exception != null && e.Exception is Java.Lang.SecurityException se)
        {

            //Java.Lang.SecurityException: Need android.permission.BLUETOOTH_CONNECT permission for AttributionSource{25274a72 com.carscanner.obd2free}: BluetoothSocket.connect() called on device: 00:00:00:00:00:00
            // at Android.Bluetooth.BluetoothSocket.Connect()
            if (se.Message != null && se.Message.Contains("android.permission.BLUETOOTH_CONNECT"))
            {
                e.Handled = true;
                return;
            }
        }

        // Every matched branch returns, so this point is reached only by exceptions that matched
        // no pattern. Handled keeps whatever value the raiser supplied.
        if (!e.Handled)
        {
            ExceptionUtils.RecordLastException(e.Exception, nameof(AndroidEnvironment_UnhandledExceptionRaiser));
        }
    }

    /// <summary>
    /// MAUI calls this to build the app, and the builder is delegated to MauiProgram.
    /// </summary>
    protected override Microsoft.Maui.Hosting.MauiApp CreateMauiApp() => MauiProgram.CreateMauiApp();
}
