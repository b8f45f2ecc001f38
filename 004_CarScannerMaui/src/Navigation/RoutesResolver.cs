using Microsoft.Extensions.DependencyInjection;

namespace CarScannerMaui.Navigation;

/// <summary>
/// Makes the page of a route: through the app's services (so a page's constructor may take
/// registered services), else with its parameterless constructor. A root route's page becomes
/// the root of a new AppShell, so Shell navigation works from it.
/// </summary>
public static class RoutesResolver
{
    public static Page CreatePage<TPage>() where TPage : Page => Create(typeof(TPage));

    public static Page CreatePage(string routeKey)
    {
        var route = AppRoutes.All.FirstOrDefault(r => string.Equals(r.Route, routeKey, StringComparison.Ordinal))
            ?? throw new ArgumentException($"No route \"{routeKey}\" is registered.", nameof(routeKey));
        var page = Create(route.PageType);
        return route is RootRoute ? new AppShell(page) : page;
    }

    private static Page Create(Type pageType)
    {
        var services = App.ServiceProvider;
        return (Page)(services != null
            ? ActivatorUtilities.GetServiceOrCreateInstance(services, pageType)
            : Activator.CreateInstance(pageType)!);
    }
}
