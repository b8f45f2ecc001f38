using CommunityToolkit.Maui;

using SkiaSharp.Views.Maui.Controls.Hosting;
using MR.Gestures;

using LocalizationResourceManager.Maui;

using System.Globalization;

using CarScannerMaui.Dashboard;
using CarScannerMaui.Settings;


#if ANDROID
using Microsoft.Maui.Platform;
using Microsoft.Maui.Controls.Handlers.Compatibility;
using CarScannerMaui.OBD2.Android;
using CarScannerMaui.Platforms.Android.Handlers;
#endif

namespace CarScannerMaui
{
    public static class MauiProgramExtensions
    {
        /// <summary>The shared app as a platform head adds it (the MAUI template's name for UseMauiAppCarScanner).</summary>
        public static MauiAppBuilder UseSharedMauiApp(this MauiAppBuilder builder) => builder.UseMauiAppCarScanner();

        public static MauiAppBuilder UseMauiAppCarScanner(this MauiAppBuilder builder)
        {
            
            LocalizationManager.Current.SaveLanguagePrefs = true;
            LocalizationManager.Current.AddOtherCulture(new CultureInfo("be"));
            LocalizationManager.Current.AddOtherCulture(new CultureInfo("sh"));
            LocalizationManager.Current.AddOtherCulture(new CultureInfo("zh-Hans"));
            
            builder
                .UseMauiApp<App>()
                .UseFontGoogleIcon().ConfigureFonts(fonts =>
                {
                    
                    fonts.AddFont("MaterialSymbolsRounded[FILL,GRAD,opsz,wght].ttf", "MaterialIcons");
                    fonts.AddFont("materialdesignicons-webfont.ttf", "MaterialDesign");
                    fonts.AddFont("OpenSans-Regular.ttf", "OpenSansRegular");
                    fonts.AddFont("OpenSans-Semibold.ttf", "OpenSansSemibold");

                })
                .UseMauiCommunityToolkit()
                .UseSkiaSharp()
                .UseLocalizationResourceManager(settings =>
                {
                    settings.InitialCulture = new CultureInfo("en");
                    settings.RestoreLatestCulture(true);
                    settings.AddResource(Resources.ResourceManager);
                })
                .UseNativeLocalizationManager()
                
                .RegisterDashboardServices()
                .RegisterDialogServices()

                
                .HandlersManageLifeCycle()
                .ConfigureMauiHandlers(handlers =>
                {
        #if ANDROID
                    handlers.AddHandler<Microsoft.Maui.Platform.ContentPanel, CarScannerContentPanelHandler>();
                    handlers.AddHandler<FlyoutPage, FlyoutPageRenderer>();
                    
                    // Visual element handlers
                    handlers.AddHandler<Button, CarScannerButtonHandler>();
                    handlers.AddHandler<Entry, CarScannerEntryHandler>();
                    handlers.AddHandler<Image, CarScannerImageHandler>();
                    handlers.AddHandler<Label, CarScannerLabelHandler>();
                    handlers.AddHandler<Picker, CarScannerPickerHandler>();
                    handlers.AddHandler<DatePicker, CarScannerDatePickerHandler>();
                    handlers.AddHandler<TimePicker, CarScannerTimePickerHandler>();
                    handlers.AddHandler<RadioButton, CarScannerRadioButtonHandler>();
                    handlers.AddHandler<CarScannerMaui.Controls.Android.ActivityIndicator, CarScannerMaui.Controls.Android.ActivityIndicatorRenderer>();
                    handlers.AddHandler<CarScannerMaui.Controls.Android.CarScannerWebView, CarScannerMaui.Controls.Android.CarScannerWebViewRendererAndroid>();


                  
                    handlers.AddHandler<GestureViewGroup, GestureViewGroupHandler>();
                    handlers.AddHandler<ShellContent, CarScannerMaui.Controls.Android.CarScannerShellContentHandler>();
        #endif
                });
            builder.Services.AddSingleton<PermissionService>();
            // The services the backup and ABRP pages share with the live loop (one of each).
            builder.Services.AddSingleton<CarScannerMaui.Abrp.AbrpSendService>();
            builder.Services.AddSingleton<CarScannerMaui.ChargeStat.ChargeSessionService>();
            builder.Services.AddSingleton<CarScannerMaui.Settings.LocalSettings>();

            
#if ANDROID
            builder.Services.AddSingleton<CarScannerMaui.OBD2.IOBD2Connection, CarScannerMaui.OBD2.Android.OBD2ConnectionBluetoothAndroid>();
#endif
            
            return builder;
        }
    }
}
