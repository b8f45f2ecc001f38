/*
 * Builds the MauiApp host that AppDelegate requests at startup. It sets App as the application
 * type, enables the Mopups, CommunityToolkit and Syncfusion toolkit extensions, and registers
 * fonts under aliases for markup. It also turns on version tracking, forwards iOS lifecycle
 * callbacks to OnLifeCycleEvent, fills the dependency container and adds a custom logger provider
 * before building.
 */
using CommunityToolkit.Maui;
using FeatureInstaller.Popups;
using FeatureInstaller.Services;
using FeatureInstaller.ViewModels;
using FeatureInstallerLib.DTOs;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Maui;
using Microsoft.Maui.Controls.Hosting;
using Microsoft.Maui.Hosting;
using Microsoft.Maui.LifecycleEvents;
using Mopups.Hosting;
using Syncfusion.Maui.Toolkit.Hosting;
using UIKit;

namespace FeatureInstaller;

public static class MauiProgram
{
	public static MauiApp CreateMauiApp()
	{
		var builder = MauiApp.CreateBuilder();
		builder
			.UseMauiApp<App>()
			.ConfigureMopups()
            .UseMauiCommunityToolkit()
            .ConfigureSyncfusionToolkit()
			.ConfigureFonts(fonts =>
			{
				// The second argument is the alias that markup uses as FontFamily, for example
				// "Icons" for the symbol font.
				fonts.AddFont("MaterialSymbolsOutlined.ttf", "Icons");
                fonts.AddFont("Montserrat-Bold.ttf", "FontBold");
                fonts.AddFont("Montserrat-Medium.ttf", "FontMedium");
                fonts.AddFont("Montserrat-Regular.ttf", "FontRegular");
            })
            .ConfigureEssentials(essentials =>
            {
                // Lets the VersionTracking API report current, previous and first-launch versions
                // across runs.
                essentials.UseVersionTracking();
            })
            .ConfigureMauiHandlers(handlers =>
            {
            })
            .ConfigureLifecycleEvents(events =>
            {
                // Each iOS callback passes only its event name to OnLifeCycleEvent, which returns
                // true and does nothing else.
                events
                    .AddiOS(ios => ios
                        .OnActivated(app => OnLifeCycleEvent(nameof(iOSLifecycle.OnActivated)))
                        .OnResignActivation(app => OnLifeCycleEvent(nameof(iOSLifecycle.OnResignActivation)))
                        .DidEnterBackground(app => OnLifeCycleEvent(nameof(iOSLifecycle.DidEnterBackground)))
                        .WillTerminate(app => OnLifeCycleEvent(nameof(iOSLifecycle.WillTerminate)))
                        );
            });

            // AppViewModel is a singleton shared with App.CreateWindow; the transient
            // registrations give a new view model or popup on every resolve.
            builder.Services.AddSingleton<AppViewModel>();
            builder.Services.AddTransient<MainViewModel>();
            builder.Services.AddTransient<CodeValidationViewModel>();
            builder.Services.AddTransient<CodeValidationPopup>();
            builder.Services.AddTransient<MessagePanelPopup>();
            builder.Services.AddTransient<MessagePanelViewModel>();

        // Added to the logging providers, so ILogger calls such as those in App.LogException also
        // reach AppLoggerProvider.
        builder.Logging.AddProvider(new AppLoggerProvider("FeatureInstaller", true));

        return builder.Build();
	}

    static bool OnLifeCycleEvent(string eventName, string type = null)
    {
        return true;
    }
}
