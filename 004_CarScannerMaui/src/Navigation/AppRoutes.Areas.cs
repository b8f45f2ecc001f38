using CarScannerMaui.Pages;

namespace CarScannerMaui.Navigation;

/// <summary>
/// The routes of the areas whose pages are not all built yet (the main page, settings, trips,
/// coding, DTC, data recorder, dashboard). This file joins the build once every page it names
/// compiles; AddAreaRoutes then adds them to AppRoutes.All.
/// </summary>
public static partial class AppRoutes
{
    /// <summary>
    /// This is a partial method. Without this body, the call to it is removed and none of these
    /// routes are added.
    /// </summary>
    static partial void AddAreaRoutes(List<PageRoute> routes)
    {
        // The root route goes in before the sections, ahead of MainPages' own route to the same
        // page.
        routes.Add(Roots.SimpleMainPage);
        routes.AddRange(Settings.All);
        routes.AddRange(MainPages.All);
        routes.AddRange(Coding.All);
        routes.AddRange(FirstSetupPages.All);
        routes.AddRange(DTC.All);
        routes.AddRange(DataRecorder.All);
        routes.AddRange(Dashboard.All);
    }

    public static partial class Roots
    {
        /// <summary>
        /// SectionName here is the Roots class's own field.
        /// </summary>
        public static readonly RootRoute SimpleMainPage = new(SectionName, Routes.MainPage_SimpleMainPage, typeof(SimpleMainPage));
    }

    public static class Settings
    {
        private const string SectionName = "Settings";

        /// <summary>
        /// Each section's All returns this same array on every call.
        /// </summary>
        private static readonly IReadOnlyList<PageRoute> all = new[]
        {
            //General screens
            new PageRoute(SectionName, Routes.Settings, typeof(CarScannerMaui.Settings.SettingsPages.SettingsRootPage)),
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

				/// <summary>
				/// Main_MainMenu and the root route both lead to SimpleMainPage.
				/// </summary>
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

        /// <summary>
        /// The names use different cases (dashboardCustomElement), and they are kept as they stand
        /// because they name the page classes.
        /// </summary>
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
