namespace CarScannerMaui {
    using System.Runtime.CompilerServices;
    
    internal partial class Resources {
        internal static string codingDB_ThrottleAdaptation_Description {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_ThrottleAdaptation_Description", resourceCulture);
            }
        }
        
        internal static string codingDB_ThrottleAdaptation_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_ThrottleAdaptation_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_TimeFormat2412_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_TimeFormat2412_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_TimeSinceLastServiceDays_Description {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_TimeSinceLastServiceDays_Description", resourceCulture);
            }
        }
        
        internal static string codingDB_TimeSinceLastServiceDays_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_TimeSinceLastServiceDays_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_TimeSinceLastTimeDependentInspectionDays_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_TimeSinceLastTimeDependentInspectionDays_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_TimeToDimInteriorLights_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_TimeToDimInteriorLights_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_TorqueSteeringCompensationTsc_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_TorqueSteeringCompensationTsc_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_TpmsMenuInDashboard_InnerDescription {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_TpmsMenuInDashboard_InnerDescription", resourceCulture);
            }
        }
        
        internal static string codingDB_TpmsMenuInDashboard_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_TpmsMenuInDashboard_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_TpmsMenuInMultimediaSystem_InnerDescription {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_TpmsMenuInMultimediaSystem_InnerDescription", resourceCulture);
            }
        }
        
        internal static string codingDB_TpmsMenuInMultimediaSystem_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_TpmsMenuInMultimediaSystem_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_TransferFuelPumpTest_Description {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_TransferFuelPumpTest_Description", resourceCulture);
            }
        }
        
        internal static string codingDB_TransferFuelPumpTest_InnerDescription {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_TransferFuelPumpTest_InnerDescription", resourceCulture);
            }
        }
        
        internal static string codingDB_TransferFuelPumpTest_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_TransferFuelPumpTest_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_TransportModePowerSavingMode_Description {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_TransportModePowerSavingMode_Description", resourceCulture);
            }
        }
        
        internal static string codingDB_TransportModePowerSavingMode_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_TransportModePowerSavingMode_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_TrunkLockLinkedWithDoorLock_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_TrunkLockLinkedWithDoorLock_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_TurnLightsPoliteBlinksCount_Description {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_TurnLightsPoliteBlinksCount_Description", resourceCulture);
            }
        }
        
        internal static string codingDB_TurnLightsPoliteBlinksCount_InnerDescription {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_TurnLightsPoliteBlinksCount_InnerDescription", resourceCulture);
            }
        }
        
        internal static string codingDB_TurnLightsPoliteBlinksCount_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_TurnLightsPoliteBlinksCount_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_TurnOnACWhenAutoButtonPressed_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_TurnOnACWhenAutoButtonPressed_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_TurnOnHeadlightWasherAfterHoldingWasherLeverForXxMs_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_TurnOnHeadlightWasherAfterHoldingWasherLeverForXxMs_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_TurnOnInteriorLightsAfterEngineStop_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_TurnOnInteriorLightsAfterEngineStop_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_TurnOnInteriorLightsWhenApproachingWithTheSmartKeyToTheCar_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_TurnOnInteriorLightsWhenApproachingWithTheSmartKeyToTheCar_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_TurnOnInteriorLightsWhenDoorsUnlocked_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_TurnOnInteriorLightsWhenDoorsUnlocked_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_TurnOnInteriorLightsWhenTailgateOpened_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_TurnOnInteriorLightsWhenTailgateOpened_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_TurnOnInteriorLightWhenTailgateOpened_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_TurnOnInteriorLightWhenTailgateOpened_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_TurnOnScuffPlateLightsWhenApproachingWithTheSmartKeyToTheCar_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_TurnOnScuffPlateLightsWhenApproachingWithTheSmartKeyToTheCar_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_TurnOnScuffPlateLightsWhenDoorsUnlockedViaInteriorSwitch_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_TurnOnScuffPlateLightsWhenDoorsUnlockedViaInteriorSwitch_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_TurnOnScuffPlateLightsWhenDoorsUnlockedViaRemoteKey_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_TurnOnScuffPlateLightsWhenDoorsUnlockedViaRemoteKey_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_TurnOnScuffPlateLightsWhenDriverDoorOpened_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_TurnOnScuffPlateLightsWhenDriverDoorOpened_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_UnfoldMirrorsFunction_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_UnfoldMirrorsFunction_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_UnitsDateFormat_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_UnitsDateFormat_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_UnitsDistance_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_UnitsDistance_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_UnitsFuelConsumptionGasolineDiesel_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_UnitsFuelConsumptionGasolineDiesel_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_UnitsPressure_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_UnitsPressure_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_UnitsSpeed_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_UnitsSpeed_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_UnitsTemperature_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_UnitsTemperature_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_UnitsTimeFormat1224_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_UnitsTimeFormat1224_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_UnitsVolume_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_UnitsVolume_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_Unlock_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_Unlock_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_UnlockAllDoorsWhenDriverDoorOpened_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_UnlockAllDoorsWhenDriverDoorOpened_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_UnlockDoorsOptions_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_UnlockDoorsOptions_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_UnlockDoorsUsingKeylessEntryDoorHandleButton_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_UnlockDoorsUsingKeylessEntryDoorHandleButton_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_UnlockDoorsUsingPhysicalKey_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_UnlockDoorsUsingPhysicalKey_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_UnlockDoorsUsingRemoteKey_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_UnlockDoorsUsingRemoteKey_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_UnlockInOneMotion_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_UnlockInOneMotion_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_UnlockMenuInMmi_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_UnlockMenuInMmi_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_UsbMode_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_UsbMode_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_UsingCabinTemperature_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_UsingCabinTemperature_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_UsingOutdoorTemperature_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_UsingOutdoorTemperature_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_VagRKDS_ComfortLoad {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_VagRKDS_ComfortLoad", resourceCulture);
            }
        }
        
        internal static string codingDB_VagRKDS_Description {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_VagRKDS_Description", resourceCulture);
            }
        }
        
        internal static string codingDB_VagRKDS_Front {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_VagRKDS_Front", resourceCulture);
            }
        }
        
        internal static string codingDB_VagRKDS_FullLoad {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_VagRKDS_FullLoad", resourceCulture);
            }
        }
        
        internal static string codingDB_VagRKDS_HasComfortSet {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_VagRKDS_HasComfortSet", resourceCulture);
            }
        }
        
        internal static string codingDB_VagRKDS_HasIndividualProfile {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_VagRKDS_HasIndividualProfile", resourceCulture);
            }
        }
        
        internal static string codingDB_VagRKDS_InnerDescription {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_VagRKDS_InnerDescription", resourceCulture);
            }
        }
        
        internal static string codingDB_VagRKDS_LoadType {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_VagRKDS_LoadType", resourceCulture);
            }
        }
        
        internal static string codingDB_VagRKDS_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_VagRKDS_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_VagRKDS_PartialLoad {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_VagRKDS_PartialLoad", resourceCulture);
            }
        }
        
        internal static string codingDB_VagRKDS_Rear {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_VagRKDS_Rear", resourceCulture);
            }
        }
        
        internal static string codingDB_VagRKDS_TiresetName {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_VagRKDS_TiresetName", resourceCulture);
            }
        }
        
        internal static string codingDB_VagRKDS_TiresetsCount {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_VagRKDS_TiresetsCount", resourceCulture);
            }
        }
        
        internal static string codingDB_VagRKDS_WriteODISXml {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_VagRKDS_WriteODISXml", resourceCulture);
            }
        }
        
        internal static string codingDB_VentilationFlapsAdaptation_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_VentilationFlapsAdaptation_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_VestaSteeringWheelPosition_InnerDescription {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_VestaSteeringWheelPosition_InnerDescription", resourceCulture);
            }
        }
        
        internal static string codingDB_VestaSteeringWheelPosition_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_VestaSteeringWheelPosition_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_VestaSteeringWheelPosition_ResetCalibration {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_VestaSteeringWheelPosition_ResetCalibration", resourceCulture);
            }
        }
        
        internal static string codingDB_VestaSteeringWheelPosition_SetCalibration {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_VestaSteeringWheelPosition_SetCalibration", resourceCulture);
            }
        }
        
        internal static string codingDB_VideoInMotionSpeedThreshold_Description {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_VideoInMotionSpeedThreshold_Description", resourceCulture);
            }
        }
        
        internal static string codingDB_VideoInMotionSpeedThreshold_InnerDescription {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_VideoInMotionSpeedThreshold_InnerDescription", resourceCulture);
            }
        }
        
        internal static string codingDB_VideoInMotionSpeedThreshold_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_VideoInMotionSpeedThreshold_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_VirtualDisplayForParkAssist_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_VirtualDisplayForParkAssist_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_VisibleOnly_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_VisibleOnly_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_VolumeOfSoundBeepWhenLockingUnlockingWithRemoteKey_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_VolumeOfSoundBeepWhenLockingUnlockingWithRemoteKey_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_WarnUsingSoundBeepAboutOpenedDoorWhenTryingToLockTheCar_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_WarnUsingSoundBeepAboutOpenedDoorWhenTryingToLockTheCar_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_WarnUsingSoundBeepAboutOpenedRoof {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_WarnUsingSoundBeepAboutOpenedRoof", resourceCulture);
            }
        }
        
        internal static string codingDB_WarnUsingSoundBeepAboutOpenedWindow {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_WarnUsingSoundBeepAboutOpenedWindow", resourceCulture);
            }
        }
        
        internal static string codingDB_WebastoWarmInteriorEngine_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_WebastoWarmInteriorEngine_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_WheelCircumference_Description {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_WheelCircumference_Description", resourceCulture);
            }
        }
        
        internal static string codingDB_WheelCircumference_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_WheelCircumference_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_WheelHeaterTemperatureLevel1_Description {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_WheelHeaterTemperatureLevel1_Description", resourceCulture);
            }
        }
        
        internal static string codingDB_WheelHeaterTemperatureLevel1_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_WheelHeaterTemperatureLevel1_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_WheelHeaterTemperatureLevel2_Description {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_WheelHeaterTemperatureLevel2_Description", resourceCulture);
            }
        }
        
        internal static string codingDB_WheelHeaterTemperatureLevel2_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_WheelHeaterTemperatureLevel2_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_WheelHeaterTemperatureLevel3_Description {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_WheelHeaterTemperatureLevel3_Description", resourceCulture);
            }
        }
        
        internal static string codingDB_WheelHeaterTemperatureLevel3_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_WheelHeaterTemperatureLevel3_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_WhipersFinishCycleAfterIgnitionTurnedOff_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_WhipersFinishCycleAfterIgnitionTurnedOff_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_WindscreenHeaterAutoThreshold {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_WindscreenHeaterAutoThreshold", resourceCulture);
            }
        }
        
        internal static string codingDB_WindshieldWiperServicePositionActivationThroughMenuOption_Description {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_WindshieldWiperServicePositionActivationThroughMenuOption_Description", resourceCulture);
            }
        }
        
        internal static string codingDB_WindshieldWiperServicePositionActivationThroughMenuOption_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_WindshieldWiperServicePositionActivationThroughMenuOption_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_WipersMenuInMultimediaSystemMib3Only_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_WipersMenuInMultimediaSystemMib3Only_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_WirelessAppleCarPlay_InnerDescription {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_WirelessAppleCarPlay_InnerDescription", resourceCulture);
            }
        }
        
        internal static string codingDB_WirelessAppleCarplay_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_WirelessAppleCarplay_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_WirelessBuzzerFeedbackWhenLockingUnlocking_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_WirelessBuzzerFeedbackWhenLockingUnlocking_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_WirelessDoorLocking_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_WirelessDoorLocking_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_XdsExpandedElectronicDifferentialSystemActivation_Description {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_XdsExpandedElectronicDifferentialSystemActivation_Description", resourceCulture);
            }
        }
        
        internal static string codingDB_XdsExpandedElectronicDifferentialSystemActivation_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_XdsExpandedElectronicDifferentialSystemActivation_Name", resourceCulture);
            }
        }
        
        internal static string codingDB_XdsExpandedElectronicDifferentialSystemAdaptation_Description {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_XdsExpandedElectronicDifferentialSystemAdaptation_Description", resourceCulture);
            }
        }
        
        internal static string codingDB_XdsExpandedElectronicDifferentialSystemAdaptation_Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("codingDB_XdsExpandedElectronicDifferentialSystemAdaptation_Name", resourceCulture);
            }
        }
        
        internal static string CombinedChart_TapGearToSelect {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("CombinedChart_TapGearToSelect", resourceCulture);
            }
        }
        
        internal static string common_Agree {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("common_Agree", resourceCulture);
            }
        }
        
        internal static string common_Apply {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("common_Apply", resourceCulture);
            }
        }
        
        internal static string common_AppPermissions {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("common_AppPermissions", resourceCulture);
            }
        }
        
        internal static string common_Auto {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("common_Auto", resourceCulture);
            }
        }
        
        internal static string common_Back {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("common_Back", resourceCulture);
            }
        }
        
        internal static string common_Cancel {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("common_Cancel", resourceCulture);
            }
        }
        
        internal static string common_Copy {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("common_Copy", resourceCulture);
            }
        }
        
        internal static string common_Delete {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("common_Delete", resourceCulture);
            }
        }
        
        internal static string common_Disagree {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("common_Disagree", resourceCulture);
            }
        }
        
        internal static string common_Error {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("common_Error", resourceCulture);
            }
        }
        
        internal static string common_Export {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("common_Export", resourceCulture);
            }
        }
        
        internal static string common_ExportFile {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("common_ExportFile", resourceCulture);
            }
        }
        
        internal static string common_ExportSend {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("common_ExportSend", resourceCulture);
            }
        }
        
        internal static string common_FeatureLocked {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("common_FeatureLocked", resourceCulture);
            }
        }
        
        internal static string common_Import {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("common_Import", resourceCulture);
            }
        }
        
        internal static string common_Important {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("common_Important", resourceCulture);
            }
        }
        
        internal static string common_Loading {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("common_Loading", resourceCulture);
            }
        }
        
        internal static string common_Next {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("common_Next", resourceCulture);
            }
        }
        
        internal static string common_No {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("common_No", resourceCulture);
            }
        }
        
        internal static string common_OFF {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("common_OFF", resourceCulture);
            }
        }
        
        internal static string common_PermissionGranted {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("common_PermissionGranted", resourceCulture);
            }
        }
        
        internal static string common_PermissionNotGranted {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("common_PermissionNotGranted", resourceCulture);
            }
        }
        
        internal static string common_PleaseDisconnectFirst {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("common_PleaseDisconnectFirst", resourceCulture);
            }
        }
        
        internal static string common_PleaseWait {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("common_PleaseWait", resourceCulture);
            }
        }
        
        internal static string common_Refresh {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("common_Refresh", resourceCulture);
            }
        }
        
        internal static string common_Remove {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("common_Remove", resourceCulture);
            }
        }
        
        internal static string common_Rename {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("common_Rename", resourceCulture);
            }
        }
        
        internal static string common_SelectAction {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("common_SelectAction", resourceCulture);
            }
        }
        
        internal static string common_SelectAutomatically {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("common_SelectAutomatically", resourceCulture);
            }
        }
        
        internal static string common_Skip {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("common_Skip", resourceCulture);
            }
        }
        
        internal static string common_WARNING {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("common_WARNING", resourceCulture);
            }
        }
        
        internal static string common_Yes {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("common_Yes", resourceCulture);
            }
        }
        
        internal static string Dashboard_AddPage {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Dashboard_AddPage", resourceCulture);
            }
        }
        
        internal static string Dashboard_ChangeTemplate {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Dashboard_ChangeTemplate", resourceCulture);
            }
        }
        
        internal static string Dashboard_CustomizablePage {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Dashboard_CustomizablePage", resourceCulture);
            }
        }
        
        internal static string Dashboard_Delete {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Dashboard_Delete", resourceCulture);
            }
        }
        
        internal static string Dashboard_DeletePageQuestion {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Dashboard_DeletePageQuestion", resourceCulture);
            }
        }
        
        internal static string Dashboard_DisableUpdatePageInBackground {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Dashboard_DisableUpdatePageInBackground", resourceCulture);
            }
        }
        
        internal static string Dashboard_DoubleTapToAddNew {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Dashboard_DoubleTapToAddNew", resourceCulture);
            }
        }
        
        internal static string Dashboard_EnterNewName {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Dashboard_EnterNewName", resourceCulture);
            }
        }
        
        internal static string Dashboard_MoveLeft {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Dashboard_MoveLeft", resourceCulture);
            }
        }
        
        internal static string Dashboard_MoveRight {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Dashboard_MoveRight", resourceCulture);
            }
        }
        
        internal static string Dashboard_PageN {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Dashboard_PageN", resourceCulture);
            }
        }
        
        internal static string Dashboard_RearrangeItems {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Dashboard_RearrangeItems", resourceCulture);
            }
        }
        
        internal static string Dashboard_Rename {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Dashboard_Rename", resourceCulture);
            }
        }
        
        internal static string Dashboard_UpdatePageInBackground {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Dashboard_UpdatePageInBackground", resourceCulture);
            }
        }
        
        internal static string dashboardColorSelector_SelectColor {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("dashboardColorSelector_SelectColor", resourceCulture);
            }
        }
        
        internal static string DashboardItem_Act_ChangeType {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("DashboardItem_Act_ChangeType", resourceCulture);
            }
        }
    }
}
