namespace CarScannerMaui {
    internal partial class Resources {
        /// <summary>
        ///   Looks up a localized string similar to Restart multimedia system.
        /// </summary>
        internal static string codingDB_RestartMutltimediaSystem_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_RestartMutltimediaSystem_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Retention Of Driver $U0027S Seat Heater Level.
        /// </summary>
        internal static string codingDB_RetentionOfDriverSSeatHeaterLevel_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_RetentionOfDriverSSeatHeaterLevel_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Retention Of Passenger $U0027S Seat Heater Level.
        /// </summary>
        internal static string codingDB_RetentionOfPassengerSSeatHeaterLevel_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_RetentionOfPassengerSSeatHeaterLevel_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to R Logo.
        /// </summary>
        internal static string codingDB_RLogo_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_RLogo_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Coding directly for KOMBI instrumentation.
        /// </summary>
        internal static string codingDB_RoadSignDetectionNavigationPatch_Description {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_RoadSignDetectionNavigationPatch_Description");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Road sign detection navigation patch.
        /// </summary>
        internal static string codingDB_RoadSignDetectionNavigationPatch_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_RoadSignDetectionNavigationPatch_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Running engine indicator.
        /// </summary>
        internal static string codingDB_RunningEngineIndicator {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_RunningEngineIndicator");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save the state of air recirculation after turning off the ignition.
        /// </summary>
        internal static string codingDB_SaveAirRecirculationStateAfterTurningOffIgnition_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_SaveAirRecirculationStateAfterTurningOffIgnition_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save state of High Beam Assist after turning off the ignition.
        /// </summary>
        internal static string codingDB_SaveStateOfHighBeamAssistAfterTurningOffIgnition_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_SaveStateOfHighBeamAssistAfterTurningOffIgnition_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scales - Day brightness calibration point 1 brightness value.
        /// </summary>
        internal static string codingDB_ScalesDayBrightnessCalibrationPoint1BrightnessValue_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_ScalesDayBrightnessCalibrationPoint1BrightnessValue_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scales - Day brightness calibration point 1 sensor value.
        /// </summary>
        internal static string codingDB_ScalesDayBrightnessCalibrationPoint1SensorValue_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_ScalesDayBrightnessCalibrationPoint1SensorValue_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scales - Day brightness calibration point 2 brightness value.
        /// </summary>
        internal static string codingDB_ScalesDayBrightnessCalibrationPoint2BrightnessValue_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_ScalesDayBrightnessCalibrationPoint2BrightnessValue_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scales - Day brightness calibration point 2 sensor value.
        /// </summary>
        internal static string codingDB_ScalesDayBrightnessCalibrationPoint2SensorValue_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_ScalesDayBrightnessCalibrationPoint2SensorValue_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scales - Day brightness calibration point 3 brightness value.
        /// </summary>
        internal static string codingDB_ScalesDayBrightnessCalibrationPoint3BrightnessValue_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_ScalesDayBrightnessCalibrationPoint3BrightnessValue_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scales - Day brightness calibration point 3 sensor value.
        /// </summary>
        internal static string codingDB_ScalesDayBrightnessCalibrationPoint3SensorValue_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_ScalesDayBrightnessCalibrationPoint3SensorValue_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scales - Day brightness calibration point 4 brightness value.
        /// </summary>
        internal static string codingDB_ScalesDayBrightnessCalibrationPoint4BrightnessValue_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_ScalesDayBrightnessCalibrationPoint4BrightnessValue_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scales - Day brightness calibration point 4 sensor value.
        /// </summary>
        internal static string codingDB_ScalesDayBrightnessCalibrationPoint4SensorValue_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_ScalesDayBrightnessCalibrationPoint4SensorValue_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scales - Day brightness calibration point 5 brightness value.
        /// </summary>
        internal static string codingDB_ScalesDayBrightnessCalibrationPoint5BrightnessValue_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_ScalesDayBrightnessCalibrationPoint5BrightnessValue_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scales - Day brightness calibration point 5 sensor value.
        /// </summary>
        internal static string codingDB_ScalesDayBrightnessCalibrationPoint5SensorValue_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_ScalesDayBrightnessCalibrationPoint5SensorValue_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scales - Day brightness calibration point 6 brightness value.
        /// </summary>
        internal static string codingDB_ScalesDayBrightnessCalibrationPoint6BrightnessValue_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_ScalesDayBrightnessCalibrationPoint6BrightnessValue_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scales - Day brightness calibration point 6 sensor value.
        /// </summary>
        internal static string codingDB_ScalesDayBrightnessCalibrationPoint6SensorValue_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_ScalesDayBrightnessCalibrationPoint6SensorValue_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scales - Night brightness calibration point 1 brightness value.
        /// </summary>
        internal static string codingDB_ScalesNightBrightnessCalibrationPoint1BrightnessValue_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_ScalesNightBrightnessCalibrationPoint1BrightnessValue_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scales - Night brightness calibration point 1 sensor value.
        /// </summary>
        internal static string codingDB_ScalesNightBrightnessCalibrationPoint1SensorValue_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_ScalesNightBrightnessCalibrationPoint1SensorValue_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scales - Night brightness calibration point 2 brightness value.
        /// </summary>
        internal static string codingDB_ScalesNightBrightnessCalibrationPoint2BrightnessValue_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_ScalesNightBrightnessCalibrationPoint2BrightnessValue_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scales - Night brightness calibration point 2 sensor value.
        /// </summary>
        internal static string codingDB_ScalesNightBrightnessCalibrationPoint2SensorValue_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_ScalesNightBrightnessCalibrationPoint2SensorValue_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scales - Night brightness calibration point 3 brightness value.
        /// </summary>
        internal static string codingDB_ScalesNightBrightnessCalibrationPoint3BrightnessValue_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_ScalesNightBrightnessCalibrationPoint3BrightnessValue_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scales - Night brightness calibration point 3 sensor value.
        /// </summary>
        internal static string codingDB_ScalesNightBrightnessCalibrationPoint3SensorValue_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_ScalesNightBrightnessCalibrationPoint3SensorValue_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scales - Night brightness calibration point 4 brightness value.
        /// </summary>
        internal static string codingDB_ScalesNightBrightnessCalibrationPoint4BrightnessValue_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_ScalesNightBrightnessCalibrationPoint4BrightnessValue_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scales - Night brightness calibration point 4 sensor value.
        /// </summary>
        internal static string codingDB_ScalesNightBrightnessCalibrationPoint4SensorValue_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_ScalesNightBrightnessCalibrationPoint4SensorValue_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scales - Night brightness calibration point 5 brightness value.
        /// </summary>
        internal static string codingDB_ScalesNightBrightnessCalibrationPoint5BrightnessValue_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_ScalesNightBrightnessCalibrationPoint5BrightnessValue_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scales - Night brightness calibration point 5 sensor value.
        /// </summary>
        internal static string codingDB_ScalesNightBrightnessCalibrationPoint5SensorValue_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_ScalesNightBrightnessCalibrationPoint5SensorValue_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scales - Night brightness calibration point 6 brightness value.
        /// </summary>
        internal static string codingDB_ScalesNightBrightnessCalibrationPoint6BrightnessValue_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_ScalesNightBrightnessCalibrationPoint6BrightnessValue_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scales - Night brightness calibration point 6 sensor value.
        /// </summary>
        internal static string codingDB_ScalesNightBrightnessCalibrationPoint6SensorValue_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_ScalesNightBrightnessCalibrationPoint6SensorValue_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Seat belt indicator.
        /// </summary>
        internal static string codingDB_SeatBeltIndicator_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_SeatBeltIndicator_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Seat belts alerts.
        /// </summary>
        internal static string codingDB_SeatBeltsAlerts_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_SeatBeltsAlerts_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Seat belts alerts style.
        /// </summary>
        internal static string codingDB_SeatBeltsAlertsStyle_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_SeatBeltsAlertsStyle_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Seat belt warning sound for driver.
        /// </summary>
        internal static string codingDB_SeatBeltWarningSoundDriver_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_SeatBeltWarningSoundDriver_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Seat belt warning sound for passenger.
        /// </summary>
        internal static string codingDB_SeatBeltWarningSoundPassenger_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_SeatBeltWarningSoundPassenger_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Seat belt warning sound for rear passengers.
        /// </summary>
        internal static string codingDB_SeatBeltWarningSoundRearPassengers_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_SeatBeltWarningSoundRearPassengers_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Seat heater performance reduction.
        /// </summary>
        internal static string codingDB_SeatHeaterPerformanceReduction_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_SeatHeaterPerformanceReduction_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Seat heater performance reduction for driver.
        /// </summary>
        internal static string codingDB_SeatHeaterPerformanceReductionDriver_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_SeatHeaterPerformanceReductionDriver_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Seat heater performance reduction for passenger.
        /// </summary>
        internal static string codingDB_SeatHeaterPerformanceReductionPassenger_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_SeatHeaterPerformanceReductionPassenger_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Seat memory activation trigger.
        /// </summary>
        internal static string codingDB_SeatMemoryActivationTrigger {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_SeatMemoryActivationTrigger");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Second phone.
        /// </summary>
        internal static string codingDB_SecondPhone {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_SecondPhone");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This option will enable the activation of the alarm when the car door is opened with the mechanical key.
        ///Coding for owners who like old school.You can enable or disable it in Coding Tool..
        /// </summary>
        internal static string codingDB_SecurityAlarmControledByKeyMechanism_InnerDescription {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_SecurityAlarmControledByKeyMechanism_InnerDescription");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Security alarm controlled by key (mechanism).
        /// </summary>
        internal static string codingDB_SecurityAlarmControledByKeyMechanism_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_SecurityAlarmControledByKeyMechanism_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sensitive.
        /// </summary>
        internal static string codingDB_Sensitive_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_Sensitive_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This function serves to enable inspection reminders in the instrument cluster..
        /// </summary>
        internal static string codingDB_ServiceIntervalReminderState_Description {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_ServiceIntervalReminderState_Description");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Service interval reminder state.
        /// </summary>
        internal static string codingDB_ServiceIntervalReminderState_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_ServiceIntervalReminderState_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Service regeneration of particulate filter (DPF) while driving.
        /// </summary>
        internal static string codingDB_ServiceRegenerationOfParticulateFilterDpfWhileDriving_Description {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_ServiceRegenerationOfParticulateFilterDpfWhileDriving_Description");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to While Driving Regeneration (WDR).
        /// </summary>
        internal static string codingDB_ServiceRegenerationOfParticulateFilterDpfWhileDriving_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_ServiceRegenerationOfParticulateFilterDpfWhileDriving_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Short.
        /// </summary>
        internal static string codingDB_Short_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_Short_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show acceleration.
        /// </summary>
        internal static string codingDB_ShowAcceleration_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_ShowAcceleration_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show ambient temperature.
        /// </summary>
        internal static string codingDB_ShowAmbientTemperature_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_ShowAmbientTemperature_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show free space in fuel tank (in the dashboard, fuel section graphics).
        /// </summary>
        internal static string codingDB_ShowFreeSpaceInFuelTankInTheDashboard_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_ShowFreeSpaceInFuelTankInTheDashboard_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show lap timer.
        /// </summary>
        internal static string codingDB_ShowLapTimer_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_ShowLapTimer_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This option enables the special screens in the outdoor mode (Offroad)..
        /// </summary>
        internal static string codingDB_ShowOffroadScreenInMultimediaSystem_InnerDescription {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_ShowOffroadScreenInMultimediaSystem_InnerDescription");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Offroad screen.
        /// </summary>
        internal static string codingDB_ShowOffroadScreenInMultimediaSystem_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_ShowOffroadScreenInMultimediaSystem_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show warning when speed 120 km/h (75 mph).
        /// </summary>
        internal static string codingDB_ShowWarningWhenSpeed120KmH75Mph_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_ShowWarningWhenSpeed120KmH75Mph_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Side mirror lights turn on with 360 camera areaview.
        /// </summary>
        internal static string codingDB_SideMirrorLightsTurnOnWith360CameraAreaview_Description {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_SideMirrorLightsTurnOnWith360CameraAreaview_Description");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Side mirror lights turn on with 360 camera areaview.
        /// </summary>
        internal static string codingDB_SideMirrorLightsTurnOnWith360CameraAreaview_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_SideMirrorLightsTurnOnWith360CameraAreaview_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Signal horn.
        /// </summary>
        internal static string codingDB_SignalHorn_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_SignalHorn_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Siren.
        /// </summary>
        internal static string codingDB_Siren_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_Siren_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Skoda only 8J, 8P, C6 8T, 8V – Individual sound processing preset.
        /// </summary>
        internal static string codingDB_SkodaOnlyIndividualSoundProcessingPreset_Description {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_SkodaOnlyIndividualSoundProcessingPreset_Description");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Individual sound processing preset.
        /// </summary>
        internal static string codingDB_SkodaOnlyIndividualSoundProcessingPreset_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_SkodaOnlyIndividualSoundProcessingPreset_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Smart key location to allow engine start.
        /// </summary>
        internal static string codingDB_SmartKeyLocationToAllowEngineStart_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_SmartKeyLocationToAllowEngineStart_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Smart key system.
        /// </summary>
        internal static string codingDB_SmartKeySystem_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_SmartKeySystem_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Smooth turn on buttons light.
        /// </summary>
        internal static string codingDB_SmoothTurnOnButtonsLight_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_SmoothTurnOnButtonsLight_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enabling SMS / MMS function I have used CarPlay functionality.
        ///This option is active in specific software and hardware only..
        /// </summary>
        internal static string codingDB_SmsMenuInMultimedia_Description {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_SmsMenuInMultimedia_Description");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You have to restart multimedia system after coding for those changes to be applied.
        ///If you don&apos;t have this option, update your SW.
        ///Only works using the Phone app / buttons in Multimedia system..
        /// </summary>
        internal static string codingDB_SmsMenuInMultimedia_InnerDescription {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_SmsMenuInMultimedia_InnerDescription");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SMS / MMS menu in multimedia.
        /// </summary>
        internal static string codingDB_SmsMenuInMultimedia_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_SmsMenuInMultimedia_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Soot entry.
        /// </summary>
        internal static string codingDB_SootEntry {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_SootEntry");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sound beep when closing / opening tailgate with electric actuator.
        /// </summary>
        internal static string codingDB_SoundBeepWhenClosingOpeningTailgateWithElectricActuator_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_SoundBeepWhenClosingOpeningTailgateWithElectricActuator_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sound beep when opening / closing rear hatch.
        /// </summary>
        internal static string codingDB_SoundBeepWhenOpeningClosingRearHatch_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_SoundBeepWhenOpeningClosingRearHatch_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sound beep when opening / closing windows using remote key.
        /// </summary>
        internal static string codingDB_SoundBeepWhenOpeningClosingWindowsUsingRemoteKey_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_SoundBeepWhenOpeningClosingWindowsUsingRemoteKey_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sound feedback when HVAC buttons pressed.
        /// </summary>
        internal static string codingDB_SoundFeedbackWhenHvacButtonsPressed_Description {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_SoundFeedbackWhenHvacButtonsPressed_Description");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sound feedback when HVAC buttons pressed.
        /// </summary>
        internal static string codingDB_SoundFeedbackWhenHvacButtonsPressed_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_SoundFeedbackWhenHvacButtonsPressed_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Skoda only 8J, 8P, C6 8T, 8V – Sound processing preset.
        /// </summary>
        internal static string codingDB_SoundProcessingPreset_Description {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_SoundProcessingPreset_Description");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CAN 5F74C0 &quot;audioConfig&quot; must be set to $U0027wcdh&quot; if option &quot;sound system type (MIB2)&quot; is set to &quot;Custom.
        ///for example zester myxman tekonsha-p. for those 2 options you must set &quot;audioConfig&quot; to &quot;wcdh.
        ///For other profiles you can keep it &quot;amundsen&quot;.
        ///In GUI Guide there is requirement to set CAN 5F74C0 &quot;audioConfig/reverseoff&quot; to true.
        /// </summary>
        internal static string codingDB_SoundProcessingPreset_InnerDescription {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_SoundProcessingPreset_InnerDescription");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This option is pretty self-explanatory, but we wanted to make it easy for people to be able to revert back to factory stock if they wanted.
        ///
        ///The selected preset setting will only be active if CAN: CAN Gateway (J533) / 5F74C0-$U0027audioConfig&quot; (DID 0x0611) is set to &quot;wcdh.
        ///mind coding also your multimedia (or start multimedia system after coding), activation of installed module, passenger airbag, active exhaust. .
        /// </summary>
        internal static string codingDB_SoundProcessingPreset_InnerDescriptionWarningMIB2 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_SoundProcessingPreset_InnerDescriptionWarningMIB2");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sound processing preset.
        /// </summary>
        internal static string codingDB_SoundProcessingPreset_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_SoundProcessingPreset_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Skoda only 8J, 8P, C6 8T, 8V – Sound system type (MIB2).
        /// </summary>
        internal static string codingDB_SoundSystemTypeMib2_Description {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_SoundSystemTypeMib2_Description");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to if you change it you should find in Start Push Settings see “individual sound processing preset“ – “custom” and change there settings like equalizer etc..
        /// </summary>
        internal static string codingDB_SoundSystemTypeMib2_InnerDescription {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_SoundSystemTypeMib2_InnerDescription");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sound system type (MIB2).
        /// </summary>
        internal static string codingDB_SoundSystemTypeMib2_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_SoundSystemTypeMib2_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sound warning when headlights are left turned on.
        /// </summary>
        internal static string codingDB_SoundWarningWhenHeadlightsAreLeftTurnedOn_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_SoundWarningWhenHeadlightsAreLeftTurnedOn_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sound warning when key is out of the car while ignition is on.
        /// </summary>
        internal static string codingDB_SoundWarningWhenKeyIsOutOfTheCarWhileIgnitionIsOn_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_SoundWarningWhenKeyIsOutOfTheCarWhileIgnitionIsOn_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sound warning when key left in the car.
        /// </summary>
        internal static string codingDB_SoundWarningWhenKeyLeftInTheCar_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_SoundWarningWhenKeyLeftInTheCar_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sound warning when sunroof is still open when locking doors.
        /// </summary>
        internal static string codingDB_SoundWarningWhenSunroofIsStillOpenWhenLockingDoors_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_SoundWarningWhenSunroofIsStillOpenWhenLockingDoors_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Speed warning.
        /// </summary>
        internal static string codingDB_SpeedWarning {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_SpeedWarning");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This function specifies the target value for tyre pressure after starting the engine..
        /// </summary>
        internal static string codingDB_StandardFrontAxlePressureX10Kpa_Description {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_StandardFrontAxlePressureX10Kpa_Description");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The tyre pressure setting in MIB represents the pressure in unladen condition. After starting the engine, the pressure decreases by 2 – 5 kPa from this value..
        /// </summary>
        internal static string codingDB_StandardFrontAxlePressureX10Kpa_InnerDescription {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_StandardFrontAxlePressureX10Kpa_InnerDescription");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Standard front axle pressure x10 kPa.
        /// </summary>
        internal static string codingDB_StandardFrontAxlePressureX10Kpa_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_StandardFrontAxlePressureX10Kpa_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This function specifies the target value for tyre pressure after starting the engine.
        /// </summary>
        internal static string codingDB_StandardRearAxlePressureX10Kpa_Description {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_StandardRearAxlePressureX10Kpa_Description");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The tyre pressure setting in MIB represents the pressure in unladen condition. After starting the engine, the pressure decreases by 2 – 5 kPa from this value..
        /// </summary>
        internal static string codingDB_StandardRearAxlePressureX10Kpa_InnerDescription {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_StandardRearAxlePressureX10Kpa_InnerDescription");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Standard rear axle pressure x10 kPa.
        /// </summary>
        internal static string codingDB_StandardRearAxlePressureX10Kpa_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_StandardRearAxlePressureX10Kpa_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start engine button heart beat pulsating light.
        /// </summary>
        internal static string codingDB_StartEngineButtonHeartBeatPulsatingLight_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_StartEngineButtonHeartBeatPulsatingLight_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Starting vibration reduction (ASR adaptation).
        /// </summary>
        internal static string codingDB_StartingVibrationReductionAsrAdaptation_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_StartingVibrationReductionAsrAdaptation_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This function switches the start-stop system off..
        /// </summary>
        internal static string codingDB_StartStopFunction_Description {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_StartStopFunction_Description");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start-Stop function.
        /// </summary>
        internal static string codingDB_StartStopFunction_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_StartStopFunction_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This function defines the way by which the start/stop system is deactivated, regarding air conditioning.
        ///
        ///Note that the function is only available if DID 0x13B is set with a value of 1 (0x0001) for the following engine type:
        ///- The engine type does not have the TSI chip tuning.
        ///
        ///Note that the function is only available if DID 0x13B is set with a value of 2 (0x0002) for the following engine types:
        ///- The engine type has the TSI chip tuning.
        ///- The engine type has the start/stop button.
        ///- The engine type has the light assistant button. .
        /// </summary>
        internal static string codingDB_StartStopFunctionDeactivationClimateUnitMethod_Description {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_StartStopFunctionDeactivationClimateUnitMethod_Description");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start-Stop function deactivation climate unit method.
        /// </summary>
        internal static string codingDB_StartStopFunctionDeactivationClimateUnitMethod_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_StartStopFunctionDeactivationClimateUnitMethod_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This function defines the way by which the start/stop system is deactivated, regarding ambient temperature.
        ///
        ///Not to change the following value:
        /// - Threshold (status before)
        /// - Biased temperature.
        /// </summary>
        internal static string codingDB_StartStopFunctionDeactivationTemperatureMethod_Description {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_StartStopFunctionDeactivationTemperatureMethod_Description");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start-Stop function deactivation temperature method.
        /// </summary>
        internal static string codingDB_StartStopFunctionDeactivationTemperatureMethod_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_StartStopFunctionDeactivationTemperatureMethod_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This function refers to the circumstances under which the start/stop system is deactivated, in connection with the electric voltage.
        ///
        ///Note that the function is only available if DID 0x13B is set with a value of 1 (0x0001) for the following engine types:
        ///- The engine type does not have the TSI chip tuning.
        ///
        ///Note that the function is only available if DID 0x13B is set with a value of 2 (0x0002) for the following engine types:
        ///- The engine type has the TSI chip tuning.
        ///- The engine type has the start/stop button.
        ///- The engine type has the light assistant button. .
        /// </summary>
        internal static string codingDB_StartStopFunctionDeactivationVoltageMethod_Description {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_StartStopFunctionDeactivationVoltageMethod_Description");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start-Stop function deactivation voltage method.
        /// </summary>
        internal static string codingDB_StartStopFunctionDeactivationVoltageMethod_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_StartStopFunctionDeactivationVoltageMethod_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Startup screen for Multimedia System is also used as a screen for instrument cluster in vDDV-ADLU-AEMU.
        /// </summary>
        internal static string codingDB_StartupScreenBageForMultimediaSystem_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_StartupScreenBageForMultimediaSystem_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Skoda only 8J, 8P, C6 8T, 8V – Startup screen for Dashboard.
        /// </summary>
        internal static string codingDB_StartupScreenForDashboard_Description {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_StartupScreenForDashboard_Description");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Startup screen for Dashboard.
        /// </summary>
        internal static string codingDB_StartupScreenForDashboard_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_StartupScreenForDashboard_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Skoda only 8J, 8P, C6 8T, 8V – Startup screen for Multimedia System.
        /// </summary>
        internal static string codingDB_StartupScreenForMultimediaSystem_Description {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_StartupScreenForMultimediaSystem_Description");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to bolero bseat blusparci characteroff default fabio hubble lowdown my7 myxman open panther quiet rogue rourkela shogun showtime skyline swingvdddq tekonsha test wallis winner.
        ///
        ///Use Multimedia system bootloader 1035 coding to use those options..
        /// </summary>
        internal static string codingDB_StartupScreenForMultimediaSystem_InnerDescription {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_StartupScreenForMultimediaSystem_InnerDescription");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Startup screen for Multimedia System.
        /// </summary>
        internal static string codingDB_StartupScreenForMultimediaSystem_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_StartupScreenForMultimediaSystem_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Steering mode.
        /// </summary>
        internal static string codingDB_SteeringMode_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_SteeringMode_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Steering mode selection activation.
        /// </summary>
        internal static string codingDB_SteeringModeSelectionActivation_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_SteeringModeSelectionActivation_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Steering Wheel Heater - 3 Levels (-&gt;1 level).
        /// </summary>
        internal static string codingDB_SteeringWheelHeater3Levels1Level_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_SteeringWheelHeater3Levels1Level_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Steering Wheel Heat Level 1 C.
        /// </summary>
        internal static string codingDB_SteeringWheelHeatLevel1C_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_SteeringWheelHeatLevel1C_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Steering Wheel Heat Level 2 C.
        /// </summary>
        internal static string codingDB_SteeringWheelHeatLevel2C_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_SteeringWheelHeatLevel2C_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Steering Wheel Heat Level 3 C.
        /// </summary>
        internal static string codingDB_SteeringWheelHeatLevel3C_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_SteeringWheelHeatLevel3C_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stop wipers when opening hood.
        /// </summary>
        internal static string codingDB_StopWipersWhenOpeningHood_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_StopWipersWhenOpeningHood_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Store air recirculation settings after power off.
        /// </summary>
        internal static string codingDB_StoreAirRecirculationSettingsAfterPowerOff_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_StoreAirRecirculationSettingsAfterPowerOff_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This did controls the steering function in heavy wind for EDS ESC In off mode to stabilise straight-ahead driving..
        /// </summary>
        internal static string codingDB_StraightAheadBrakeStabilization_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_StraightAheadBrakeStabilization_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stripes/eyelashes in headlights blink with turn signals (Skoda Kodiaq, Karoq with led headlights).
        /// </summary>
        internal static string codingDB_StripesEyelashesInHeadlightsBlinkWithTurnSignalsSkodaKodiaqKaroqWithLedHeadlights_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_StripesEyelashesInHeadlightsBlinkWithTurnSignalsSkodaKodiaqKaroqWithLedHeadlights_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stripes/eyelashes in headlights turn on with DRL lights (Skoda Kodiaq, Karoq).
        /// </summary>
        internal static string codingDB_StripesEyelashesInHeadlightsTurnOnWithDrlLightsSkodaKodiaqKaroq_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_StripesEyelashesInHeadlightsTurnOnWithDrlLightsSkodaKodiaqKaroq_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Skoda only 8J, 8P, C6 8T, 8V – Swing Bolero  startup screen.
        /// </summary>
        internal static string codingDB_SwingBoleroStartupScreen_Description {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_SwingBoleroStartupScreen_Description");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Swing Bolero startup screen.
        /// </summary>
        internal static string codingDB_SwingBoleroStartupScreen_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_SwingBoleroStartupScreen_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Switch off speed for parking assist kmh.
        /// </summary>
        internal static string codingDB_SwitchOffSpeedForParkingAssistKmH_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_SwitchOffSpeedForParkingAssistKmH_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Switch on reading lights when opening doors.
        /// </summary>
        internal static string codingDB_SwitchOnReadingLightsWhenOpeningDoors_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_SwitchOnReadingLightsWhenOpeningDoors_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Synchronous mirrors adjustment menu in MMI.
        /// </summary>
        internal static string codingDB_SynchronousMirrorsAdjustmentMenuInMmi_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_SynchronousMirrorsAdjustmentMenuInMmi_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tailgate easy closing locking car after using easy close button.
        /// </summary>
        internal static string codingDB_TailgateEasyClosingLockingCarAfterUsingEasyCloseButton_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_TailgateEasyClosingLockingCarAfterUsingEasyCloseButton_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tailgate opening and closing from key fob.
        /// </summary>
        internal static string codingDB_TailgateOpeningAndClosingFromKeyFob_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_TailgateOpeningAndClosingFromKeyFob_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Teardrop mode additional wipers pass on the rear glass.
        /// </summary>
        internal static string codingDB_TeardropModeAdditionalWipersPassOnTheRearGlass_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_TeardropModeAdditionalWipersPassOnTheRearGlass_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Teardrop mode additional wipers pass on the windshield.
        /// </summary>
        internal static string codingDB_TeardropModeAdditionalWipersPassOnTheWindshield_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_TeardropModeAdditionalWipersPassOnTheWindshield_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Temperature adjustment for hot countries.
        /// </summary>
        internal static string codingDB_TemperatureAdjustmentForHotCountries_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_TemperatureAdjustmentForHotCountries_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Temperature dial calibration.
        /// </summary>
        internal static string codingDB_TemperatureDialCalibration_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_TemperatureDialCalibration_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Skoda only 8J, 8P, C6 8T, 8V – Temperature threshold for activation of fresh air blower only for cars with additional heater Webasto.
        /// </summary>
        internal static string codingDB_TemperatureThresholdForActivationOfFreshAirBlowerOnlyForCarsWithAdditionalHeaterWebasto_Description {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_TemperatureThresholdForActivationOfFreshAirBlowerOnlyForCarsWithAdditionalHeaterWebasto_Description");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Skoda only 8J, 8P, C6 8T, 8V – Temperature threshold for activation of fresh air blower only for cars with additional heater Webasto.
        /// </summary>
        internal static string codingDB_TemperatureThresholdForActivationOfFreshAirBlowerOnlyForCarsWithAdditionalHeaterWebasto_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_TemperatureThresholdForActivationOfFreshAirBlowerOnlyForCarsWithAdditionalHeaterWebasto_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Test pointers at engine start.
        /// </summary>
        internal static string codingDB_TestPointersAtEngineStart_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_TestPointersAtEngineStart_Name");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thermal load.
        /// </summary>
        internal static string codingDB_ThermalLoad {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_ThermalLoad");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This feature is not supported in 2021 model year cars, don&apos;t use it on such cars.
        /// </summary>
        internal static string codingDB_ThisFeatureIsNotSupportedIn2021ModelYearCarsDontUseItOnSuchCars_InnerDescription {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return Resources.ResourceManager.GetString("codingDB_ThisFeatureIsNotSupportedIn2021ModelYearCarsDontUseItOnSuchCars_InnerD" +
                        "escription");
            }
        }
    }
}
