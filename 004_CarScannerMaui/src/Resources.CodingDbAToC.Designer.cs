namespace CarScannerMaui {
    internal partial class Resources {
        
        internal static string codingDB_AdaptiveLaneAssist_Description {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AdaptiveLaneAssist_Description", resourceCulture);
            }
        }
        
        internal static string codingDB_AdaptiveLaneAssist_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AdaptiveLaneAssist_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AdaptiveLaneAssistPatchForMenuItemActivation_Description {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AdaptiveLaneAssistPatchForMenuItemActivation_Description", resourceCulture);
            }
        }
        
        internal static string codingDB_AdaptiveLaneAssistPatchForMenuItemActivation_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AdaptiveLaneAssistPatchForMenuItemActivation_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AddBlowerDirectionToFootwellWhenFaceDirectionSelected_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AddBlowerDirectionToFootwellWhenFaceDirectionSelected_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_Adjustable_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_Adjustable_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AfterDriverDoorLockBySignal_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AfterDriverDoorLockBySignal_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AfterDriverDoorMechanicalLock_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AfterDriverDoorMechanicalLock_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AfterLockingWithSmartKeyDisableUnlockingForAPeriodOfTime_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AfterLockingWithSmartKeyDisableUnlockingForAPeriodOfTime_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AircareSystemActivation_Description {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AircareSystemActivation_Description", resourceCulture);
            }
        }
        
        internal static string codingDB_AircareSystemActivation_InnerDescription {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AircareSystemActivation_InnerDescription", resourceCulture);
            }
        }
        
        internal static string codingDB_AircareSystemActivation_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AircareSystemActivation_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AirQualitySensorSensitivity_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AirQualitySensorSensitivity_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AlarmOnDoorOpeningWithIgnitionTurnedOn_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AlarmOnDoorOpeningWithIgnitionTurnedOn_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AllDoors_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AllDoors_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AmbientColorSelectionForMultimediaSystemAndDashboardColorsChangingWithDriveModeSelectionVar1_Description {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AmbientColorSelectionForMultimediaSystemAndDashboardColorsChangingWithDriveModeS" +
                        "electionVar1_Description", resourceCulture);
            }
        }
        
        internal static string codingDB_AmbientColorSelectionForMultimediaSystemAndDashboardColorsChangingWithDriveModeSelectionVar1_InnerDescription {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AmbientColorSelectionForMultimediaSystemAndDashboardColorsChangingWithDriveModeS" +
                        "electionVar1_InnerDescription", resourceCulture);
            }
        }
        
        internal static string codingDB_AmbientColorSelectionForMultimediaSystemAndDashboardColorsChangingWithDriveModeSelectionVar1_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AmbientColorSelectionForMultimediaSystemAndDashboardColorsChangingWithDriveModeS" +
                        "electionVar1_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AmbientColorsSetupDashboardAndMmiColors110_Description {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AmbientColorsSetupDashboardAndMmiColors110_Description", resourceCulture);
            }
        }
        
        internal static string codingDB_AmbientColorsSetupDashboardAndMmiColors110_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AmbientColorsSetupDashboardAndMmiColors110_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AmbientColorsSetupDashboardAndMmiColors1130_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AmbientColorsSetupDashboardAndMmiColors1130_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AmbientColorsSetupDoorsColors110_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AmbientColorsSetupDoorsColors110_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AmbientColorsSetupDoorsColors1130_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AmbientColorsSetupDoorsColors1130_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AmbientLightColorSelection10DefaultColorsDashboardAndMultimedia_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AmbientLightColorSelection10DefaultColorsDashboardAndMultimedia_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AmbientLightColorSelection10DefaultColorsDoorsLights_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AmbientLightColorSelection10DefaultColorsDoorsLights_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AmbientLightColorSelection30ColorsAlternativeColorSetDashboardAndMultimediaSystem_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AmbientLightColorSelection30ColorsAlternativeColorSetDashboardAndMultimediaSyste" +
                        "m_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AmbientLightColorSelection30ColorsAlternativeColorSetDoorsLights_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AmbientLightColorSelection30ColorsAlternativeColorSetDoorsLights_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AmbientLightColorSelection30ColorsDashboardAndMultimediaSystem_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AmbientLightColorSelection30ColorsDashboardAndMultimediaSystem_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AmbientLightColorSelection30ColorsDoorsLights_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AmbientLightColorSelection30ColorsDoorsLights_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AmRadio_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AmRadio_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AntiHumDieselGear4 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AntiHumDieselGear4", resourceCulture);
            }
        }
        
        internal static string codingDB_AntiHumDieselGear5 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AntiHumDieselGear5", resourceCulture);
            }
        }
        
        internal static string codingDB_AntiHumDieselGear6 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AntiHumDieselGear6", resourceCulture);
            }
        }
        
        internal static string codingDB_AntiHumDieselGear7 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AntiHumDieselGear7", resourceCulture);
            }
        }
        
        internal static string codingDB_AntiHumGasolineGear4 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AntiHumGasolineGear4", resourceCulture);
            }
        }
        
        internal static string codingDB_AntiHumGasolineGear5 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AntiHumGasolineGear5", resourceCulture);
            }
        }
        
        internal static string codingDB_AntiHumGasolineGear6 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AntiHumGasolineGear6", resourceCulture);
            }
        }
        
        internal static string codingDB_AntiHumGasolineGear7 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AntiHumGasolineGear7", resourceCulture);
            }
        }
        
        internal static string codingDB_AntiImpactDieselGear4 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AntiImpactDieselGear4", resourceCulture);
            }
        }
        
        internal static string codingDB_AntiImpactDieselGear5 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AntiImpactDieselGear5", resourceCulture);
            }
        }
        
        internal static string codingDB_AntiImpactDieselGear6 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AntiImpactDieselGear6", resourceCulture);
            }
        }
        
        internal static string codingDB_AntiImpactDieselGear7 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AntiImpactDieselGear7", resourceCulture);
            }
        }
        
        internal static string codingDB_AntiImpactGasolineGear4 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AntiImpactGasolineGear4", resourceCulture);
            }
        }
        
        internal static string codingDB_AntiImpactGasolineGear5 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AntiImpactGasolineGear5", resourceCulture);
            }
        }
        
        internal static string codingDB_AntiImpactGasolineGear6 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AntiImpactGasolineGear6", resourceCulture);
            }
        }
        
        internal static string codingDB_AntiImpactGasolineGear7 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AntiImpactGasolineGear7", resourceCulture);
            }
        }
        
        internal static string codingDB_AntiTheftAlarmSystemActivation_InnerDescription {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AntiTheftAlarmSystemActivation_InnerDescription", resourceCulture);
            }
        }
        
        internal static string codingDB_AntiTheftAlarmSystemActivation_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AntiTheftAlarmSystemActivation_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AntiTheftAlarmSystemAlarmSignalStyle_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AntiTheftAlarmSystemAlarmSignalStyle_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AntiTheftAlarmSystemCamperMode_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AntiTheftAlarmSystemCamperMode_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AntiTheftAlarmSystemDeactivateByOpeningDoorLock_Description {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AntiTheftAlarmSystemDeactivateByOpeningDoorLock_Description", resourceCulture);
            }
        }
        
        internal static string codingDB_AntiTheftAlarmSystemDeactivateByOpeningDoorLock_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AntiTheftAlarmSystemDeactivateByOpeningDoorLock_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AntiTheftAlarmSystemDeactivateSensorsInHmi_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AntiTheftAlarmSystemDeactivateSensorsInHmi_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AntiTheftAlarmSystemDelayBeforeAlarmSystemActivatedAfterLockingCar_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AntiTheftAlarmSystemDelayBeforeAlarmSystemActivatedAfterLockingCar_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AntiTheftAlarmSystemDisableCabinAlarmSensorByDoubleClickOnLockButton_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AntiTheftAlarmSystemDisableCabinAlarmSensorByDoubleClickOnLockButton_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AntiTheftAlarmSystemMonitorInsideLockingLeaver_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AntiTheftAlarmSystemMonitorInsideLockingLeaver_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AntiTheftAlarmSystemPanicAlarmDelay_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AntiTheftAlarmSystemPanicAlarmDelay_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AntiTheftAlarmSystemParkingHeaterWebasto_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AntiTheftAlarmSystemParkingHeaterWebasto_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AntiTheftAlarmSystemRearWindowBreakSensor_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AntiTheftAlarmSystemRearWindowBreakSensor_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AntiTheftAlarmSystemSensorForInteriorMonitoring_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AntiTheftAlarmSystemSensorForInteriorMonitoring_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AntiTheftAlarmSystemSirenAlarms_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AntiTheftAlarmSystemSirenAlarms_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AntiTheftAlarmSystemSoundDevice {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AntiTheftAlarmSystemSoundDevice", resourceCulture);
            }
        }
        
        internal static string codingDB_AntiTheftAlarmSystemSoundDevice_InnerDescription {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AntiTheftAlarmSystemSoundDevice_InnerDescription", resourceCulture);
            }
        }
        
        internal static string codingDB_AntiTheftAlarmSystemTiltSensor_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AntiTheftAlarmSystemTiltSensor_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AntiTheftAlarmSystemUseSignalHornForAlarms_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AntiTheftAlarmSystemUseSignalHornForAlarms_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AsrSystemAdaptation_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AsrSystemAdaptation_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AutoLockDoorsAfterSpeedThresholdWasReached_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AutoLockDoorsAfterSpeedThresholdWasReached_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AutoLockDoorsWhenReachingCertainSpeed_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AutoLockDoorsWhenReachingCertainSpeed_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AutoLockDoorsWhenSelectorInDRPosition_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AutoLockDoorsWhenSelectorInDRPosition_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AutolockRearPartOfTheVehicle_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AutolockRearPartOfTheVehicle_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_Automatic_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_Automatic_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AutomaticActivationOfFrontWindshieldHeaterAtMaxDefrost_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AutomaticActivationOfFrontWindshieldHeaterAtMaxDefrost_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AutomaticallyCloseWindowsWhenRainy_Description {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AutomaticallyCloseWindowsWhenRainy_Description", resourceCulture);
            }
        }
        
        internal static string codingDB_AutomaticallyCloseWindowsWhenRainy_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AutomaticallyCloseWindowsWhenRainy_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AutomaticallyIncreaseBlowerSpeedWhenFrontDefrosterIsOn_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AutomaticallyIncreaseBlowerSpeedWhenFrontDefrosterIsOn_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AutomaticallyLockCarDoorsWhenKeyIsOutsideOfTheCarAndAllDoorsAreClosed_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AutomaticallyLockCarDoorsWhenKeyIsOutsideOfTheCarAndAllDoorsAreClosed_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AutomaticallyLockDoorsAfterUnlockingWithWirelessKey_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AutomaticallyLockDoorsAfterUnlockingWithWirelessKey_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AutomaticallyTurnOnACWhenFrontDefrosterIsOn_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AutomaticallyTurnOnACWhenFrontDefrosterIsOn_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AutomaticallyTurnOnEscAfterReachingSpeed100KmH_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AutomaticallyTurnOnEscAfterReachingSpeed100KmH_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AutomaticallyTurnOnRecirculationWhenACIsOn_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AutomaticallyTurnOnRecirculationWhenACIsOn_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AutomaticDoorLockFunction_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AutomaticDoorLockFunction_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AutomaticDoorUnlockFunction_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AutomaticDoorUnlockFunction_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AutomaticDriveWheelHeater_2021Patch {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AutomaticDriveWheelHeater_2021Patch", resourceCulture);
            }
        }
        
        internal static string codingDB_AutomaticDriveWheelHeater_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AutomaticDriveWheelHeater_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AutomaticDriveWheelHeater2021My_Description {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AutomaticDriveWheelHeater2021My_Description", resourceCulture);
            }
        }
        
        internal static string codingDB_AutomaticHeadlightsActivationThreshold_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AutomaticHeadlightsActivationThreshold_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AutomaticHeadlightsActivationTime_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AutomaticHeadlightsActivationTime_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AutomaticTurnOnHeadlightsWhenWindshieldWipersAreOn_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AutomaticTurnOnHeadlightsWhenWindshieldWipersAreOn_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AutoUnlockDoors_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AutoUnlockDoors_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AutoUnlockDoorsWhenSelectorInParking_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AutoUnlockDoorsWhenSelectorInParking_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AutoUnlockDoorsWhenSelectorInPPosition_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AutoUnlockDoorsWhenSelectorInPPosition_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AuxHeaterEngineTemperaturePriority_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AuxHeaterEngineTemperaturePriority_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AuxInActivation_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AuxInActivation_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_AuxInputActivation_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_AuxInputActivation_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_BatteryCapacityAh_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_BatteryCapacityAh_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_BatteryManufacturer_InnerDescription {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_BatteryManufacturer_InnerDescription", resourceCulture);
            }
        }
        
        internal static string codingDB_BatteryManufacturer_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_BatteryManufacturer_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_BatterySerialNumber_InnerDescription {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_BatterySerialNumber_InnerDescription", resourceCulture);
            }
        }
        
        internal static string codingDB_BatterySerialNumber_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_BatterySerialNumber_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_BatteryTechnology_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_BatteryTechnology_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_BlinkEngineStartStopButton_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_BlinkEngineStartStopButton_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_BlinkTurnSignalsWhenLockingUnlockingWithRemote_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_BlinkTurnSignalsWhenLockingUnlockingWithRemote_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_BlockDpfRegenerationsDieselOnly_Description {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_BlockDpfRegenerationsDieselOnly_Description", resourceCulture);
            }
        }
        
        internal static string codingDB_BlockDpfRegenerationsDieselOnly_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_BlockDpfRegenerationsDieselOnly_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_BlowerAdjustmentInAutoMode_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_BlowerAdjustmentInAutoMode_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_BrakeBoosterAdaptation_Description {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_BrakeBoosterAdaptation_Description", resourceCulture);
            }
        }
        
        internal static string codingDB_BrakeBoosterAdaptation_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_BrakeBoosterAdaptation_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_BrakeBoosterLevel_Description {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_BrakeBoosterLevel_Description", resourceCulture);
            }
        }
        
        internal static string codingDB_BrakeBoosterLevel_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_BrakeBoosterLevel_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_BrakeDiscDrying_Description {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_BrakeDiscDrying_Description", resourceCulture);
            }
        }
        
        internal static string codingDB_BrakeDiscDrying_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_BrakeDiscDrying_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_BrakeDiskDrying_Description {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_BrakeDiskDrying_Description", resourceCulture);
            }
        }
        
        internal static string codingDB_BrakeDiskDrying_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_BrakeDiskDrying_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_CdRipping_Description {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_CdRipping_Description", resourceCulture);
            }
        }
        
        internal static string codingDB_CdRipping_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_CdRipping_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_CentralConsoleLights_InnerDescription {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_CentralConsoleLights_InnerDescription", resourceCulture);
            }
        }
        
        internal static string codingDB_CentralConsoleLights_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_CentralConsoleLights_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_ChangeAcousticSystemCodingPresetMib2_Description {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_ChangeAcousticSystemCodingPresetMib2_Description", resourceCulture);
            }
        }
        
        internal static string codingDB_ChangeAcousticSystemCodingPresetMib2_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_ChangeAcousticSystemCodingPresetMib2_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_ChangeAcousticSystemCodingPresetMib3_Description {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_ChangeAcousticSystemCodingPresetMib3_Description", resourceCulture);
            }
        }
        
        internal static string codingDB_ChangeAcousticSystemCodingPresetMib3_InnerDescription {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_ChangeAcousticSystemCodingPresetMib3_InnerDescription", resourceCulture);
            }
        }
        
        internal static string codingDB_ChangeAcousticSystemCodingPresetMib3_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_ChangeAcousticSystemCodingPresetMib3_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_ClearDtcInAllUnits_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_ClearDtcInAllUnits_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_CloseMirrorsByHoldingDoorKeylessSensor_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_CloseMirrorsByHoldingDoorKeylessSensor_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_ClosePassengerSideWindowUsingSingleButtonPress_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_ClosePassengerSideWindowUsingSingleButtonPress_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_ClosePassengerSideWindowUsingSingleButtonPressFromDriversSwitch_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_ClosePassengerSideWindowUsingSingleButtonPressFromDriversSwitch_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_CloseRearLeftWindowUsingSingleButtonPress_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_CloseRearLeftWindowUsingSingleButtonPress_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_CloseRearLeftWindowUsingSingleButtonPressFromDriversSwitch_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_CloseRearLeftWindowUsingSingleButtonPressFromDriversSwitch_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_CloseRearRightWindowUsingSingleButtonPress_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_CloseRearRightWindowUsingSingleButtonPress_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_CloseRearRightWindowUsingSingleButtonPressFromDriversSwitch_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_CloseRearRightWindowUsingSingleButtonPressFromDriversSwitch_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_CloseWindowsUsingLongPressOnRemoteKey_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_CloseWindowsUsingLongPressOnRemoteKey_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_ComfortEntryDriverSeat_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_ComfortEntryDriverSeat_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_ComfortEntryPassengerSeat_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_ComfortEntryPassengerSeat_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_ComfortFrontAxlePressureX10Kpa_Description {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_ComfortFrontAxlePressureX10Kpa_Description", resourceCulture);
            }
        }
        
        internal static string codingDB_ComfortFrontAxlePressureX10Kpa_InnerDescription {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_ComfortFrontAxlePressureX10Kpa_InnerDescription", resourceCulture);
            }
        }
        
        internal static string codingDB_ComfortFrontAxlePressureX10Kpa_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_ComfortFrontAxlePressureX10Kpa_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_ComfortRearAxlePressureX10Kpa_Description {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_ComfortRearAxlePressureX10Kpa_Description", resourceCulture);
            }
        }
        
        internal static string codingDB_ComfortRearAxlePressureX10Kpa_InnerDescription {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_ComfortRearAxlePressureX10Kpa_InnerDescription", resourceCulture);
            }
        }
    }
}
