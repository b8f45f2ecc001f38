namespace CarScannerMaui {
    internal partial class Resources {
        
        internal static string settingsUnits_TemperatureUnits_C {
            get {
                return ResourceManager.GetString("settingsUnits_TemperatureUnits_C", resourceCulture);
            }
        }
        
        internal static string settingsUnits_TemperatureUnits_F {
            get {
                return ResourceManager.GetString("settingsUnits_TemperatureUnits_F", resourceCulture);
            }
        }
        
        internal static string settingsUnits_TorqueUnits {
            get {
                return ResourceManager.GetString("settingsUnits_TorqueUnits", resourceCulture);
            }
        }
        
        internal static string settingsUnits_UnitsForFuel {
            get {
                return ResourceManager.GetString("settingsUnits_UnitsForFuel", resourceCulture);
            }
        }
        
        internal static string settingsUnits_UnitsForFuel_kmL {
            get {
                return ResourceManager.GetString("settingsUnits_UnitsForFuel_kmL", resourceCulture);
            }
        }
        
        internal static string settingsUnits_UnitsForFuel_L100km {
            get {
                return ResourceManager.GetString("settingsUnits_UnitsForFuel_L100km", resourceCulture);
            }
        }
        
        internal static string settingsUnits_UnitsForFuel_MPG {
            get {
                return ResourceManager.GetString("settingsUnits_UnitsForFuel_MPG", resourceCulture);
            }
        }
        
        internal static string settingsUnits_USGallonSelector {
            get {
                return ResourceManager.GetString("settingsUnits_USGallonSelector", resourceCulture);
            }
        }
        
        internal static string settingsUnits_USGallonSelector_Imperial {
            get {
                return ResourceManager.GetString("settingsUnits_USGallonSelector_Imperial", resourceCulture);
            }
        }
        
        internal static string settingsUnits_USGallonSelector_US {
            get {
                return ResourceManager.GetString("settingsUnits_USGallonSelector_US", resourceCulture);
            }
        }
        
        internal static string settingsUnits_Volume {
            get {
                return ResourceManager.GetString("settingsUnits_Volume", resourceCulture);
            }
        }
        
        internal static string settingsVehicleOptions_AFR_RawValue {
            get {
                return ResourceManager.GetString("settingsVehicleOptions_AFR_RawValue", resourceCulture);
            }
        }
        
        internal static string settingsVehicleOptions_AFR_Stoichiometric {
            get {
                return ResourceManager.GetString("settingsVehicleOptions_AFR_Stoichiometric", resourceCulture);
            }
        }
        
        internal static string settingsVehicleOptions_AutoSpeedCalibration {
            get {
                return ResourceManager.GetString("settingsVehicleOptions_AutoSpeedCalibration", resourceCulture);
            }
        }
        
        internal static string settingsVehicleOptions_CancelAutoSpeedCalibration {
            get {
                return ResourceManager.GetString("settingsVehicleOptions_CancelAutoSpeedCalibration", resourceCulture);
            }
        }
        
        internal static string settingsVehicleOptions_DisplayAFR {
            get {
                return ResourceManager.GetString("settingsVehicleOptions_DisplayAFR", resourceCulture);
            }
        }
        
        internal static string settingsVehicleOptions_FramesToCalculateAcceleration {
            get {
                return ResourceManager.GetString("settingsVehicleOptions_FramesToCalculateAcceleration", resourceCulture);
            }
        }
        
        internal static string settingsVehicleOptions_FuelTankCapacity {
            get {
                return ResourceManager.GetString("settingsVehicleOptions_FuelTankCapacity", resourceCulture);
            }
        }
        
        internal static string settingsVehicleOptions_GPSPermissionStatus {
            get {
                return ResourceManager.GetString("settingsVehicleOptions_GPSPermissionStatus", resourceCulture);
            }
        }
        
        internal static string settingsVehicleOptions_HideDTCWithUncomplitedTests {
            get {
                return ResourceManager.GetString("settingsVehicleOptions_HideDTCWithUncomplitedTests", resourceCulture);
            }
        }
        
        internal static string settingsVehicleOptions_IgnoreSupportedFlagForPIDs0166_0183 {
            get {
                return ResourceManager.GetString("settingsVehicleOptions_IgnoreSupportedFlagForPIDs0166_0183", resourceCulture);
            }
        }
        
        internal static string settingsVehicleOptions_RecordGPS {
            get {
                return ResourceManager.GetString("settingsVehicleOptions_RecordGPS", resourceCulture);
            }
        }
        
        internal static string settingsVehicleOptions_RPMScaling {
            get {
                return ResourceManager.GetString("settingsVehicleOptions_RPMScaling", resourceCulture);
            }
        }
        
        internal static string settingsVehicleOptions_SelectBoostCalculationMethod {
            get {
                return ResourceManager.GetString("settingsVehicleOptions_SelectBoostCalculationMethod", resourceCulture);
            }
        }
        
        internal static string settingsVehicleOptions_SkipArchiveDTC {
            get {
                return ResourceManager.GetString("settingsVehicleOptions_SkipArchiveDTC", resourceCulture);
            }
        }
        
        internal static string settingsVehicleOptions_SkipHeadersDTC {
            get {
                return ResourceManager.GetString("settingsVehicleOptions_SkipHeadersDTC", resourceCulture);
            }
        }
        
        internal static string settingsVehicleOptions_SpeedCorrectionFactor {
            get {
                return ResourceManager.GetString("settingsVehicleOptions_SpeedCorrectionFactor", resourceCulture);
            }
        }
        
        internal static string settingsVehicleOptions_SpeedPidLength {
            get {
                return ResourceManager.GetString("settingsVehicleOptions_SpeedPidLength", resourceCulture);
            }
        }
        
        internal static string settingsVehicleOptions_UseGPS {
            get {
                return ResourceManager.GetString("settingsVehicleOptions_UseGPS", resourceCulture);
            }
        }
        
        internal static string settingsVehicleOptions_VWTPOpenSessionForDTC {
            get {
                return ResourceManager.GetString("settingsVehicleOptions_VWTPOpenSessionForDTC", resourceCulture);
            }
        }
        
        internal static string SpeedTest_AccelerationTime {
            get {
                return ResourceManager.GetString("SpeedTest_AccelerationTime", resourceCulture);
            }
        }
        
        internal static string SpeedTest_AccelerationTimeItem {
            get {
                return ResourceManager.GetString("SpeedTest_AccelerationTimeItem", resourceCulture);
            }
        }
        
        internal static string SpeedTest_BrakeDistance {
            get {
                return ResourceManager.GetString("SpeedTest_BrakeDistance", resourceCulture);
            }
        }
        
        internal static string SpeedTest_BrakeDistanceItem {
            get {
                return ResourceManager.GetString("SpeedTest_BrakeDistanceItem", resourceCulture);
            }
        }
        
        internal static string SpeedTest_BrakeTime {
            get {
                return ResourceManager.GetString("SpeedTest_BrakeTime", resourceCulture);
            }
        }
        
        internal static string SpeedTest_BrakeTimeItem {
            get {
                return ResourceManager.GetString("SpeedTest_BrakeTimeItem", resourceCulture);
            }
        }
        
        internal static string SpeedTest_NewSpeedTest {
            get {
                return ResourceManager.GetString("SpeedTest_NewSpeedTest", resourceCulture);
            }
        }
        
        internal static string SpeedTest_SpeedFrom {
            get {
                return ResourceManager.GetString("SpeedTest_SpeedFrom", resourceCulture);
            }
        }
        
        internal static string SpeedTest_SpeedTo {
            get {
                return ResourceManager.GetString("SpeedTest_SpeedTo", resourceCulture);
            }
        }
        
        internal static string SpeedTest_TestType {
            get {
                return ResourceManager.GetString("SpeedTest_TestType", resourceCulture);
            }
        }
        
        internal static string terminal_ConnectToELMOnlyText {
            get {
                return ResourceManager.GetString("terminal_ConnectToELMOnlyText", resourceCulture);
            }
        }
        
        internal static string terminal_ConnectToELMOnlyTitle {
            get {
                return ResourceManager.GetString("terminal_ConnectToELMOnlyTitle", resourceCulture);
            }
        }
        
        internal static string terminal_Send {
            get {
                return ResourceManager.GetString("terminal_Send", resourceCulture);
            }
        }
        
        internal static string test_Available {
            get {
                return ResourceManager.GetString("test_Available", resourceCulture);
            }
        }
        
        internal static string test_Completed {
            get {
                return ResourceManager.GetString("test_Completed", resourceCulture);
            }
        }
        
        internal static string test_NotAvailable {
            get {
                return ResourceManager.GetString("test_NotAvailable", resourceCulture);
            }
        }
        
        internal static string test_NotCompleted {
            get {
                return ResourceManager.GetString("test_NotCompleted", resourceCulture);
            }
        }
        
        internal static string TripsPage_180Days {
            get {
                return ResourceManager.GetString("TripsPage_180Days", resourceCulture);
            }
        }
        
        internal static string TripsPage_30Days {
            get {
                return ResourceManager.GetString("TripsPage_30Days", resourceCulture);
            }
        }
        
        internal static string TripsPage_365Days {
            get {
                return ResourceManager.GetString("TripsPage_365Days", resourceCulture);
            }
        }
        
        internal static string TripsPage_7Days {
            get {
                return ResourceManager.GetString("TripsPage_7Days", resourceCulture);
            }
        }
        
        internal static string TripsPage_90Days {
            get {
                return ResourceManager.GetString("TripsPage_90Days", resourceCulture);
            }
        }
        
        internal static string TripsPage_AllTime {
            get {
                return ResourceManager.GetString("TripsPage_AllTime", resourceCulture);
            }
        }
        
        internal static string TripsPage_AvgSpeed {
            get {
                return ResourceManager.GetString("TripsPage_AvgSpeed", resourceCulture);
            }
        }
        
        internal static string TripsPage_ChartModes_AvgSpeed_Costs {
            get {
                return ResourceManager.GetString("TripsPage_ChartModes_AvgSpeed_Costs", resourceCulture);
            }
        }
        
        internal static string TripsPage_ChartModes_AvgSpeed_FuelEnergy {
            get {
                return ResourceManager.GetString("TripsPage_ChartModes_AvgSpeed_FuelEnergy", resourceCulture);
            }
        }
        
        internal static string TripsPage_ChartModes_Distance_AvgSpeed {
            get {
                return ResourceManager.GetString("TripsPage_ChartModes_Distance_AvgSpeed", resourceCulture);
            }
        }
        
        internal static string TripsPage_ChartModes_Distance_Costs {
            get {
                return ResourceManager.GetString("TripsPage_ChartModes_Distance_Costs", resourceCulture);
            }
        }
        
        internal static string TripsPage_ChartModes_Distance_FuelEnergy {
            get {
                return ResourceManager.GetString("TripsPage_ChartModes_Distance_FuelEnergy", resourceCulture);
            }
        }
        
        internal static string TripsPage_ChartModes_Distance_ICE_EV_Combined {
            get {
                return ResourceManager.GetString("TripsPage_ChartModes_Distance_ICE_EV_Combined", resourceCulture);
            }
        }
        
        internal static string TripsPage_Consumption {
            get {
                return ResourceManager.GetString("TripsPage_Consumption", resourceCulture);
            }
        }
        
        internal static string TripsPage_Costs_EV {
            get {
                return ResourceManager.GetString("TripsPage_Costs_EV", resourceCulture);
            }
        }
        
        internal static string TripsPage_Costs_Fuel {
            get {
                return ResourceManager.GetString("TripsPage_Costs_Fuel", resourceCulture);
            }
        }
        
        internal static string TripsPage_CostsFE {
            get {
                return ResourceManager.GetString("TripsPage_CostsFE", resourceCulture);
            }
        }
        
        internal static string TripsPage_CustomDays {
            get {
                return ResourceManager.GetString("TripsPage_CustomDays", resourceCulture);
            }
        }
        
        internal static string TripsPage_CustomPeriodFinish {
            get {
                return ResourceManager.GetString("TripsPage_CustomPeriodFinish", resourceCulture);
            }
        }
        
        internal static string TripsPage_CustomPeriodStart {
            get {
                return ResourceManager.GetString("TripsPage_CustomPeriodStart", resourceCulture);
            }
        }
        
        internal static string TripsPage_Distance {
            get {
                return ResourceManager.GetString("TripsPage_Distance", resourceCulture);
            }
        }
        
        internal static string TripsPage_DistanceEV {
            get {
                return ResourceManager.GetString("TripsPage_DistanceEV", resourceCulture);
            }
        }
        
        internal static string TripsPage_DistanceHybrid {
            get {
                return ResourceManager.GetString("TripsPage_DistanceHybrid", resourceCulture);
            }
        }
        
        internal static string TripsPage_DistanceICE {
            get {
                return ResourceManager.GetString("TripsPage_DistanceICE", resourceCulture);
            }
        }
        
        internal static string TripsPage_DistanceUnknown {
            get {
                return ResourceManager.GetString("TripsPage_DistanceUnknown", resourceCulture);
            }
        }
        
        internal static string TripsPage_DrivingTime {
            get {
                return ResourceManager.GetString("TripsPage_DrivingTime", resourceCulture);
            }
        }
        
        internal static string TripsPage_EnergyUsed {
            get {
                return ResourceManager.GetString("TripsPage_EnergyUsed", resourceCulture);
            }
        }
        
        internal static string TripsPage_FuelUsed {
            get {
                return ResourceManager.GetString("TripsPage_FuelUsed", resourceCulture);
            }
        }
        
        internal static string TripsPage_StandingTime {
            get {
                return ResourceManager.GetString("TripsPage_StandingTime", resourceCulture);
            }
        }
        
        internal static string TripsPage_ThisMonth {
            get {
                return ResourceManager.GetString("TripsPage_ThisMonth", resourceCulture);
            }
        }
        
        internal static string TripsPage_ThisWeek {
            get {
                return ResourceManager.GetString("TripsPage_ThisWeek", resourceCulture);
            }
        }
        
        internal static string TripsPage_ThisYear {
            get {
                return ResourceManager.GetString("TripsPage_ThisYear", resourceCulture);
            }
        }
        
        internal static string TripsPage_Today {
            get {
                return ResourceManager.GetString("TripsPage_Today", resourceCulture);
            }
        }
        
        internal static string TripsPage_TotalTime {
            get {
                return ResourceManager.GetString("TripsPage_TotalTime", resourceCulture);
            }
        }
        
        internal static string TripsPage_Yesterday {
            get {
                return ResourceManager.GetString("TripsPage_Yesterday", resourceCulture);
            }
        }
        
        internal static string welcome_AGREE {
            get {
                return ResourceManager.GetString("welcome_AGREE", resourceCulture);
            }
        }
        
        internal static string welcome_CarScanner {
            get {
                return ResourceManager.GetString("welcome_CarScanner", resourceCulture);
            }
        }
        
        internal static string welcome_ChooseConnectionProfileFirst_Text {
            get {
                return ResourceManager.GetString("welcome_ChooseConnectionProfileFirst_Text", resourceCulture);
            }
        }
        
        internal static string welcome_ChooseConnectionProfileFirst_Title {
            get {
                return ResourceManager.GetString("welcome_ChooseConnectionProfileFirst_Title", resourceCulture);
            }
        }
        
        internal static string welcome_ChooseLanguage {
            get {
                return ResourceManager.GetString("welcome_ChooseLanguage", resourceCulture);
            }
        }
        
        internal static string welcome_ConnectionProfileExplanation {
            get {
                return ResourceManager.GetString("welcome_ConnectionProfileExplanation", resourceCulture);
            }
        }
        
        internal static string welcome_DISAGREE {
            get {
                return ResourceManager.GetString("welcome_DISAGREE", resourceCulture);
            }
        }
        
        internal static string welcome_droid_OBDADAPTER {
            get {
                return ResourceManager.GetString("welcome_droid_OBDADAPTER", resourceCulture);
            }
        }
        
        internal static string welcome_EULA {
            get {
                return ResourceManager.GetString("welcome_EULA", resourceCulture);
            }
        }
        
        internal static string welcome_GDPR_ChangeAdsSettings {
            get {
                return ResourceManager.GetString("welcome_GDPR_ChangeAdsSettings", resourceCulture);
            }
        }
        
        internal static string welcome_GDPR_Consent_Text {
            get {
                return ResourceManager.GetString("welcome_GDPR_Consent_Text", resourceCulture);
            }
        }
        
        internal static string welcome_GDPR_NonPersonalizedAds {
            get {
                return ResourceManager.GetString("welcome_GDPR_NonPersonalizedAds", resourceCulture);
            }
        }
        
        internal static string welcome_GDPR_PersonalizedAds {
            get {
                return ResourceManager.GetString("welcome_GDPR_PersonalizedAds", resourceCulture);
            }
        }
        
        internal static string welcome_ios_OBDADAPTER {
            get {
                return ResourceManager.GetString("welcome_ios_OBDADAPTER", resourceCulture);
            }
        }
        
        internal static string welcome_Privacy {
            get {
                return ResourceManager.GetString("welcome_Privacy", resourceCulture);
            }
        }
        
        internal static string welcome_ReadMoreAtCarscannerInfo {
            get {
                return ResourceManager.GetString("welcome_ReadMoreAtCarscannerInfo", resourceCulture);
            }
        }
        
        internal static string welcome_TapToSelectConnectionProfile {
            get {
                return ResourceManager.GetString("welcome_TapToSelectConnectionProfile", resourceCulture);
            }
        }
    }
}
