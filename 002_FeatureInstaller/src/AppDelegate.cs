/*
 * iOS application delegate, registered under the name AppDelegate, that builds the app through
 * MauiProgram.CreateMauiApp.
 */
using Foundation;
using Microsoft.Maui.Hosting;

namespace FeatureInstaller;

[Register("AppDelegate")]
public class AppDelegate : MauiUIApplicationDelegate
{
	protected override MauiApp CreateMauiApp() => MauiProgram.CreateMauiApp();
}
