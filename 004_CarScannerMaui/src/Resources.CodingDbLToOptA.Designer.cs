namespace CarScannerMaui {
    internal partial class Resources {
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.LaneAssistSteeringWheelVibrations.Name.
        /// </summary>
        internal static string codingDB_LaneAssistSteeringWheelVibrations_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_LaneAssistSteeringWheelVibrations_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.LaneAssistSteeringWheelVibrations.InnerDescription.
        /// </summary>
        internal static string codingDB_LaneAssistSteeringWheelVibrations_InnerDescription {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_LaneAssistSteeringWheelVibrations_InnerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.Laptimer.Name.
        /// </summary>
        internal static string codingDB_Laptimer_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_Laptimer_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.LastSetting.
        /// </summary>
        internal static string codingDB_LastSetting {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_LastSetting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.LeavingWarning.
        /// </summary>
        internal static string codingDB_LeavingWarning {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_LeavingWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.LicensePlateLightTypeLed5W.Name.
        /// </summary>
        internal static string codingDB_LicensePlateLightTypeLed5W_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_LicensePlateLightTypeLed5W_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.LightSensorInstalled.Name.
        /// </summary>
        internal static string codingDB_LightSensorInstalled_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_LightSensorInstalled_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.LightSensorSensivity.Name.
        /// </summary>
        internal static string codingDB_LightSensorSensivity_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_LightSensorSensivity_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.LightSensorSensivityTurnOnHeadlightsLater.Description.
        /// </summary>
        internal static string codingDB_LightSensorSensivityTurnOnHeadlightsLater_Description {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_LightSensorSensivityTurnOnHeadlightsLater_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.LightSensorSensivityTurnOnHeadlightsLater.Name.
        /// </summary>
        internal static string codingDB_LightSensorSensivityTurnOnHeadlightsLater_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_LightSensorSensivityTurnOnHeadlightsLater_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.LightSwitchWithAutoInstalled.Name.
        /// </summary>
        internal static string codingDB_LightSwitchWithAutoInstalled_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_LightSwitchWithAutoInstalled_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.LightSwitchWithFogLightsSwitchInstalled.Name.
        /// </summary>
        internal static string codingDB_LightSwitchWithFogLightsSwitchInstalled_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_LightSwitchWithFogLightsSwitchInstalled_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.LinkAirFlowToACOperation.Name.
        /// </summary>
        internal static string codingDB_LinkAirFlowToACOperation_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_LinkAirFlowToACOperation_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.LoadStatusSelected.Description.
        /// </summary>
        internal static string codingDB_LoadStatusSelected_Description {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_LoadStatusSelected_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.LoadStatusSelected.InnerDescription.
        /// </summary>
        internal static string codingDB_LoadStatusSelected_InnerDescription {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_LoadStatusSelected_InnerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.LoadStatusSelected.Name.
        /// </summary>
        internal static string codingDB_LoadStatusSelected_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_LoadStatusSelected_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.LockMenuInMmi.Name.
        /// </summary>
        internal static string codingDB_LockMenuInMmi_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_LockMenuInMmi_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.LowBeam.Name.
        /// </summary>
        internal static string codingDB_LowBeam_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_LowBeam_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.LowWasherLevelSensorInstalled.Name.
        /// </summary>
        internal static string codingDB_LowWasherLevelSensorInstalled_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_LowWasherLevelSensorInstalled_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.LowWasherLevelSensorInstalled.ShortName.
        /// </summary>
        internal static string codingDB_LowWasherLevelSensorInstalled_ShortName {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_LowWasherLevelSensorInstalled_ShortName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.Manual.Name.
        /// </summary>
        internal static string codingDB_Manual_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_Manual_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.MaxDistanceUntilNextMileageRelatedInspectionKm.Name.
        /// </summary>
        internal static string codingDB_MaxDistanceUntilNextMileageRelatedInspectionKm_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_MaxDistanceUntilNextMileageRelatedInspectionKm_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.MaximumDistanceBetweenServiceKm.Description.
        /// </summary>
        internal static string codingDB_MaximumDistanceBetweenServiceKm_Description {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_MaximumDistanceBetweenServiceKm_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.MaximumDistanceBetweenServiceKm.Name.
        /// </summary>
        internal static string codingDB_MaximumDistanceBetweenServiceKm_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_MaximumDistanceBetweenServiceKm_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.MaximumDistanceToService.Description.
        /// </summary>
        internal static string codingDB_MaximumDistanceToService_Description {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_MaximumDistanceToService_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.MaximumDistanceToService.Name.
        /// </summary>
        internal static string codingDB_MaximumDistanceToService_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_MaximumDistanceToService_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.MaximumTimeBetweenServiceDays.Name.
        /// </summary>
        internal static string codingDB_MaximumTimeBetweenServiceDays_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_MaximumTimeBetweenServiceDays_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.MaximumValueOfTimeToService.
        /// </summary>
        internal static string codingDB_MaximumValueOfTimeToService {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_MaximumValueOfTimeToService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.MaxTimeUntilNextTimeDependentInspectionDays.Name.
        /// </summary>
        internal static string codingDB_MaxTimeUntilNextTimeDependentInspectionDays_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_MaxTimeUntilNextTimeDependentInspectionDays_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.MicrophoneSensivity.InnerDescription.
        /// </summary>
        internal static string codingDB_MicrophoneSensivity_InnerDescription {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_MicrophoneSensivity_InnerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.MicrophoneSensivity.Name.
        /// </summary>
        internal static string codingDB_MicrophoneSensivity_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_MicrophoneSensivity_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.MileageSinceLastServiceKm.Name.
        /// </summary>
        internal static string codingDB_MileageSinceLastServiceKm_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_MileageSinceLastServiceKm_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.MinimumDistanceBetweenServiceKm.Description.
        /// </summary>
        internal static string codingDB_MinimumDistanceBetweenServiceKm_Description {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_MinimumDistanceBetweenServiceKm_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.MinimumDistanceBetweenServiceKm.Name.
        /// </summary>
        internal static string codingDB_MinimumDistanceBetweenServiceKm_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_MinimumDistanceBetweenServiceKm_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.MinimumStep10Ms.Name.
        /// </summary>
        internal static string codingDB_MinimumStep10Ms_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_MinimumStep10Ms_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.MinimumTimeBetweenServiceDays.Name.
        /// </summary>
        internal static string codingDB_MinimumTimeBetweenServiceDays_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_MinimumTimeBetweenServiceDays_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.MirrorFoldingOptionsInMmi.Name.
        /// </summary>
        internal static string codingDB_MirrorFoldingOptionsInMmi_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_MirrorFoldingOptionsInMmi_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.MirrorLinkInMotionSpeedThresholdMib2.Description.
        /// </summary>
        internal static string codingDB_MirrorLinkInMotionSpeedThresholdMib2_Description {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_MirrorLinkInMotionSpeedThresholdMib2_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.MirrorLinkInMotionSpeedThresholdMib2.InnerDescription.
        /// </summary>
        internal static string codingDB_MirrorLinkInMotionSpeedThresholdMib2_InnerDescription {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_MirrorLinkInMotionSpeedThresholdMib2_InnerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.MirrorLinkInMotionSpeedThresholdMib2.Name.
        /// </summary>
        internal static string codingDB_MirrorLinkInMotionSpeedThresholdMib2_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_MirrorLinkInMotionSpeedThresholdMib2_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.MirrorLinkInMotionSpeedThresholdMib3Warning.
        /// </summary>
        internal static string codingDB_MirrorLinkInMotionSpeedThresholdMib3Warning {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_MirrorLinkInMotionSpeedThresholdMib3Warning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.MirrorsHeatersAlwaysActive.Name.
        /// </summary>
        internal static string codingDB_MirrorsHeatersAlwaysActive_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_MirrorsHeatersAlwaysActive_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.MirrorSideLightActiveWhenMirrorsAreFolded.Name.
        /// </summary>
        internal static string codingDB_MirrorSideLightActiveWhenMirrorsAreFolded_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_MirrorSideLightActiveWhenMirrorsAreFolded_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.MmiStartupScreenDisplayTimeSeconds.Description.
        /// </summary>
        internal static string codingDB_MmiStartupScreenDisplayTimeSeconds_Description {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_MmiStartupScreenDisplayTimeSeconds_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.MmiStartupScreenDisplayTimeSeconds.Name.
        /// </summary>
        internal static string codingDB_MmiStartupScreenDisplayTimeSeconds_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_MmiStartupScreenDisplayTimeSeconds_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.MmiUsbActivation.InnerDescription.
        /// </summary>
        internal static string codingDB_MmiUsbActivation_InnerDescription {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_MmiUsbActivation_InnerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.MmiUsbActivation.Name.
        /// </summary>
        internal static string codingDB_MmiUsbActivation_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_MmiUsbActivation_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.MoveDriverSeatForEasyExit.
        /// </summary>
        internal static string codingDB_MoveDriverSeatForEasyExit {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_MoveDriverSeatForEasyExit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.MQB_HeadlightWasher_DelayBetweenFirstAndSecondWash.
        /// </summary>
        internal static string codingDB_MQB_HeadlightWasher_DelayBetweenFirstAndSecondWash {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_MQB_HeadlightWasher_DelayBetweenFirstAndSecondWash", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.MQB_HeadlightWasher_DisableWasherWithLowLevel.
        /// </summary>
        internal static string codingDB_MQB_HeadlightWasher_DisableWasherWithLowLevel {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_MQB_HeadlightWasher_DisableWasherWithLowLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.MQB_HeadlightWasher_SecondWashDuration.
        /// </summary>
        internal static string codingDB_MQB_HeadlightWasher_SecondWashDuration {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_MQB_HeadlightWasher_SecondWashDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.MultimediaDeveloperModeActivation.InnerDescription.
        /// </summary>
        internal static string codingDB_MultimediaDeveloperModeActivation_InnerDescription {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_MultimediaDeveloperModeActivation_InnerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.MultimediaDeveloperModeActivation.Name.
        /// </summary>
        internal static string codingDB_MultimediaDeveloperModeActivation_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_MultimediaDeveloperModeActivation_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.MuteParkingSupportAlertPksaBeepWhenCarIsParked.Name.
        /// </summary>
        internal static string codingDB_MuteParkingSupportAlertPksaBeepWhenCarIsParked_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_MuteParkingSupportAlertPksaBeepWhenCarIsParked_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.NavigationCompasPositionOnTheDashboard.Name.
        /// </summary>
        internal static string codingDB_NavigationCompasPositionOnTheDashboard_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_NavigationCompasPositionOnTheDashboard_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.NavigationDataRateHz.Description.
        /// </summary>
        internal static string codingDB_NavigationDataRateHz_Description {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_NavigationDataRateHz_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.NavigationDataRateHz.Name.
        /// </summary>
        internal static string codingDB_NavigationDataRateHz_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_NavigationDataRateHz_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.NavigationDisplayCompassAndNavigationOnTheDashboard.Name.
        /// </summary>
        internal static string codingDB_NavigationDisplayCompassAndNavigationOnTheDashboard_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_NavigationDisplayCompassAndNavigationOnTheDashboard_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.NavigationGnssConfigurationBeidou.Description.
        /// </summary>
        internal static string codingDB_NavigationGnssConfigurationBeidou_Description {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_NavigationGnssConfigurationBeidou_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.NavigationGnssConfigurationBeidou.InnerDescription.
        /// </summary>
        internal static string codingDB_NavigationGnssConfigurationBeidou_InnerDescription {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_NavigationGnssConfigurationBeidou_InnerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.NavigationGnssConfigurationBeidou.Name.
        /// </summary>
        internal static string codingDB_NavigationGnssConfigurationBeidou_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_NavigationGnssConfigurationBeidou_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.NavigationGnssConfigurationDefaultReceiver.Description.
        /// </summary>
        internal static string codingDB_NavigationGnssConfigurationDefaultReceiver_Description {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_NavigationGnssConfigurationDefaultReceiver_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.NavigationGnssConfigurationDefaultReceiver.InnerDescription.
        /// </summary>
        internal static string codingDB_NavigationGnssConfigurationDefaultReceiver_InnerDescription {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_NavigationGnssConfigurationDefaultReceiver_InnerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.NavigationGnssConfigurationDefaultReceiver.Name.
        /// </summary>
        internal static string codingDB_NavigationGnssConfigurationDefaultReceiver_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_NavigationGnssConfigurationDefaultReceiver_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.NavigationGnssConfigurationExternalGps1.Description.
        /// </summary>
        internal static string codingDB_NavigationGnssConfigurationExternalGps1_Description {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_NavigationGnssConfigurationExternalGps1_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.NavigationGnssConfigurationExternalGps1.InnerDescription.
        /// </summary>
        internal static string codingDB_NavigationGnssConfigurationExternalGps1_InnerDescription {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_NavigationGnssConfigurationExternalGps1_InnerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.NavigationGnssConfigurationExternalGps1.Name.
        /// </summary>
        internal static string codingDB_NavigationGnssConfigurationExternalGps1_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_NavigationGnssConfigurationExternalGps1_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.NavigationGnssConfigurationExternalGps2.Description.
        /// </summary>
        internal static string codingDB_NavigationGnssConfigurationExternalGps2_Description {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_NavigationGnssConfigurationExternalGps2_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.NavigationGnssConfigurationExternalGps2.InnerDescription.
        /// </summary>
        internal static string codingDB_NavigationGnssConfigurationExternalGps2_InnerDescription {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_NavigationGnssConfigurationExternalGps2_InnerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.NavigationGnssConfigurationExternalGps2.Name.
        /// </summary>
        internal static string codingDB_NavigationGnssConfigurationExternalGps2_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_NavigationGnssConfigurationExternalGps2_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.NavigationGnssConfigurationGalileo.Description.
        /// </summary>
        internal static string codingDB_NavigationGnssConfigurationGalileo_Description {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_NavigationGnssConfigurationGalileo_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.NavigationGnssConfigurationGalileo.InnerDescription.
        /// </summary>
        internal static string codingDB_NavigationGnssConfigurationGalileo_InnerDescription {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_NavigationGnssConfigurationGalileo_InnerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.NavigationGnssConfigurationGalileo.Name.
        /// </summary>
        internal static string codingDB_NavigationGnssConfigurationGalileo_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_NavigationGnssConfigurationGalileo_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.NavigationGnssConfigurationGlonass.Description.
        /// </summary>
        internal static string codingDB_NavigationGnssConfigurationGlonass_Description {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_NavigationGnssConfigurationGlonass_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.NavigationGnssConfigurationGlonass.InnerDescription.
        /// </summary>
        internal static string codingDB_NavigationGnssConfigurationGlonass_InnerDescription {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_NavigationGnssConfigurationGlonass_InnerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.NavigationGnssConfigurationGlonass.Name.
        /// </summary>
        internal static string codingDB_NavigationGnssConfigurationGlonass_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_NavigationGnssConfigurationGlonass_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.NavigationGnssConfigurationGps.Description.
        /// </summary>
        internal static string codingDB_NavigationGnssConfigurationGps_Description {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_NavigationGnssConfigurationGps_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.NavigationGnssConfigurationGps.InnerDescription.
        /// </summary>
        internal static string codingDB_NavigationGnssConfigurationGps_InnerDescription {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_NavigationGnssConfigurationGps_InnerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.NavigationGnssConfigurationGps.Name.
        /// </summary>
        internal static string codingDB_NavigationGnssConfigurationGps_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_NavigationGnssConfigurationGps_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.NavigationGpsReceiver.Description.
        /// </summary>
        internal static string codingDB_NavigationGpsReceiver_Description {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_NavigationGpsReceiver_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.NavigationGpsReceiver.Name.
        /// </summary>
        internal static string codingDB_NavigationGpsReceiver_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_NavigationGpsReceiver_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.NavigationNavigationType.Description.
        /// </summary>
        internal static string codingDB_NavigationNavigationType_Description {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_NavigationNavigationType_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.NavigationNavigationType.Name.
        /// </summary>
        internal static string codingDB_NavigationNavigationType_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_NavigationNavigationType_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.NissanLeafBatteryPairing.InnerDescription.
        /// </summary>
        internal static string codingDB_NissanLeafBatteryPairing_InnerDescription {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_NissanLeafBatteryPairing_InnerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.NissanLeafBatteryPairing.Name.
        /// </summary>
        internal static string codingDB_NissanLeafBatteryPairing_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_NissanLeafBatteryPairing_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.NonSensitive.Name.
        /// </summary>
        internal static string codingDB_NonSensitive_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_NonSensitive_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.Normal.Name.
        /// </summary>
        internal static string codingDB_Normal_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_Normal_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.NotCompatibleWithTiguanIIFL.
        /// </summary>
        internal static string codingDB_NotCompatibleWithTiguanIIFL {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_NotCompatibleWithTiguanIIFL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.OilPumpPerformanceSecondStageActivation.Description.
        /// </summary>
        internal static string codingDB_OilPumpPerformanceSecondStageActivation_Description {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_OilPumpPerformanceSecondStageActivation_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.OilPumpPerformanceSecondStageActivation.InnerDescription.
        /// </summary>
        internal static string codingDB_OilPumpPerformanceSecondStageActivation_InnerDescription {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_OilPumpPerformanceSecondStageActivation_InnerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.OilPumpPerformanceSecondStageActivation.Name.
        /// </summary>
        internal static string codingDB_OilPumpPerformanceSecondStageActivation_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_OilPumpPerformanceSecondStageActivation_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.OilQuality.Good.
        /// </summary>
        internal static string codingDB_OilQuality_Good {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_OilQuality_Good", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.OilQuality.InnerDescription.
        /// </summary>
        internal static string codingDB_OilQuality_InnerDescription {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_OilQuality_InnerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.OilQuality.NA.
        /// </summary>
        internal static string codingDB_OilQuality_NA {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_OilQuality_NA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.OilQuality.Name.
        /// </summary>
        internal static string codingDB_OilQuality_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_OilQuality_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.OilQuality.Poor.
        /// </summary>
        internal static string codingDB_OilQuality_Poor {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_OilQuality_Poor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.OpenAirFlowToFootwellWhenAutoButtonPressed.Name.
        /// </summary>
        internal static string codingDB_OpenAirFlowToFootwellWhenAutoButtonPressed_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_OpenAirFlowToFootwellWhenAutoButtonPressed_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.OpenAndCloseSunroofByHoldingKeyfobKeys.Name.
        /// </summary>
        internal static string codingDB_OpenAndCloseSunroofByHoldingKeyfobKeys_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_OpenAndCloseSunroofByHoldingKeyfobKeys_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.OpenAndCloseWindowsHoldingKeyFobButtons.Name.
        /// </summary>
        internal static string codingDB_OpenAndCloseWindowsHoldingKeyFobButtons_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_OpenAndCloseWindowsHoldingKeyFobButtons_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.OpenCloseRearHatchFromInteriorSwitchAction.Name.
        /// </summary>
        internal static string codingDB_OpenCloseRearHatchFromInteriorSwitchAction_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_OpenCloseRearHatchFromInteriorSwitchAction_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.OpenRearDoorGlassUsingKeylessSmartKey.Name.
        /// </summary>
        internal static string codingDB_OpenRearDoorGlassUsingKeylessSmartKey_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_OpenRearDoorGlassUsingKeylessSmartKey_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.OpenRearHatchGlassViaRemote.Name.
        /// </summary>
        internal static string codingDB_OpenRearHatchGlassViaRemote_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_OpenRearHatchGlassViaRemote_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.OpenRearHatchUsingRemoteKeyAction.Name.
        /// </summary>
        internal static string codingDB_OpenRearHatchUsingRemoteKeyAction_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_OpenRearHatchUsingRemoteKeyAction_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.OpenSideMirrorsWhenUnlockingOrIgnitionStarting.InnerDescription.
        /// </summary>
        internal static string codingDB_OpenSideMirrorsWhenUnlockingOrIgnitionStarting_InnerDescription {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_OpenSideMirrorsWhenUnlockingOrIgnitionStarting_InnerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.OpenSideMirrorsWhenUnlockingOrIgnitionStarting.Name.
        /// </summary>
        internal static string codingDB_OpenSideMirrorsWhenUnlockingOrIgnitionStarting_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_OpenSideMirrorsWhenUnlockingOrIgnitionStarting_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.OpenWindowsAndSunroofByTurningAndHoldingKeyInDoorLock.Name.
        /// </summary>
        internal static string codingDB_OpenWindowsAndSunroofByTurningAndHoldingKeyInDoorLock_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_OpenWindowsAndSunroofByTurningAndHoldingKeyInDoorLock_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.OpenWindowsUsingLongPressOnRemoteKey.Name.
        /// </summary>
        internal static string codingDB_OpenWindowsUsingLongPressOnRemoteKey_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_OpenWindowsUsingLongPressOnRemoteKey_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.opt_0116Mpi66Kw90Ps155Nm.
        /// </summary>
        internal static string codingDB_opt_0116Mpi66Kw90Ps155Nm {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_opt_0116Mpi66Kw90Ps155Nm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.opt_0216Mpi81Kw110Ps155NmMt.
        /// </summary>
        internal static string codingDB_opt_0216Mpi81Kw110Ps155NmMt {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_opt_0216Mpi81Kw110Ps155NmMt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.opt_0316Mpi81Kw110Ps155NmAt.
        /// </summary>
        internal static string codingDB_opt_0316Mpi81Kw110Ps155NmAt {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_opt_0316Mpi81Kw110Ps155NmAt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.opt_0410Tsi70Kw95Ps160Nm12Tsi66Kw90Ps160Nm.
        /// </summary>
        internal static string codingDB_opt_0410Tsi70Kw95Ps160Nm12Tsi66Kw90Ps160Nm {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_opt_0410Tsi70Kw95Ps160Nm12Tsi66Kw90Ps160Nm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.opt_0512Tsi81Kw110Ps175Nm10Tsi81Kw110Ps200Nm.
        /// </summary>
        internal static string codingDB_opt_0512Tsi81Kw110Ps175Nm10Tsi81Kw110Ps200Nm {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_opt_0512Tsi81Kw110Ps175Nm10Tsi81Kw110Ps200Nm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.opt_05Seconds.
        /// </summary>
        internal static string codingDB_opt_05Seconds {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_opt_05Seconds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.opt_0614Tsi92Kw125Ps200NmDsg.
        /// </summary>
        internal static string codingDB_opt_0614Tsi92Kw125Ps200NmDsg {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_opt_0614Tsi92Kw125Ps200NmDsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.opt_0714Tdi66Kw90Ps230NmMt.
        /// </summary>
        internal static string codingDB_opt_0714Tdi66Kw90Ps230NmMt {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_opt_0714Tdi66Kw90Ps230NmMt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.opt_0814Tdi66Kw90Ps230NmDsg.
        /// </summary>
        internal static string codingDB_opt_0814Tdi66Kw90Ps230NmDsg {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_opt_0814Tdi66Kw90Ps230NmDsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.opt_0916Tdi85Kw115Ps250Nm.
        /// </summary>
        internal static string codingDB_opt_0916Tdi85Kw115Ps250Nm {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_opt_0916Tdi85Kw115Ps250Nm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.opt_100.
        /// </summary>
        internal static string codingDB_opt_100 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_opt_100", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.opt_10Minutes.
        /// </summary>
        internal static string codingDB_opt_10Minutes {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_opt_10Minutes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.opt_120Seconds.
        /// </summary>
        internal static string codingDB_opt_120Seconds {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_opt_120Seconds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.opt_12AmPm.
        /// </summary>
        internal static string codingDB_opt_12AmPm {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_opt_12AmPm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.opt_15Seconds.
        /// </summary>
        internal static string codingDB_opt_15Seconds {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_opt_15Seconds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.opt_1Level.
        /// </summary>
        internal static string codingDB_opt_1Level {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_opt_1Level", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.opt_1Minute.
        /// </summary>
        internal static string codingDB_opt_1Minute {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_opt_1Minute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.opt_20.
        /// </summary>
        internal static string codingDB_opt_20 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_opt_20", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.opt_25Seconds.
        /// </summary>
        internal static string codingDB_opt_25Seconds {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_opt_25Seconds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.opt_30Seconds.
        /// </summary>
        internal static string codingDB_opt_30Seconds {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_opt_30Seconds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.opt_3Flashes.
        /// </summary>
        internal static string codingDB_opt_3Flashes {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_opt_3Flashes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.opt_3Level.
        /// </summary>
        internal static string codingDB_opt_3Level {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_opt_3Level", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.opt_3RdPartyCamera.
        /// </summary>
        internal static string codingDB_opt_3RdPartyCamera {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_opt_3RdPartyCamera", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.opt_40.
        /// </summary>
        internal static string codingDB_opt_40 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_opt_40", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.opt_5Flashes.
        /// </summary>
        internal static string codingDB_opt_5Flashes {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_opt_5Flashes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.opt_5Seconds.
        /// </summary>
        internal static string codingDB_opt_5Seconds {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_opt_5Seconds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.opt_60.
        /// </summary>
        internal static string codingDB_opt_60 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_opt_60", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.opt_60Seconds.
        /// </summary>
        internal static string codingDB_opt_60Seconds {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_opt_60Seconds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.opt_7Flashes.
        /// </summary>
        internal static string codingDB_opt_7Flashes {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_opt_7Flashes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.opt_7Seconds.
        /// </summary>
        internal static string codingDB_opt_7Seconds {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_opt_7Seconds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.opt_80.
        /// </summary>
        internal static string codingDB_opt_80 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_opt_80", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.opt_90Seconds.
        /// </summary>
        internal static string codingDB_opt_90Seconds {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_opt_90Seconds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.opt_Active.
        /// </summary>
        internal static string codingDB_opt_Active {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_opt_Active", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.opt_ActiveFor10Minutes.
        /// </summary>
        internal static string codingDB_opt_ActiveFor10Minutes {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_opt_ActiveFor10Minutes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.opt_AdaptiveHeadlightRangeControl.
        /// </summary>
        internal static string codingDB_opt_AdaptiveHeadlightRangeControl {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_opt_AdaptiveHeadlightRangeControl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.opt_AfsBcmFernlicht.
        /// </summary>
        internal static string codingDB_opt_AfsBcmFernlicht {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_opt_AfsBcmFernlicht", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.opt_AfsFernlichtUeberAfs.
        /// </summary>
        internal static string codingDB_opt_AfsFernlichtUeberAfs {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_opt_AfsFernlichtUeberAfs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает локализованную строку, основанную на свойстве codingDB.opt_AfsFlaBcmFernlicht.
        /// </summary>
        internal static string codingDB_opt_AfsFlaBcmFernlicht {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_opt_AfsFlaBcmFernlicht", resourceCulture);
            }
        }
    }
}
