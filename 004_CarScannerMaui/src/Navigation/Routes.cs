namespace CarScannerMaui.Navigation;

/// <summary>The route strings of AppRoutes (each registered once with Shell).</summary>
public static class Routes
{
    /// <summary>
    /// Each value is its own member name through nameof, so renaming a constant also renames its
    /// route. Any route string written out literally elsewhere, or saved earlier, then stops
    /// matching. Keep the names unique, because each one is registered once with Shell.
    /// </summary>
    public const string WelcomePage_Language = nameof(WelcomePage_Language);
    public const string WelcomePage_EULA = nameof(WelcomePage_EULA);
    public const string CrashPage = nameof(CrashPage);
    public const string MainPage_SimpleMainPage = nameof(MainPage_SimpleMainPage);

    public const string WelcomePage_AdapterInfo = nameof(WelcomePage_AdapterInfo);
    public const string WelcomePage_UnitsOfMeasurement = nameof(WelcomePage_UnitsOfMeasurement);
    public const string WelcomePage_FuelConsumption = nameof(WelcomePage_FuelConsumption);
    public const string WelcomePage_Interface = nameof(WelcomePage_Interface);
    public const string WelcomePage_Privacy = nameof(WelcomePage_Privacy);
    public const string WelcomePage_PrivacyPolicy = nameof(WelcomePage_PrivacyPolicy);

    /// <summary>
    /// These routes carry no prefix; the route string is exactly the member name.
    /// </summary>
    public const string Settings = nameof(Settings);
    public const string TranslationEditor = nameof(TranslationEditor);
    public const string Main_MainMenu = nameof(Main_MainMenu);
    public const string Main_MyTrips = nameof(Main_MyTrips);
    public const string Main_TripScreen = nameof(Main_TripScreen);
    public const string Main_TripGraphData = nameof(Main_TripGraphData);
    public const string Main_MaintenanceSchedule = nameof(Main_MaintenanceSchedule);
    public const string Main_ServiceSchedule = nameof(Main_ServiceSchedule);
    public const string FirstSetupPages_OBDConnect = nameof(FirstSetupPages_OBDConnect);
    public const string FirstSetupPages_FindingControlUnit = nameof(FirstSetupPages_FindingControlUnit);
    public const string Coding_Main = nameof(Coding_Main);
    public const string Coding_PasswordEdit = nameof(Coding_PasswordEdit);
    public const string Coding_DoK_Custom = nameof(Coding_DoK_Custom);
    public const string DTC_DataView = nameof(DTC_DataView);
    public const string DataRecorder = nameof(DataRecorder);
    public const string Dashboard_SelectDashboardConfig = nameof(Dashboard_SelectDashboardConfig);
    public const string Dashboard_Customization = nameof(Dashboard_Customization);
    public const string Dashboard_CustomElement = nameof(Dashboard_CustomElement);
}
