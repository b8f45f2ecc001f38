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

    public static void Initialize(IServiceProvider serviceProvider)
    {
        Services = serviceProvider;
    }
}
