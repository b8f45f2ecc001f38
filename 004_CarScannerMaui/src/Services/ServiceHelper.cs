using System;

namespace CarScannerMaui.Services;

public static class ServiceHelper
{
    private static IServiceProvider _Services;

    /// <summary>
    /// Null until Initialize is called; a later Initialize call replaces the provider.
    /// </summary>
    public static IServiceProvider Services
    {
        get
        {
            return _Services;
        }
        private set
        {
            _Services = value;
        }
    }

    /// <summary>The registered service of type T; a type nobody registered is made with its dependencies from the provider.</summary>
    public static T GetService<T>() where T : class =>
        Services is null ? null : Microsoft.Extensions.DependencyInjection.ActivatorUtilities.GetServiceOrCreateInstance<T>(Services);

    public static void Initialize(IServiceProvider serviceProvider)
    {
        Services = serviceProvider;
    }
}
