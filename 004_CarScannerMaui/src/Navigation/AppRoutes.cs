using CarScannerMaui.Pages;

namespace CarScannerMaui.Navigation;

/// <summary>
/// Реестр маршрутов Shell-а. Здесь нет страниц Android / iOS / Windows / Mac Catalyst:
/// они выбираются по TargetFramework и существуют только внутри своих platform folders.
/// </summary>
public static partial class AppRoutes
{
    /// <summary>
    /// The Coding section's login code page; the section's other routes (AppRoutes.Areas.cs) name
    /// pages the repository lacks.
    /// </summary>
    public static readonly PageRoute CodingPasswordEdit = new("Coding", Routes.Coding_PasswordEdit, typeof(Coding_PasswordEdit));

    /// <summary>
    /// Every route in section order, which is also registration order. The same page type may
    /// appear under several route keys, but a repeated route string makes registration throw.
    /// </summary>
    private static readonly IReadOnlyList<PageRoute> all = new[]
    {
        Roots.WelcomePage_Language,
        Roots.WelcomePage_EULA,
        Roots.CrashPage,

    }
    .Concat(WelcomePages.All)
    .Concat(Selectors.All)
    .Append(CodingPasswordEdit)
    .Concat(AreaRoutes())
    .ToArray();

    /// <summary>
    /// The routes of the areas whose pages are built in AppRoutes.Areas.cs (the main page, settings,
    /// trips, coding, DTC, data recorder, dashboard); none while that file is left out of the build.
    /// </summary>
    private static IEnumerable<PageRoute> AreaRoutes()
    {
        var routes = new List<PageRoute>();
        AddAreaRoutes(routes);
        return routes;
    }

    static partial void AddAreaRoutes(List<PageRoute> routes);

    /// <summary>
    /// Read by AppRouteRegistry, which rejects duplicate route strings across all sections.
    /// </summary>
    internal static IReadOnlyList<PageRoute> All => all;

    public static partial class Roots
    {
        const string SectionName = "Root";

        /// <summary>
        /// Root entries are listed in the combined list one by one. Every other section contributes
        /// through its All list.
        /// </summary>
        public static readonly RootRoute WelcomePage_Language = new(SectionName, Routes.WelcomePage_Language, typeof(WelcomePage_Language));
        public static readonly RootRoute WelcomePage_EULA = new(SectionName, Routes.WelcomePage_EULA, typeof(WelcomePage_EULA));
        public static readonly RootRoute CrashPage = new(SectionName, Routes.CrashPage, typeof(Pages.CrashPage));
    }

    public static class WelcomePages
    {
        private const string SectionName = "WelcomePages";

        /// <summary>
        /// The welcome wizard's steps, routed by the names the pages navigate with.
        /// </summary>
        private static readonly IReadOnlyList<PageRoute> all = new PageRoute[]
        {
            new PageRoute(SectionName, Routes.WelcomePage_AdapterInfo, typeof(WelcomePage_AdapterInfo)),
            new PageRoute(SectionName, Routes.WelcomePage_UnitsOfMeasurement, typeof(WelcomePage_Units)),
            new PageRoute(SectionName, Routes.WelcomePage_FuelConsumption, typeof(WelcomePage_FuelConsumption)),
            new PageRoute(SectionName, Routes.WelcomePage_Interface, typeof(WelcomePage_Interface)),
            new PageRoute(SectionName, Routes.WelcomePage_Privacy, typeof(WelcomePage_Privacy)),
            new PageRoute(SectionName, Routes.WelcomePage_PrivacyPolicy, typeof(Pages.WelcomePages.WelcomePage_PrivacyPolicy)),
            new PageRoute(SectionName, nameof(WelcomePage_RusActivation), typeof(WelcomePage_RusActivation)),
        }
        .ToArray();

        internal static IReadOnlyList<PageRoute> All => all;
    }

    public static class Selectors
    {
        private const string SectionName = "Selectors";

        /// <summary>
        /// Empty section. It still joins the combined list and adds nothing to it.
        /// </summary>
        private static readonly IReadOnlyList<PageRoute> all = new PageRoute[]
        {
        }.ToArray();

        internal static IReadOnlyList<PageRoute> All => all;
    }

}
