// Stand-in for Syncfusion.Maui.Toolkit: the MauiAppBuilder hook. The stand-in controls are plain
// MAUI views without handlers of their own, so there is nothing to register.
namespace Syncfusion.Maui.Toolkit.Hosting;

public static class AppHostBuilderExtensions
{
    public static MauiAppBuilder ConfigureSyncfusionToolkit(this MauiAppBuilder builder)
    {
        return builder;
    }
}
