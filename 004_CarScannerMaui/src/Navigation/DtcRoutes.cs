namespace CarScannerMaui.Navigation;

/// <summary>The trouble-code and diagnostic pages' routes (the names the pages navigate with), registered once.</summary>
public static class DtcRoutes
{
    private static bool registered;

    public static void Register()
    {
        if (registered)
            return;
        // The flag is set before any route, so every later call returns at once, even if a
        // registration below throws.
        registered = true;
        Routing.RegisterRoute(nameof(DTCv2.DTCv3Setup), typeof(DTCv2.DTCv3Setup));
        Routing.RegisterRoute(nameof(DTCv2.DTCv3Results), typeof(DTCv2.DTCv3Results));
        Routing.RegisterRoute(nameof(DTC.DTCWizardStartPage), typeof(DTC.DTCWizardStartPage));
        Routing.RegisterRoute(nameof(DTC.DTCLoadingPage), typeof(DTC.DTCLoadingPage));
        Routing.RegisterRoute(nameof(DTC.DTCErase), typeof(DTC.DTCErase));
        Routing.RegisterRoute(nameof(DTC.DTCWizardResultsPage), typeof(DTC.DTCWizardResultsPage));
        Routing.RegisterRoute(nameof(DTC.SelectBrandPage), typeof(DTC.SelectBrandPage));
    }
}
