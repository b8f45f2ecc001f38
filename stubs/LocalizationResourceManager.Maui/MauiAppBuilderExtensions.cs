// Stand-in for LocalizationResourceManager.Maui: the MauiAppBuilder extension that configures the
// shared LocalizationResourceManager.
using Microsoft.Maui.Hosting;

namespace LocalizationResourceManager.Maui;

public static class MauiAppBuilderExtensions
{
    public static MauiAppBuilder UseLocalizationResourceManager(this MauiAppBuilder builder, Action<LocalizationSettings> configure)
    {
        configure(LocalizationResourceManager.Settings);
        return builder;
    }
}
