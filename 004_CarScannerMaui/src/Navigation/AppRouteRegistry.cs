/*
 * Registers every route in AppRoutes.All with MAUI Shell routing, once per process. The lock and
 * the flag turn repeated or concurrent calls into no-ops. Duplicate route strings, compared
 * ordinally, are rejected before anything is registered. The flag is set only after all routes are
 * added, so a call that threw can be retried.
 */
using Microsoft.Maui.Controls;

namespace CarScannerMaui.Navigation;

public static class AppRouteRegistry
{
    private static readonly object SyncRoot = new();
    private static bool _registered;

    public static void RegisterRoutes()
    {
        lock (SyncRoot)
        {
            if (_registered)
                return;

            var routes = AppRoutes.All;

            ValidateRoutes(routes);

            foreach (var route in routes)
            {
                Routing.RegisterRoute(route.Route, route.PageType);
            }

            _registered = true;
        }
    }

    private static void ValidateRoutes(IReadOnlyCollection<PageRoute> routes)
    {
        var duplicatedRoutes = routes
            .GroupBy(route => route.Route, StringComparer.Ordinal)
            .Where(group => group.Count() > 1)
            .Select(group => group.Key)
            .ToArray();

        if (duplicatedRoutes.Length > 0)
        {
            throw new InvalidOperationException(
                "Routing.RegisterRoute is global and must be called only once per route. Duplicated route paths: " +
                string.Join(", ", duplicatedRoutes));
        }
    }
}
