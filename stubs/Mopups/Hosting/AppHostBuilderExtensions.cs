// Stand-in for Mopups: the MauiAppBuilder hook. Popups are shown as modal pages, so there are no
// handlers to register.
namespace Mopups.Hosting;

public static class AppHostBuilderExtensions
{
    public static MauiAppBuilder ConfigureMopups(this MauiAppBuilder builder)
    {
        return builder;
    }
}
