namespace CarScannerMaui {
    /// <summary>
    ///   Класс ресурсов со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal partial class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Возврат кэшированного экземпляра ResourceManager, используемого этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CarScannerMaui.Resources.Localization.Resource", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Переопределяет свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            set {
                resourceCulture = value;
            }
        }
        
        internal static string AllSensors_LoadingSensorsList {
            get {
                return ResourceManager.GetString("AllSensors_LoadingSensorsList", resourceCulture);
            }
        }
        
        internal static string backup_CreateBackup {
            get {
                return ResourceManager.GetString("backup_CreateBackup", resourceCulture);
            }
        }
        
        internal static string backup_RestoreBackup {
            get {
                return ResourceManager.GetString("backup_RestoreBackup", resourceCulture);
            }
        }
        
        internal static string backup_RestoreBackupConfirmationText {
            get {
                return ResourceManager.GetString("backup_RestoreBackupConfirmationText", resourceCulture);
            }
        }
        
        internal static string backup_RestoreBackupConfirmationTitle {
            get {
                return ResourceManager.GetString("backup_RestoreBackupConfirmationTitle", resourceCulture);
            }
        }
        
        internal static string backup_RestoreFinishedText {
            get {
                return ResourceManager.GetString("backup_RestoreFinishedText", resourceCulture);
            }
        }
        
        internal static string backup_RestoreFinishedTitle {
            get {
                return ResourceManager.GetString("backup_RestoreFinishedTitle", resourceCulture);
            }
        }
        
        internal static string carPlay_Acceleration {
            get {
                return ResourceManager.GetString("carPlay_Acceleration", resourceCulture);
            }
        }
        
        internal static string carPlay_Connection {
            get {
                return ResourceManager.GetString("carPlay_Connection", resourceCulture);
            }
        }
        
        internal static string carPlay_DashboardOnlyFirst3AvailableInFree {
            get {
                return ResourceManager.GetString("carPlay_DashboardOnlyFirst3AvailableInFree", resourceCulture);
            }
        }
        
        internal static string carPlay_EmptyDashboardPage1 {
            get {
                return ResourceManager.GetString("carPlay_EmptyDashboardPage1", resourceCulture);
            }
        }
        
        internal static string carPlay_EmptyDashboardPage2 {
            get {
                return ResourceManager.GetString("carPlay_EmptyDashboardPage2", resourceCulture);
            }
        }
        
        internal static string carPlay_FirstConnectionRequired {
            get {
                return ResourceManager.GetString("carPlay_FirstConnectionRequired", resourceCulture);
            }
        }
        
        internal static string carPlay_NextPages {
            get {
                return ResourceManager.GetString("carPlay_NextPages", resourceCulture);
            }
        }
        
        internal static string carPlay_NotAvailableInCoding {
            get {
                return ResourceManager.GetString("carPlay_NotAvailableInCoding", resourceCulture);
            }
        }
        
        internal static string carPlay_NotAvailableInDTC {
            get {
                return ResourceManager.GetString("carPlay_NotAvailableInDTC", resourceCulture);
            }
        }
        
        internal static string carPlay_PrevPages {
            get {
                return ResourceManager.GetString("carPlay_PrevPages", resourceCulture);
            }
        }
        
        internal static string carPlay_ResetResults {
            get {
                return ResourceManager.GetString("carPlay_ResetResults", resourceCulture);
            }
        }
        
        internal static string cdp_AnswerAlreadyPurchased {
            get {
                return ResourceManager.GetString("cdp_AnswerAlreadyPurchased", resourceCulture);
            }
        }
        
        internal static string cdp_AnswerAlreadyPurchased_AppStore {
            get {
                return ResourceManager.GetString("cdp_AnswerAlreadyPurchased_AppStore", resourceCulture);
            }
        }
        
        internal static string cdp_AnswerAlreadyPurchased_Google {
            get {
                return ResourceManager.GetString("cdp_AnswerAlreadyPurchased_Google", resourceCulture);
            }
        }
        
        internal static string cdp_AnswerAlreadyPurchased_HMS {
            get {
                return ResourceManager.GetString("cdp_AnswerAlreadyPurchased_HMS", resourceCulture);
            }
        }
        
        internal static string cdp_AnswerAlreadyPurchased_RUS {
            get {
                return ResourceManager.GetString("cdp_AnswerAlreadyPurchased_RUS", resourceCulture);
            }
        }
        
        internal static string cdp_AnswerAlreadyPurchased_Rustore {
            get {
                return ResourceManager.GetString("cdp_AnswerAlreadyPurchased_Rustore", resourceCulture);
            }
        }
        
        internal static string cdp_AnswerAlreadyPurchasedMarket {
            get {
                return ResourceManager.GetString("cdp_AnswerAlreadyPurchasedMarket", resourceCulture);
            }
        }
        
        internal static string cdp_AnswerCodingIssues {
            get {
                return ResourceManager.GetString("cdp_AnswerCodingIssues", resourceCulture);
            }
        }
        
        internal static string cdp_AnswerCodingSupport {
            get {
                return ResourceManager.GetString("cdp_AnswerCodingSupport", resourceCulture);
            }
        }
        
        internal static string cdp_AnswerCodingSupportLink {
            get {
                return ResourceManager.GetString("cdp_AnswerCodingSupportLink", resourceCulture);
            }
        }
        
        internal static string cdp_AnswerConnectionAdapterIssueAndroid {
            get {
                return ResourceManager.GetString("cdp_AnswerConnectionAdapterIssueAndroid", resourceCulture);
            }
        }
        
        internal static string cdp_AnswerConnectionAdapterIssueConnectedBefore {
            get {
                return ResourceManager.GetString("cdp_AnswerConnectionAdapterIssueConnectedBefore", resourceCulture);
            }
        }
        
        internal static string cdp_AnswerConnectionAdapterIssueiOS {
            get {
                return ResourceManager.GetString("cdp_AnswerConnectionAdapterIssueiOS", resourceCulture);
            }
        }
        
        internal static string cdp_AnswerConnectionECUIssueTitle {
            get {
                return ResourceManager.GetString("cdp_AnswerConnectionECUIssueTitle", resourceCulture);
            }
        }
        
        internal static string cdp_AnswerConnectionECUText {
            get {
                return ResourceManager.GetString("cdp_AnswerConnectionECUText", resourceCulture);
            }
        }
        
        internal static string cdp_AnswerConnectionIssueELMTitle {
            get {
                return ResourceManager.GetString("cdp_AnswerConnectionIssueELMTitle", resourceCulture);
            }
        }
        
        internal static string cdp_AnswerConnectionIssueStartText {
            get {
                return ResourceManager.GetString("cdp_AnswerConnectionIssueStartText", resourceCulture);
            }
        }
        
        internal static string cdp_AnswerConsumptionIssue {
            get {
                return ResourceManager.GetString("cdp_AnswerConsumptionIssue", resourceCulture);
            }
        }
        
        internal static string cdp_AnswerConsumptionIssueWrongMethod {
            get {
                return ResourceManager.GetString("cdp_AnswerConsumptionIssueWrongMethod", resourceCulture);
            }
        }
        
        internal static string cdp_AnsweriOSWiFiFAQ {
            get {
                return ResourceManager.GetString("cdp_AnsweriOSWiFiFAQ", resourceCulture);
            }
        }
        
        internal static string cdp_AnswerLinkBTFAQ {
            get {
                return ResourceManager.GetString("cdp_AnswerLinkBTFAQ", resourceCulture);
            }
        }
        
        internal static string cdp_AnswerNotPurchasedApple_Restore {
            get {
                return ResourceManager.GetString("cdp_AnswerNotPurchasedApple_Restore", resourceCulture);
            }
        }
        
        internal static string cdp_AnswerNotPurchasedApple_RUS {
            get {
                return ResourceManager.GetString("cdp_AnswerNotPurchasedApple_RUS", resourceCulture);
            }
        }
        
        internal static string cdp_AnswerNotPurchasedGP_Restore {
            get {
                return ResourceManager.GetString("cdp_AnswerNotPurchasedGP_Restore", resourceCulture);
            }
        }
        
        internal static string cdp_AnswerNotPurchasedGP_Rus {
            get {
                return ResourceManager.GetString("cdp_AnswerNotPurchasedGP_Rus", resourceCulture);
            }
        }
        
        internal static string cdp_AnswerNotPurchasedHMS_Rustore_Restore {
            get {
                return ResourceManager.GetString("cdp_AnswerNotPurchasedHMS_Rustore_Restore", resourceCulture);
            }
        }
        
        internal static string cdp_AnswerNotPurchasedMarket_Purchase {
            get {
                return ResourceManager.GetString("cdp_AnswerNotPurchasedMarket_Purchase", resourceCulture);
            }
        }
        
        internal static string cdp_AnswerNotPurchasedRUS_Purchase {
            get {
                return ResourceManager.GetString("cdp_AnswerNotPurchasedRUS_Purchase", resourceCulture);
            }
        }
        
        internal static string cdp_AnswerNotPurchasedRUS_Restore {
            get {
                return ResourceManager.GetString("cdp_AnswerNotPurchasedRUS_Restore", resourceCulture);
            }
        }
        
        internal static string cdp_AnswerValuesExplanationIssue {
            get {
                return ResourceManager.GetString("cdp_AnswerValuesExplanationIssue", resourceCulture);
            }
        }
        
        internal static string cdp_CarBrand {
            get {
                return ResourceManager.GetString("cdp_CarBrand", resourceCulture);
            }
        }
        
        internal static string cdp_CarModel {
            get {
                return ResourceManager.GetString("cdp_CarModel", resourceCulture);
            }
        }
        
        internal static string cdp_CarYear {
            get {
                return ResourceManager.GetString("cdp_CarYear", resourceCulture);
            }
        }
        
        internal static string cdp_ChooseIssueType {
            get {
                return ResourceManager.GetString("cdp_ChooseIssueType", resourceCulture);
            }
        }
        
        internal static string cdp_CodingIssue {
            get {
                return ResourceManager.GetString("cdp_CodingIssue", resourceCulture);
            }
        }
        
        internal static string cdp_ConnectionIssue {
            get {
                return ResourceManager.GetString("cdp_ConnectionIssue", resourceCulture);
            }
        }
        
        internal static string cdp_ConsumptionIssue {
            get {
                return ResourceManager.GetString("cdp_ConsumptionIssue", resourceCulture);
            }
        }
        
        internal static string cdp_DescribeProblem {
            get {
                return ResourceManager.GetString("cdp_DescribeProblem", resourceCulture);
            }
        }
        
        internal static string cdp_EngineDisplacement {
            get {
                return ResourceManager.GetString("cdp_EngineDisplacement", resourceCulture);
            }
        }
        
        internal static string cdp_EngineModel {
            get {
                return ResourceManager.GetString("cdp_EngineModel", resourceCulture);
            }
        }
        
        internal static string cdp_EnterCarDetails {
            get {
                return ResourceManager.GetString("cdp_EnterCarDetails", resourceCulture);
            }
        }
        
        internal static string cdp_OtherInfo {
            get {
                return ResourceManager.GetString("cdp_OtherInfo", resourceCulture);
            }
        }
        
        internal static string cdp_OtherIssue {
            get {
                return ResourceManager.GetString("cdp_OtherIssue", resourceCulture);
            }
        }
        
        internal static string cdp_PurchaseIssue {
            get {
                return ResourceManager.GetString("cdp_PurchaseIssue", resourceCulture);
            }
        }
        
        internal static string cdp_RecordsIssue {
            get {
                return ResourceManager.GetString("cdp_RecordsIssue", resourceCulture);
            }
        }
        
        internal static string cdp_ShareMessage {
            get {
                return ResourceManager.GetString("cdp_ShareMessage", resourceCulture);
            }
        }
        
        internal static string cdp_TransmissionType {
            get {
                return ResourceManager.GetString("cdp_TransmissionType", resourceCulture);
            }
        }
        
        internal static string cdp_ValuesExplanationIssue {
            get {
                return ResourceManager.GetString("cdp_ValuesExplanationIssue", resourceCulture);
            }
        }
        
        internal static string coding_A5_HighBeamAssist {
            get {
                return ResourceManager.GetString("coding_A5_HighBeamAssist", resourceCulture);
            }
        }
        
        internal static string coding_A5_HighBeamAssistOffSpeed {
            get {
                return ResourceManager.GetString("coding_A5_HighBeamAssistOffSpeed", resourceCulture);
            }
        }
        
        internal static string coding_A5_HighBeamAssistOnSpeed {
            get {
                return ResourceManager.GetString("coding_A5_HighBeamAssistOnSpeed", resourceCulture);
            }
        }
        
        internal static string coding_A5_LaneAssistStartSpeed {
            get {
                return ResourceManager.GetString("coding_A5_LaneAssistStartSpeed", resourceCulture);
            }
        }
        
        internal static string coding_ActuatorTest {
            get {
                return ResourceManager.GetString("coding_ActuatorTest", resourceCulture);
            }
        }
        
        internal static string coding_Apply {
            get {
                return ResourceManager.GetString("coding_Apply", resourceCulture);
            }
        }
        
        internal static string coding_BackupShowHidden {
            get {
                return ResourceManager.GetString("coding_BackupShowHidden", resourceCulture);
            }
        }
        
        internal static string coding_BackupUnit {
            get {
                return ResourceManager.GetString("coding_BackupUnit", resourceCulture);
            }
        }
        
        internal static string coding_BackupUnit_InnerDescription {
            get {
                return ResourceManager.GetString("coding_BackupUnit_InnerDescription", resourceCulture);
            }
        }
        
        internal static string coding_Byte {
            get {
                return ResourceManager.GetString("coding_Byte", resourceCulture);
            }
        }
        
        internal static string coding_CarNotSupported {
            get {
                return ResourceManager.GetString("coding_CarNotSupported", resourceCulture);
            }
        }
        
        internal static string coding_Category {
            get {
                return ResourceManager.GetString("coding_Category", resourceCulture);
            }
        }
        
        internal static string coding_ChooseOption {
            get {
                return ResourceManager.GetString("coding_ChooseOption", resourceCulture);
            }
        }
        
        internal static string coding_Coding {
            get {
                return ResourceManager.GetString("coding_Coding", resourceCulture);
            }
        }
        
        internal static string coding_ConditionsNotCorrect {
            get {
                return ResourceManager.GetString("coding_ConditionsNotCorrect", resourceCulture);
            }
        }
        
        internal static string coding_CurrentState {
            get {
                return ResourceManager.GetString("coding_CurrentState", resourceCulture);
            }
        }
        
        internal static string coding_CustomAddress {
            get {
                return ResourceManager.GetString("coding_CustomAddress", resourceCulture);
            }
        }
        
        internal static string coding_Data {
            get {
                return ResourceManager.GetString("coding_Data", resourceCulture);
            }
        }
        
        internal static string coding_DatasetEmptyOrNotSupported {
            get {
                return ResourceManager.GetString("coding_DatasetEmptyOrNotSupported", resourceCulture);
            }
        }
        
        internal static string coding_DB_RadioArtCoverDB_Name {
            get {
                return ResourceManager.GetString("coding_DB_RadioArtCoverDB_Name", resourceCulture);
            }
        }
        
        internal static string coding_DimmingDirection {
            get {
                return ResourceManager.GetString("coding_DimmingDirection", resourceCulture);
            }
        }
        
        internal static string coding_Dimmwert {
            get {
                return ResourceManager.GetString("coding_Dimmwert", resourceCulture);
            }
        }
        
        internal static string coding_DisableOption {
            get {
                return ResourceManager.GetString("coding_DisableOption", resourceCulture);
            }
        }
        
        internal static string coding_ECUReset {
            get {
                return ResourceManager.GetString("coding_ECUReset", resourceCulture);
            }
        }
        
        internal static string coding_EnableOption {
            get {
                return ResourceManager.GetString("coding_EnableOption", resourceCulture);
            }
        }
        
        internal static string coding_Error {
            get {
                return ResourceManager.GetString("coding_Error", resourceCulture);
            }
        }
        
        internal static string coding_externalStorageRequestText {
            get {
                return ResourceManager.GetString("coding_externalStorageRequestText", resourceCulture);
            }
        }
        
        internal static string coding_FinishedTimeout {
            get {
                return ResourceManager.GetString("coding_FinishedTimeout", resourceCulture);
            }
        }
        
        internal static string coding_FreeCodingsFinished {
            get {
                return ResourceManager.GetString("coding_FreeCodingsFinished", resourceCulture);
            }
        }
        
        internal static string coding_Function {
            get {
                return ResourceManager.GetString("coding_Function", resourceCulture);
            }
        }
        
        internal static string coding_Group_AntiTheftAlarm {
            get {
                return ResourceManager.GetString("coding_Group_AntiTheftAlarm", resourceCulture);
            }
        }
        
        internal static string coding_Group_Assistance {
            get {
                return ResourceManager.GetString("coding_Group_Assistance", resourceCulture);
            }
        }
        
        internal static string coding_Group_AWD {
            get {
                return ResourceManager.GetString("coding_Group_AWD", resourceCulture);
            }
        }
        
        internal static string coding_Group_BackupCreator {
            get {
                return ResourceManager.GetString("coding_Group_BackupCreator", resourceCulture);
            }
        }
        
        internal static string coding_Group_Battery {
            get {
                return ResourceManager.GetString("coding_Group_Battery", resourceCulture);
            }
        }
        
        internal static string coding_Group_Boot {
            get {
                return ResourceManager.GetString("coding_Group_Boot", resourceCulture);
            }
        }
        
        internal static string coding_Group_Brakes {
            get {
                return ResourceManager.GetString("coding_Group_Brakes", resourceCulture);
            }
        }
        
        internal static string coding_Group_Climate {
            get {
                return ResourceManager.GetString("coding_Group_Climate", resourceCulture);
            }
        }
        
        internal static string coding_Group_Dashboard {
            get {
                return ResourceManager.GetString("coding_Group_Dashboard", resourceCulture);
            }
        }
        
        internal static string coding_Group_DashboardDimming {
            get {
                return ResourceManager.GetString("coding_Group_DashboardDimming", resourceCulture);
            }
        }
        
        internal static string coding_Group_DatasetDump {
            get {
                return ResourceManager.GetString("coding_Group_DatasetDump", resourceCulture);
            }
        }
        
        internal static string coding_Group_Doors {
            get {
                return ResourceManager.GetString("coding_Group_Doors", resourceCulture);
            }
        }
        
        internal static string coding_Group_EngineAndPowertrain {
            get {
                return ResourceManager.GetString("coding_Group_EngineAndPowertrain", resourceCulture);
            }
        }
        
        internal static string coding_Group_ExteriorLights {
            get {
                return ResourceManager.GetString("coding_Group_ExteriorLights", resourceCulture);
            }
        }
        
        internal static string coding_Group_FeedbackSignals {
            get {
                return ResourceManager.GetString("coding_Group_FeedbackSignals", resourceCulture);
            }
        }
        
        internal static string coding_Group_InteriorLights {
            get {
                return ResourceManager.GetString("coding_Group_InteriorLights", resourceCulture);
            }
        }
        
        internal static string coding_Group_LongCoding {
            get {
                return ResourceManager.GetString("coding_Group_LongCoding", resourceCulture);
            }
        }
        
        internal static string coding_Group_ManualLightConfiguration {
            get {
                return ResourceManager.GetString("coding_Group_ManualLightConfiguration", resourceCulture);
            }
        }
        
        internal static string coding_Group_Mirrors {
            get {
                return ResourceManager.GetString("coding_Group_Mirrors", resourceCulture);
            }
        }
        
        internal static string coding_Group_Multimedia {
            get {
                return ResourceManager.GetString("coding_Group_Multimedia", resourceCulture);
            }
        }
        
        internal static string coding_Group_MultimediaSoundQuality {
            get {
                return ResourceManager.GetString("coding_Group_MultimediaSoundQuality", resourceCulture);
            }
        }
        
        internal static string coding_Group_Other {
            get {
                return ResourceManager.GetString("coding_Group_Other", resourceCulture);
            }
        }
        
        internal static string coding_Group_ParkingSensors {
            get {
                return ResourceManager.GetString("coding_Group_ParkingSensors", resourceCulture);
            }
        }
        
        internal static string coding_Group_Roof {
            get {
                return ResourceManager.GetString("coding_Group_Roof", resourceCulture);
            }
        }
        
        internal static string coding_Group_Seats {
            get {
                return ResourceManager.GetString("coding_Group_Seats", resourceCulture);
            }
        }
        
        internal static string coding_Group_Service {
            get {
                return ResourceManager.GetString("coding_Group_Service", resourceCulture);
            }
        }
        
        internal static string coding_Group_ServiceProcedures {
            get {
                return ResourceManager.GetString("coding_Group_ServiceProcedures", resourceCulture);
            }
        }
        
        internal static string coding_Group_ServiceReminderReset {
            get {
                return ResourceManager.GetString("coding_Group_ServiceReminderReset", resourceCulture);
            }
        }
        
        internal static string coding_Group_SFD {
            get {
                return ResourceManager.GetString("coding_Group_SFD", resourceCulture);
            }
        }
        
        internal static string coding_Group_SoundsAndAlarms {
            get {
                return ResourceManager.GetString("coding_Group_SoundsAndAlarms", resourceCulture);
            }
        }
        
        internal static string coding_Group_Suspension {
            get {
                return ResourceManager.GetString("coding_Group_Suspension", resourceCulture);
            }
        }
        
        internal static string coding_Group_TPMS {
            get {
                return ResourceManager.GetString("coding_Group_TPMS", resourceCulture);
            }
        }
        
        internal static string coding_Group_Washer {
            get {
                return ResourceManager.GetString("coding_Group_Washer", resourceCulture);
            }
        }
        
        internal static string coding_Group_Windows {
            get {
                return ResourceManager.GetString("coding_Group_Windows", resourceCulture);
            }
        }
        
        internal static string coding_HardReset {
            get {
                return ResourceManager.GetString("coding_HardReset", resourceCulture);
            }
        }
        
        internal static string coding_History {
            get {
                return ResourceManager.GetString("coding_History", resourceCulture);
            }
        }
        
        internal static string coding_IfBootIsClosed {
            get {
                return ResourceManager.GetString("coding_IfBootIsClosed", resourceCulture);
            }
        }
        
        internal static string coding_ignore_fails {
            get {
                return ResourceManager.GetString("coding_ignore_fails", resourceCulture);
            }
        }
        
        internal static string coding_InitialDataIncorrect {
            get {
                return ResourceManager.GetString("coding_InitialDataIncorrect", resourceCulture);
            }
        }
        
        internal static string coding_KeyOnOffReset {
            get {
                return ResourceManager.GetString("coding_KeyOnOffReset", resourceCulture);
            }
        }
        
        internal static string coding_Lamp {
            get {
                return ResourceManager.GetString("coding_Lamp", resourceCulture);
            }
        }
        
        internal static string coding_LampType {
            get {
                return ResourceManager.GetString("coding_LampType", resourceCulture);
            }
        }
        
        internal static string coding_LightAlways {
            get {
                return ResourceManager.GetString("coding_LightAlways", resourceCulture);
            }
        }
        
        internal static string coding_LightControlAB {
            get {
                return ResourceManager.GetString("coding_LightControlAB", resourceCulture);
            }
        }
        
        internal static string coding_ManualLightCustomization {
            get {
                return ResourceManager.GetString("coding_ManualLightCustomization", resourceCulture);
            }
        }
        
        internal static string coding_Maximize {
            get {
                return ResourceManager.GetString("coding_Maximize", resourceCulture);
            }
        }
        
        internal static string coding_Minimize {
            get {
                return ResourceManager.GetString("coding_Minimize", resourceCulture);
            }
        }
        
        internal static string coding_ModeNotSupportedText {
            get {
                return ResourceManager.GetString("coding_ModeNotSupportedText", resourceCulture);
            }
        }
        
        internal static string coding_ModeNotSupportedTitle {
            get {
                return ResourceManager.GetString("coding_ModeNotSupportedTitle", resourceCulture);
            }
        }
        
        internal static string coding_mqb_0104_0001 {
            get {
                return ResourceManager.GetString("coding_mqb_0104_0001", resourceCulture);
            }
        }
        
        internal static string coding_mqb_0104_0002 {
            get {
                return ResourceManager.GetString("coding_mqb_0104_0002", resourceCulture);
            }
        }
        
        internal static string coding_mqb_0104_0003 {
            get {
                return ResourceManager.GetString("coding_mqb_0104_0003", resourceCulture);
            }
        }
        
        internal static string coding_mqb_0104_0004 {
            get {
                return ResourceManager.GetString("coding_mqb_0104_0004", resourceCulture);
            }
        }
        
        internal static string coding_mqb_0104_0005 {
            get {
                return ResourceManager.GetString("coding_mqb_0104_0005", resourceCulture);
            }
        }
        
        internal static string coding_mqb_0104_0006 {
            get {
                return ResourceManager.GetString("coding_mqb_0104_0006", resourceCulture);
            }
        }
        
        internal static string coding_mqb_0104_0007 {
            get {
                return ResourceManager.GetString("coding_mqb_0104_0007", resourceCulture);
            }
        }
        
        internal static string coding_mqb_0104_0008 {
            get {
                return ResourceManager.GetString("coding_mqb_0104_0008", resourceCulture);
            }
        }
        
        internal static string coding_mqb_0104_0009 {
            get {
                return ResourceManager.GetString("coding_mqb_0104_0009", resourceCulture);
            }
        }
        
        internal static string coding_mqb_0104_000A {
            get {
                return ResourceManager.GetString("coding_mqb_0104_000A", resourceCulture);
            }
        }
        
        internal static string coding_mqb_0104_000B {
            get {
                return ResourceManager.GetString("coding_mqb_0104_000B", resourceCulture);
            }
        }
        
        internal static string coding_mqb_0104_000C {
            get {
                return ResourceManager.GetString("coding_mqb_0104_000C", resourceCulture);
            }
        }
    }
}
