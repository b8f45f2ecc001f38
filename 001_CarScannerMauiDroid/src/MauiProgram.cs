/*
 * Builds the Android MauiApp. It applies the shared app configuration and the AdMob plugin, and
 * maps the two custom controls to Android handlers. It registers the platform services and the
 * TCP, Bluetooth and USB connection implementations in dependency injection. After building, the
 * service provider is handed to ServiceHelper and App, so code outside dependency injection can
 * resolve services.
 */
using CarScannerMaui.Controls;
using CarScannerMaui.OBD2;
using Plugin.AdMob;
using CarScannerMaui.PlatformAdapters;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Hosting;
using Java.Util;
using UsbSerialForAndroid.Net;
using CarScannerMaui.Droid.Services;
using CarScannerMaui.Droid.USB;

namespace CarScannerMaui.Droid
{
#pragma warning disable CA1050 // Declare types in namespaces
    public static class MauiProgram
#pragma warning restore CA1050 // Declare types in namespaces
    {
        public static MauiApp CreateMauiApp()
        {
            LifecycleLogger.LogFire();

            var builder = MauiApp.CreateBuilder();

            builder.UseSharedMauiApp().UseAdMob("ca-app-pub-0000000000000000/0000000000");

            //https://learn.microsoft.com/en-us/dotnet/maui/migration/renderers
            //https://learn.microsoft.com/en-us/dotnet/maui/user-interface/handlers/customize
            //https://stackoverflow.com/questions/76599262/entry-backgroundcolor-does-not-work-for-android-as-of-net-7
            builder.ConfigureMauiHandlers(handlers =>
                {
                    // Maps each shared custom control type to its Android handler, so instances of
                    // CustomPicker and CustomEntry are rendered by the Droid handlers.
                    handlers.AddHandler(typeof(CustomPicker), typeof(Handlers.CustomPickerHandler));
                    handlers.AddHandler(typeof(CustomEntry), typeof(Handlers.CustomEntryHandler));
                }
            );

            // The existing static instances are registered rather than letting the container
            // construct them. This way, resolved services are the same objects that MainActivity
            // uses directly through Instance.
            builder.Services.AddSingleton<IPlatformCommonService>(PlatformCommonServiceImplementationDroid
                .Instance);
            builder.Services.AddSingleton<IPlatformSpecificServiceDroid>(PlatformSpecificServiceImplementationDroid
                .Instance);
            // Transient registration returns a new connection object on every resolve, so
            // connection instances are not shared between consumers.
            builder.Services.AddTransient<ITCPConnectionV1Droid, Droid.TCP.TCPConnection>();
            builder.Services.AddTransient<ITCPConnectionV2Droid, Droid.TCP.TCPConnectionV2>();
            builder.Services.AddTransient<IBluetoothConnection, Droid.Bluetooth.BluetoothConnectionV3>();
            builder.Services.AddTransient<IUSBConnection, USBConnectionV1>();

            var app = builder.Build();
            // Both hand-offs need app.Services, which exists only after Build. Any code that uses
            // ServiceHelper or App.ServiceProvider before this point finds them uninitialised.
            CarScannerMaui.Services.ServiceHelper.Initialize(app.Services);

            App.ServiceProvider = app.Services;

            return app;
        }
    }
}
