namespace CarScannerMaui
{
#pragma warning disable 1591

    internal partial class Resources
    {

        internal static string DashboardItemEditor_Sensor
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("DashboardItemEditor_Sensor", resourceCulture);
            }
        }

        internal static string DashboardItemEditor_Threshold
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("DashboardItemEditor_Threshold", resourceCulture);
            }
        }

        internal static string DashboardItemEditor_Title
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("DashboardItemEditor_Title", resourceCulture);
            }
        }

        internal static string DashboardItemEditor_TitleTextColor
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("DashboardItemEditor_TitleTextColor", resourceCulture);
            }
        }

        internal static string DashboardItemEditor_TitleTextSize
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("DashboardItemEditor_TitleTextSize", resourceCulture);
            }
        }

        internal static string DashboardItemEditor_UnitsTextColor
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("DashboardItemEditor_UnitsTextColor", resourceCulture);
            }
        }

        internal static string DashboardItemEditor_UnitsTextSize
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("DashboardItemEditor_UnitsTextSize", resourceCulture);
            }
        }

        internal static string DashboardItemEditor_UseCustomMinMax
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("DashboardItemEditor_UseCustomMinMax", resourceCulture);
            }
        }

        internal static string DashboardItemEditor_UseDefaultBackground
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("DashboardItemEditor_UseDefaultBackground", resourceCulture);
            }
        }

        internal static string DashboardItemEditor_Value
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("DashboardItemEditor_Value", resourceCulture);
            }
        }

        internal static string DashboardItemEditor_ValueBelowThresholdColor
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("DashboardItemEditor_ValueBelowThresholdColor", resourceCulture);
            }
        }

        internal static string DashboardItemEditor_ValueExceedThresholdColor
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("DashboardItemEditor_ValueExceedThresholdColor", resourceCulture);
            }
        }

        internal static string DashboardItemEditor_ValueFormat
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("DashboardItemEditor_ValueFormat", resourceCulture);
            }
        }

        internal static string DashboardItemEditor_ValueTextColor
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("DashboardItemEditor_ValueTextColor", resourceCulture);
            }
        }

        internal static string DashboardItemEditor_ValueTextSize
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("DashboardItemEditor_ValueTextSize", resourceCulture);
            }
        }

        internal static string DashboardItemEditor_ValueUseLCDFont
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("DashboardItemEditor_ValueUseLCDFont", resourceCulture);
            }
        }

        internal static string DashboardItemEditor_VisualWarnings
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("DashboardItemEditor_VisualWarnings", resourceCulture);
            }
        }

        internal static string DashboardItemEditor_SoundName
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("DashboardItemEditor_SoundName", resourceCulture);
            }
        }

        internal static string DashboardItemEditor_SoundWarnings
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("DashboardItemEditor_SoundWarnings", resourceCulture);
            }
        }

        internal static string DashboardItemEditor_SelectMultiple
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("DashboardItemEditor_SelectMultiple", resourceCulture);
            }
        }

        internal static string DashboardItemEditor_TapToSelectSensor
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("DashboardItemEditor_TapToSelectSensor", resourceCulture);
            }
        }

        internal static string DashboardItemEditor_TextSizeAndColor
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("DashboardItemEditor_TextSizeAndColor", resourceCulture);
            }
        }

        internal static string DashboardItemEditor_ScaleLabelFontSize
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("DashboardItemEditor_ScaleLabelFontSize", resourceCulture);
            }
        }

        internal static string DashboardItemEditor_ScaleOrientation
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("DashboardItemEditor_ScaleOrientation", resourceCulture);
            }
        }

        internal static string DashboardItemEditor_ScaleShaderStyle
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("DashboardItemEditor_ScaleShaderStyle", resourceCulture);
            }
        }

        internal static string DashboardItemEditor_ScaleShape
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("DashboardItemEditor_ScaleShape", resourceCulture);
            }
        }

        internal static string DashboardItemEditor_ScaleThickness
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("DashboardItemEditor_ScaleThickness", resourceCulture);
            }
        }

        internal static string DashboardItemEditor_Solid
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("DashboardItemEditor_Solid", resourceCulture);
            }
        }

        internal static string DashboardItemEditor_ShaderNone
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("DashboardItemEditor_ShaderNone", resourceCulture);
            }
        }

        internal static string DashboardTemplateSelectorPage_ChooseDashboardPageType
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("DashboardTemplateSelectorPage_ChooseDashboardPageType", resourceCulture);
            }
        }

        internal static string DashboardTemplateSelectorPage_TemplateSmaller_Text
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("DashboardTemplateSelectorPage_TemplateSmaller_Text", resourceCulture);
            }
        }

        internal static string DashboardTemplateSelectorPage_TemplateSmaller_Title
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("DashboardTemplateSelectorPage_TemplateSmaller_Title", resourceCulture);
            }
        }

        internal static string DataRecordItemsSelectorPage_FreeLimit2
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("DataRecordItemsSelectorPage_FreeLimit2", resourceCulture);
            }
        }

        internal static string DataRecorderFilesListPage_DeleteFileText
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("DataRecorderFilesListPage_DeleteFileText", resourceCulture);
            }
        }

        internal static string DataRecorderFilesListPage_DeleteFilesTitle
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("DataRecorderFilesListPage_DeleteFilesTitle", resourceCulture);
            }
        }

        internal static string DataRecorderFilesListPage_EnterNewName
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("DataRecorderFilesListPage_EnterNewName", resourceCulture);
            }
        }

        internal static string DataRecorderFilesListPage_ExportFile
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("DataRecorderFilesListPage_ExportFile", resourceCulture);
            }
        }

        internal static string DataRecorderFilesListPage_ExportMode
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("DataRecorderFilesListPage_ExportMode", resourceCulture);
            }
        }

        internal static string DataRecorderFilesListPage_ExportSend
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("DataRecorderFilesListPage_ExportSend", resourceCulture);
            }
        }

        internal static string DataRecorderFilesListPage_RecordData
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("DataRecorderFilesListPage_RecordData", resourceCulture);
            }
        }

        internal static string DataRecorderFilesListPage_RecordGPS
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("DataRecorderFilesListPage_RecordGPS", resourceCulture);
            }
        }

        internal static string DataRecorderFilesListPage_SelectAll
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("DataRecorderFilesListPage_SelectAll", resourceCulture);
            }
        }

        internal static string DataRecorderFilesListPage_SelectExportFormat
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("DataRecorderFilesListPage_SelectExportFormat", resourceCulture);
            }
        }

        internal static string DataRecorderFilesListPage_Act_SelectMany
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("DataRecorderFilesListPage_Act_SelectMany", resourceCulture);
            }
        }

        internal static string DataRecorderFilesListPage_DeleteFileTitle
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("DataRecorderFilesListPage_DeleteFileTitle", resourceCulture);
            }
        }

        internal static string DataRecordItemsSelectorPage_MapWithChart
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("DataRecordItemsSelectorPage_MapWithChart", resourceCulture);
            }
        }

        internal static string DataRecordItemsSelectorPage_NoItemsSelectedText
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("DataRecordItemsSelectorPage_NoItemsSelectedText", resourceCulture);
            }
        }

        internal static string DataRecordItemsSelectorPage_NoItemsSelectedTitle
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("DataRecordItemsSelectorPage_NoItemsSelectedTitle", resourceCulture);
            }
        }

        internal static string DataRecordItemsSelectorPage_ShowRecordMultiCharts
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("DataRecordItemsSelectorPage_ShowRecordMultiCharts", resourceCulture);
            }
        }

        internal static string DataRecordItemsSelectorPage_ShowRecordOneChart
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("DataRecordItemsSelectorPage_ShowRecordOneChart", resourceCulture);
            }
        }

        internal static string DataRecorderMapWithChartPage_Highlight
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("DataRecorderMapWithChartPage_Highlight", resourceCulture);
            }
        }

        internal static string droid_BackgroundGPS
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("droid_BackgroundGPS", resourceCulture);
            }
        }

        internal static string droid_BackgroundGPSTitle
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("droid_BackgroundGPSTitle", resourceCulture);
            }
        }

        internal static string droid_RequestNotificationPermissionText
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("droid_RequestNotificationPermissionText", resourceCulture);
            }
        }

        internal static string droid_RequestNotificationPermissionTitle
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("droid_RequestNotificationPermissionTitle", resourceCulture);
            }
        }

        internal static string droid_ServiceLabel
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("droid_ServiceLabel", resourceCulture);
            }
        }

        internal static string dtc_AllUnits
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_AllUnits", resourceCulture);
            }
        }

        internal static string dtc_Archive
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_Archive", resourceCulture);
            }
        }

        internal static string dtc_BadELMDetected
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_BadELMDetected", resourceCulture);
            }
        }

        internal static string dtc_btnClear
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_btnClear", resourceCulture);
            }
        }

        internal static string dtc_btnRead
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_btnRead", resourceCulture);
            }
        }

        internal static string dtc_CarBrandNotSelectedWarning
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_CarBrandNotSelectedWarning", resourceCulture);
            }
        }

        internal static string dtc_CheckingConnection
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_CheckingConnection", resourceCulture);
            }
        }

        internal static string dtc_ChooseECULabel
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_ChooseECULabel", resourceCulture);
            }
        }

        internal static string dtc_ClearFoundDTC
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_ClearFoundDTC", resourceCulture);
            }
        }

        internal static string dtc_ClearFoundsQuestion
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_ClearFoundsQuestion", resourceCulture);
            }
        }

        internal static string dtc_ClearFullMode
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_ClearFullMode", resourceCulture);
            }
        }

        internal static string dtc_ClearOneECUDTC
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_ClearOneECUDTC", resourceCulture);
            }
        }

        internal static string dtc_DTCClearFinished_Text
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_DTCClearFinished_Text", resourceCulture);
            }
        }

        internal static string dtc_DTCClearFinished_Title
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_DTCClearFinished_Title", resourceCulture);
            }
        }

        internal static string dtc_ECUListHint
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_ECUListHint", resourceCulture);
            }
        }

        internal static string dtc_FilteringOptions
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_FilteringOptions", resourceCulture);
            }
        }

        internal static string dtc_FoundUnits
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_FoundUnits", resourceCulture);
            }
        }

        internal static string dtc_NoDTC
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_NoDTC", resourceCulture);
            }
        }

        internal static string dtc_NoDTCFilterHint
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_NoDTCFilterHint", resourceCulture);
            }
        }

        internal static string dtc_NoECUSelected_Text
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_NoECUSelected_Text", resourceCulture);
            }
        }

        internal static string dtc_NoECUSelected_Title
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_NoECUSelected_Title", resourceCulture);
            }
        }

        internal static string dtc_OldStyle_Advanced
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_OldStyle_Advanced", resourceCulture);
            }
        }

        internal static string dtc_OldStyle_Automatic
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_OldStyle_Automatic", resourceCulture);
            }
        }

        internal static string dtc_OldStyle_btnStart
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_OldStyle_btnStart", resourceCulture);
            }
        }

        internal static string dtc_OldStyle_CleanCodes_Text
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_OldStyle_CleanCodes_Text", resourceCulture);
            }
        }

        internal static string dtc_OldStyle_ClearOneECUDTC
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_OldStyle_ClearOneECUDTC", resourceCulture);
            }
        }

        internal static string dtc_OldStyle_ConfirmSelectedProfile
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_OldStyle_ConfirmSelectedProfile", resourceCulture);
            }
        }

        internal static string dtc_OldStyle_DTCClearFinished
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_OldStyle_DTCClearFinished", resourceCulture);
            }
        }

        internal static string dtc_OldStyle_DTCSettingsTitle
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_OldStyle_DTCSettingsTitle", resourceCulture);
            }
        }

        internal static string dtc_OldStyle_DTCVar0_Description
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_OldStyle_DTCVar0_Description", resourceCulture);
            }
        }

        internal static string dtc_OldStyle_DTCVar0_Title
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_OldStyle_DTCVar0_Title", resourceCulture);
            }
        }

        internal static string dtc_OldStyle_DTCVar1_Description
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_OldStyle_DTCVar1_Description", resourceCulture);
            }
        }

        internal static string dtc_OldStyle_DTCVar1_Title
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_OldStyle_DTCVar1_Title", resourceCulture);
            }
        }

        internal static string dtc_OldStyle_DTCVar2_Description
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_OldStyle_DTCVar2_Description", resourceCulture);
            }
        }

        internal static string dtc_OldStyle_DTCVar2_Title
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_OldStyle_DTCVar2_Title", resourceCulture);
            }
        }

        internal static string dtc_OldStyle_DTCVar3_Description
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_OldStyle_DTCVar3_Description", resourceCulture);
            }
        }

        internal static string dtc_OldStyle_DTCVar3_Title
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_OldStyle_DTCVar3_Title", resourceCulture);
            }
        }

        internal static string dtc_OldStyle_DTCVar4_Description
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_OldStyle_DTCVar4_Description", resourceCulture);
            }
        }

        internal static string dtc_OldStyle_DTCVar4_Title
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_OldStyle_DTCVar4_Title", resourceCulture);
            }
        }

        internal static string dtc_OldStyle_DTCVar5_Description
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_OldStyle_DTCVar5_Description", resourceCulture);
            }
        }

        internal static string dtc_OldStyle_DTCVar5_Title
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_OldStyle_DTCVar5_Title", resourceCulture);
            }
        }

        internal static string dtc_OldStyle_DTCVar6_Description
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_OldStyle_DTCVar6_Description", resourceCulture);
            }
        }

        internal static string dtc_OldStyle_DTCVar6_Title
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_OldStyle_DTCVar6_Title", resourceCulture);
            }
        }

        internal static string dtc_OldStyle_DTCVar7_Description
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_OldStyle_DTCVar7_Description", resourceCulture);
            }
        }

        internal static string dtc_OldStyle_DTCVar7_Title
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_OldStyle_DTCVar7_Title", resourceCulture);
            }
        }

        internal static string dtc_OldStyle_DTCVar8_Description
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_OldStyle_DTCVar8_Description", resourceCulture);
            }
        }

        internal static string dtc_OldStyle_DTCVar8_Title
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_OldStyle_DTCVar8_Title", resourceCulture);
            }
        }

        internal static string dtc_OldStyle_DTCWarningText
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_OldStyle_DTCWarningText", resourceCulture);
            }
        }

        internal static string dtc_OldStyle_DTCWarningTitle
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_OldStyle_DTCWarningTitle", resourceCulture);
            }
        }

        internal static string dtc_OldStyle_ECU
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_OldStyle_ECU", resourceCulture);
            }
        }

        internal static string dtc_OldStyle_EcuDisconnected
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_OldStyle_EcuDisconnected", resourceCulture);
            }
        }

        internal static string dtc_OldStyle_NoDTCDeepRecommendation
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_OldStyle_NoDTCDeepRecommendation", resourceCulture);
            }
        }

        internal static string dtc_oldStyle_NotRecommended
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_oldStyle_NotRecommended", resourceCulture);
            }
        }

        internal static string dtc_OldStyle_StopOperation
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_OldStyle_StopOperation", resourceCulture);
            }
        }

        internal static string dtc_OldStyle_WizardStartPage_InfoText
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_OldStyle_WizardStartPage_InfoText", resourceCulture);
            }
        }

        internal static string dtc_PendingDTC
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_PendingDTC", resourceCulture);
            }
        }

        internal static string dtc_PermanentDTC
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_PermanentDTC", resourceCulture);
            }
        }

        internal static string dtc_SelectCarBrand
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_SelectCarBrand", resourceCulture);
            }
        }

        internal static string dtc_ShowArchiveDTC
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_ShowArchiveDTC", resourceCulture);
            }
        }

        internal static string dtc_Status
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_Status", resourceCulture);
            }
        }

        internal static string dtc_StoredDTC
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_StoredDTC", resourceCulture);
            }
        }

        internal static string dtc_TapToGetDescription
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_TapToGetDescription", resourceCulture);
            }
        }

        internal static string dtc_uds_bit0_testFailed
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_uds_bit0_testFailed", resourceCulture);
            }
        }

        internal static string dtc_uds_bit1_testFailedThisOperationCycle
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_uds_bit1_testFailedThisOperationCycle", resourceCulture);
            }
        }

        internal static string dtc_UseOldStyle
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_UseOldStyle", resourceCulture);
            }
        }

        internal static string dtc_uds_bit2_pendingDTC
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_uds_bit2_pendingDTC", resourceCulture);
            }
        }

        internal static string dtc_uds_bit3_confirmedDTC
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_uds_bit3_confirmedDTC", resourceCulture);
            }
        }

        internal static string dtc_uds_bit4_testNotCompletedSinceLastClear
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_uds_bit4_testNotCompletedSinceLastClear", resourceCulture);
            }
        }

        internal static string dtc_uds_bit5_testFailedSinceLastClear
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_uds_bit5_testFailedSinceLastClear", resourceCulture);
            }
        }

        internal static string dtc_uds_bit6_testNotCompletedThisOperationCycle
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_uds_bit6_testNotCompletedThisOperationCycle", resourceCulture);
            }
        }

        internal static string dtc_uds_bit7_warningIndicatorRequested
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_uds_bit7_warningIndicatorRequested", resourceCulture);
            }
        }

        internal static string dtc_ShowDTCWithUncomplitedTests
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_ShowDTCWithUncomplitedTests", resourceCulture);
            }
        }

        internal static string dtc_ShowDTCWithUncomplitedTestsDescription
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("dtc_ShowDTCWithUncomplitedTestsDescription", resourceCulture);
            }
        }

        internal static string ecu_Abs
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("ecu_Abs", resourceCulture);
            }
        }

        internal static string ecu_Engine
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("ecu_Engine", resourceCulture);
            }
        }

        internal static string ecu_Transmission
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("ecu_Transmission", resourceCulture);
            }
        }

        internal static string EmissionTests_CurrentDriveCycle
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("EmissionTests_CurrentDriveCycle", resourceCulture);
            }
        }

        internal static string EmissionTests_SinceDTCReset
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("EmissionTests_SinceDTCReset", resourceCulture);
            }
        }

        internal static string EmissionTestsPage_CurrentDriveCycle
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("EmissionTestsPage_CurrentDriveCycle", resourceCulture);
            }
        }

        internal static string EmissionTestsPage_InfoText
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("EmissionTestsPage_InfoText", resourceCulture);
            }
        }

        internal static string EmissionTestsPage_SinceDTCReset
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("EmissionTestsPage_SinceDTCReset", resourceCulture);
            }
        }

        internal static string Garage_MY_CAR
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Garage_MY_CAR", resourceCulture);
            }
        }

        internal static string garagePage_CarName
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("garagePage_CarName", resourceCulture);
            }
        }

        internal static string garagePage_CarWithSameNameExists
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("garagePage_CarWithSameNameExists", resourceCulture);
            }
        }

        internal static string garagePage_CarYear
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("garagePage_CarYear", resourceCulture);
            }
        }

        internal static string garagePage_ChangeYear
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("garagePage_ChangeYear", resourceCulture);
            }
        }

        internal static string garagePage_DeleteCarTitle
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("garagePage_DeleteCarTitle", resourceCulture);
            }
        }

        internal static string garagePage_MY_CAR
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("garagePage_MY_CAR", resourceCulture);
            }
        }

        internal static string garagePage_WrongCarName
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("garagePage_WrongCarName", resourceCulture);
            }
        }

        internal static string garagePage_WrongYearFormat
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("garagePage_WrongYearFormat", resourceCulture);
            }
        }

        internal static string inapp_AboutRatings
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("inapp_AboutRatings", resourceCulture);
            }
        }

        internal static string inapp_AboutRatingsTitle
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("inapp_AboutRatingsTitle", resourceCulture);
            }
        }

        internal static string inapp_Ads
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("inapp_Ads", resourceCulture);
            }
        }

        internal static string inapp_CarScannerProAdvantages
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("inapp_CarScannerProAdvantages", resourceCulture);
            }
        }

        internal static string inapp_ChoosePriceWithSubscriptions
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("inapp_ChoosePriceWithSubscriptions", resourceCulture);
            }
        }

        internal static string inapp_droid_Restore
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("inapp_droid_Restore", resourceCulture);
            }
        }

        internal static string inapp_FAQLabel
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("inapp_FAQLabel", resourceCulture);
            }
        }

        internal static string inapp_Forever
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("inapp_Forever", resourceCulture);
            }
        }

        internal static string inapp_huawei_NotLoggedIn
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("inapp_huawei_NotLoggedIn", resourceCulture);
            }
        }

        internal static string inapp_ios_Restrictions
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("inapp_ios_Restrictions", resourceCulture);
            }
        }
    }

#pragma warning restore 1591
}
