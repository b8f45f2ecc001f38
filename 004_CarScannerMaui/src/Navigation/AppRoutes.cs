namespace CarScannerMaui.Navigation;

/// <summary>
/// Реестр маршрутов Shell-а. Здесь нет страниц Android / iOS / Windows / Mac Catalyst:
/// они выбираются по TargetFramework и существуют только внутри своих platform folders.
/// </summary>
public static class AppRoutes
{
    /// <summary>
    /// Every route in section order, which is also registration order. The same page type may
    /// appear under several route keys, but a repeated route string makes registration throw.
    /// </summary>
    private static readonly IReadOnlyList<PageRoute> all = new[]
    {
        Roots.WelcomePage_Language,
        Roots.WelcomePage_EULA,
        Roots.CrashPage,
        Roots.SimpleMainPage

    }
    .Concat(WelcomePages.All)
    .Concat(Selectors.All)
    .Concat(Settings.All)
    .Concat(MainPages.All)
    .Concat(Coding.All)
    .Concat(FirstSetupPages.All)
    .Concat(DTC.All)
    .Concat(DataRecorder.All)
    .Concat(Dashboard.All)
    .ToArray();

    /// <summary>
    /// Read by AppRouteRegistry, which rejects duplicate route strings across all sections.
    /// </summary>
    internal static IReadOnlyList<PageRoute> All => all;

    public static class Roots
    {
        const string SectionName = "Root";

        /// <summary>
        /// Root entries are listed in the combined list one by one. Every other section contributes
        /// through its All list.
        /// </summary>
        public static readonly RootRoute WelcomePage_Language = new(SectionName, Routes.WelcomePage_Language, typeof(WelcomePage_Language));
        public static readonly RootRoute WelcomePage_EULA = new(SectionName, Routes.WelcomePage_EULA, typeof(WelcomePage_EULA));
        public static readonly RootRoute CrashPage = new(SectionName, Routes.CrashPage, typeof(AppCrashPage));
        public static readonly RootRoute SimpleMainPage = new(SectionName, Routes.MainPage_SimpleMainPage, typeof(SimpleMainPage));
    }

    public static class WelcomePages
    {
        private const string SectionName = "WelcomePages";

        /// <summary>
        /// Empty section. It still joins the combined list and adds nothing to it.
        /// </summary>
        private static readonly IReadOnlyList<PageRoute> all = new PageRoute[]
        {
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

    public static class Settings
    {
        private const string SectionName = "Settings";

        private static readonly IReadOnlyList<PageRoute> all = new[]
        {
            //General screens
            new PageRoute(SectionName, Routes.Settings, typeof(AdvSettingsPage)),
            new PageRoute(SectionName, Routes.TranslationEditor, typeof(TranslationEditorPage)),
        }.ToArray();

        internal static IReadOnlyList<PageRoute> All => all;
    }

    public static class MainPages
    {
        private const string SectionName = "MainPages";

        /// <summary>
        /// Main_MainMenu points at SimpleMainPage, as the root entry MainPage_SimpleMainPage does.
        /// These two route constants must differ, or registration throws.
        /// </summary>
        private static readonly IReadOnlyList<PageRoute> all = new[]
        {
						//Main page menu
						new PageRoute(SectionName, Routes.Main_MainMenu, typeof(SimpleMainPage)),

						//Trip data
						new PageRoute(SectionName, Routes.Main_MyTrips, typeof(MyTripsPage)),
						new PageRoute(SectionName, Routes.Main_TripScreen, typeof(TripScreen)),
						new PageRoute(SectionName, Routes.Main_TripGraphData, typeof(TripGraphData)),

						new PageRoute(SectionName, Routes.Main_MaintenanceSchedule, typeof(MaintenanceSchedule)),
						new PageRoute(SectionName, Routes.Main_ServiceSchedule, typeof(ServiceSchedule)),
				}.ToArray();

				internal static IReadOnlyList<PageRoute> All => all;
		}

    public static class FirstSetupPages
    {
        private const string SectionName = "FirstSetupPages";

        private static readonly IReadOnlyList<PageRoute> all = new[]
        {
            new PageRoute(SectionName, Routes.FirstSetupPages_OBDConnect, typeof(FirstSetup_OBDConnect)),
            new PageRoute(SectionName, Routes.FirstSetupPages_FindingControlUnit, typeof(FirstSetupPages_FindingControlUnit))
        }.ToArray();

        internal static IReadOnlyList<PageRoute> All => all;
    }

    public static class Coding
    {
        private const string SectionName = "Coding";

        /// <summary>
        /// Coding_Main is the only route here that sets a title resource key.
        /// </summary>
        private static readonly IReadOnlyList<PageRoute> all = new[]
        {
            new PageRoute(SectionName, Routes.Coding_Main, typeof(Coding_Main)) {  TitleResourceKey = nameof(TranslationSource.CarCoding) },
            new PageRoute(SectionName, Routes.Coding_PasswordEdit, typeof(Coding_PasswordEdit)),
            new PageRoute(SectionName, Routes.Coding_DoK_Custom, typeof(Coding_DoKCustom))
        }.ToArray();

        internal static IReadOnlyList<PageRoute> All => all;
    }
    public static class DTC
    {
        private const string SectionName = "DTC";

        private static readonly IReadOnlyList<PageRoute> all = new[]
        {
            new PageRoute(SectionName, Routes.DTC_DataView, typeof(DTC_DataView))
        }.ToArray();

        internal static IReadOnlyList<PageRoute> All => all;
    }
    public static class DataRecorder
    {
        private const string SectionName = "DataRecorder";

        private static readonly IReadOnlyList<PageRoute> all = new[]
        {
            new PageRoute(SectionName, Routes.DataRecorder, typeof(DataRecorderPage))
        }.ToArray();

        internal static IReadOnlyList<PageRoute> All => all;
    }

    public static class Dashboard
    {
        private const string SectionName = "Dashboard";

        private static readonly IReadOnlyList<PageRoute> all = new[]
        {
						//Dashboard
						new PageRoute(SectionName, Routes.Dashboard_SelectDashboardConfig, typeof(SelectDashboardConfigurationScreen)),
						new PageRoute(SectionName, Routes.Dashboard_Customization, typeof(DashboardCustomization)),
            new PageRoute(SectionName, Routes.Dashboard_CustomElement, typeof(dashboardCustomElement))
        }.ToArray();

        internal static IReadOnlyList<PageRoute> All => all;
    }
}
