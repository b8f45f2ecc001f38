// Stand-in for CommunityToolkit.Maui: the builder hook. Nothing needs registering here, since no
// platform handler exists headless.
using Microsoft.Maui.Hosting;

namespace CommunityToolkit.Maui;

public static class AppBuilderExtensions
{
    public static MauiAppBuilder UseMauiCommunityToolkit(this MauiAppBuilder builder)
    {
        return builder;
    }
}
