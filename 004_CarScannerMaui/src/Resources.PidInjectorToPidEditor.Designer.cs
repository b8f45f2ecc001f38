namespace CarScannerMaui {
    internal partial class Resources {
        internal static string PID_INJECTOR_PULSE_WIDTH_CYLINDER {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_INJECTOR_PULSE_WIDTH_CYLINDER", resourceCulture);
            }
        }

        internal static string PID_INJECTOR_PULSE_WIDTH_CYLINDER_Short {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_INJECTOR_PULSE_WIDTH_CYLINDER_Short", resourceCulture);
            }
        }

        internal static string PID_InstantFuelConsumptionMAF {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_InstantFuelConsumptionMAF", resourceCulture);
            }
        }

        internal static string PID_InstantFuelConsumptionMAP {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_InstantFuelConsumptionMAP", resourceCulture);
            }
        }

        internal static string PID_KNOCK_CONTROL {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_KNOCK_CONTROL", resourceCulture);
            }
        }

        internal static string PID_KNOCK_CONTROL_Short {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_KNOCK_CONTROL_Short", resourceCulture);
            }
        }

        internal static string PID_KNOCK_DETECTED {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_KNOCK_DETECTED", resourceCulture);
            }
        }

        internal static string PID_KNOCK_DETECTED_Short {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_KNOCK_DETECTED_Short", resourceCulture);
            }
        }

        internal static string PID_KNOCK_RETARD {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_KNOCK_RETARD", resourceCulture);
            }
        }

        internal static string PID_KNOCK_RETARD_Short {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_KNOCK_RETARD_Short", resourceCulture);
            }
        }

        internal static string PID_KNOCK_SENSOR_VOLTAGE {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_KNOCK_SENSOR_VOLTAGE", resourceCulture);
            }
        }

        internal static string PID_KNOCK_TIMING_ADVANCE {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_KNOCK_TIMING_ADVANCE", resourceCulture);
            }
        }

        internal static string PID_MAF_CYCLE {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_MAF_CYCLE", resourceCulture);
            }
        }

        internal static string PID_MAF_VOLTAGE {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_MAF_VOLTAGE", resourceCulture);
            }
        }

        internal static string PID_MAP_VOLTAGE {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_MAP_VOLTAGE", resourceCulture);
            }
        }

        internal static string PID_MIN_CYCLIC_AIR_FILL_IDLE {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_MIN_CYCLIC_AIR_FILL_IDLE", resourceCulture);
            }
        }

        internal static string PID_MISFIRE {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_MISFIRE", resourceCulture);
            }
        }

        internal static string PID_MISFIRE_CATALYST_HARM {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_MISFIRE_CATALYST_HARM", resourceCulture);
            }
        }

        internal static string PID_MISFIRE_TOXIC {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_MISFIRE_TOXIC", resourceCulture);
            }
        }

        internal static string PID_Nissan_221104 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_Nissan_221104", resourceCulture);
            }
        }

        internal static string PID_Nissan_221105 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_Nissan_221105", resourceCulture);
            }
        }

        internal static string PID_Nissan_22110B_IdleValve {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_Nissan_22110B_IdleValve", resourceCulture);
            }
        }

        internal static string PID_Nissan_22110B_IdleValveSteps {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_Nissan_22110B_IdleValveSteps", resourceCulture);
            }
        }

        internal static string PID_Nissan_22110D_IdleRPMSetpoint {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_Nissan_22110D_IdleRPMSetpoint", resourceCulture);
            }
        }

        internal static string PID_Nissan_22110E_MAPSensorVoltage {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_Nissan_22110E_MAPSensorVoltage", resourceCulture);
            }
        }

        internal static string PID_Nissan_22110F_EVAPSteps {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_Nissan_22110F_EVAPSteps", resourceCulture);
            }
        }

        internal static string PID_Nissan_221110_EVAPPercent {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_Nissan_221110_EVAPPercent", resourceCulture);
            }
        }

        internal static string PID_Nissan_221112_EGRSteps {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_Nissan_221112_EGRSteps", resourceCulture);
            }
        }

        internal static string PID_Nissan_221150_O2SensorHeaterDuty {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_Nissan_221150_O2SensorHeaterDuty", resourceCulture);
            }
        }

        internal static string PID_Nissan_221204_MAFVoltage {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_Nissan_221204_MAFVoltage", resourceCulture);
            }
        }

        internal static string PID_Nissan_221206_InjectionTiming {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_Nissan_221206_InjectionTiming", resourceCulture);
            }
        }

        internal static string PID_Nissan_221208_BaseInjectionTiming {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_Nissan_221208_BaseInjectionTiming", resourceCulture);
            }
        }

        internal static string PID_Nissan_22120D_AcceleratorPedalPositionSensor1Volts {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_Nissan_22120D_AcceleratorPedalPositionSensor1Volts", resourceCulture);
            }
        }

        internal static string PID_Nissan_22120E_AcceleratorPedalPositionSensor2Volts {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_Nissan_22120E_AcceleratorPedalPositionSensor2Volts", resourceCulture);
            }
        }

        internal static string PID_Nissan_22120F_ThrottlePositionSensor1Volts {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_Nissan_22120F_ThrottlePositionSensor1Volts", resourceCulture);
            }
        }

        internal static string PID_Nissan_221210_ThrottlePositionSensor2Volts {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_Nissan_221210_ThrottlePositionSensor2Volts", resourceCulture);
            }
        }

        internal static string PID_Nissan_22121B_BaseInjectionTimingLowThreshold {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_Nissan_22121B_BaseInjectionTimingLowThreshold", resourceCulture);
            }
        }

        internal static string PID_Nissan_22121C_BaseInjectionTimingHighThreshold {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_Nissan_22121C_BaseInjectionTimingHighThreshold", resourceCulture);
            }
        }

        internal static string PID_O2S1_FALL_TIME {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_O2S1_FALL_TIME", resourceCulture);
            }
        }

        internal static string PID_O2S1_HEATER_OFF_TIME {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_O2S1_HEATER_OFF_TIME", resourceCulture);
            }
        }

        internal static string PID_O2S1_RISE_TIME {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_O2S1_RISE_TIME", resourceCulture);
            }
        }

        internal static string PID_O2S2_HEATER_OFF_TIME {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_O2S2_HEATER_OFF_TIME", resourceCulture);
            }
        }

        internal static string PID_ODOMETER {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_ODOMETER", resourceCulture);
            }
        }

        internal static string PID_OIL_PRESSURE {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_OIL_PRESSURE", resourceCulture);
            }
        }

        internal static string pid_override_CustomName {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("pid_override_CustomName", resourceCulture);
            }
        }

        internal static string pid_override_CustomShortName {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("pid_override_CustomShortName", resourceCulture);
            }
        }

        internal static string pid_override_DefaultPriority {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("pid_override_DefaultPriority", resourceCulture);
            }
        }

        internal static string pid_override_DefaultRole {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("pid_override_DefaultRole", resourceCulture);
            }
        }

        internal static string pid_override_DefaultUnits {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("pid_override_DefaultUnits", resourceCulture);
            }
        }

        internal static string pid_override_Priority {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("pid_override_Priority", resourceCulture);
            }
        }

        internal static string pid_override_Role {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("pid_override_Role", resourceCulture);
            }
        }

        internal static string pid_override_Units {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("pid_override_Units", resourceCulture);
            }
        }

        internal static string PID_OxygenSensorsPeriod {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_OxygenSensorsPeriod", resourceCulture);
            }
        }

        internal static string PID_OxygenSensorsPresent {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_OxygenSensorsPresent", resourceCulture);
            }
        }

        internal static string PID_PILOT_INJECTOR_PULSE_WIDTH {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_PILOT_INJECTOR_PULSE_WIDTH", resourceCulture);
            }
        }

        internal static string PID_POWER_FROM_ACCELERATION {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_POWER_FROM_ACCELERATION", resourceCulture);
            }
        }

        internal static string PID_POWER_FROM_ACCELERATION_SHORT {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_POWER_FROM_ACCELERATION_SHORT", resourceCulture);
            }
        }

        internal static string PID_POWER_FROM_FUEL_CONSUMPTION {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_POWER_FROM_FUEL_CONSUMPTION", resourceCulture);
            }
        }

        internal static string PID_POWER_FROM_FUEL_CONSUMPTION_SHORT {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_POWER_FROM_FUEL_CONSUMPTION_SHORT", resourceCulture);
            }
        }

        internal static string PID_PRESSURE {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_PRESSURE", resourceCulture);
            }
        }

        internal static string PID_PRESSURE_Short {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_PRESSURE_Short", resourceCulture);
            }
        }

        internal static string PID_RL_WHEEL_SPEED {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_RL_WHEEL_SPEED", resourceCulture);
            }
        }

        internal static string PID_RL_WHEEL_SPEED_Short {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_RL_WHEEL_SPEED_Short", resourceCulture);
            }
        }

        internal static string PID_RLWHEEL {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_RLWHEEL", resourceCulture);
            }
        }

        internal static string PID_RLWHEEL_Short {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_RLWHEEL_Short", resourceCulture);
            }
        }

        internal static string PID_RPM_IDLE_ERROR {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_RPM_IDLE_ERROR", resourceCulture);
            }
        }

        internal static string PID_RR_WHEEL_SPEED {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_RR_WHEEL_SPEED", resourceCulture);
            }
        }

        internal static string PID_RR_WHEEL_SPEED_Short {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_RR_WHEEL_SPEED_Short", resourceCulture);
            }
        }

        internal static string PID_RRWHEEL {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_RRWHEEL", resourceCulture);
            }
        }

        internal static string PID_RRWHEEL_Short {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_RRWHEEL_Short", resourceCulture);
            }
        }

        internal static string PID_Status_ACRefrigerant {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_Status_ACRefrigerant", resourceCulture);
            }
        }

        internal static string PID_Status_BoostPressure {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_Status_BoostPressure", resourceCulture);
            }
        }

        internal static string PID_Status_Catalyst {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_Status_Catalyst", resourceCulture);
            }
        }

        internal static string PID_Status_Components {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_Status_Components", resourceCulture);
            }
        }

        internal static string PID_Status_DTCnumber {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_Status_DTCnumber", resourceCulture);
            }
        }

        internal static string PID_Status_EGRandorVTTSystem {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_Status_EGRandorVTTSystem", resourceCulture);
            }
        }

        internal static string PID_Status_EGRHeater {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_Status_EGRHeater", resourceCulture);
            }
        }

        internal static string PID_Status_EvapSystem {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_Status_EvapSystem", resourceCulture);
            }
        }

        internal static string PID_Status_ExhaustGasSensor {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_Status_ExhaustGasSensor", resourceCulture);
            }
        }

        internal static string PID_Status_Failed {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_Status_Failed", resourceCulture);
            }
        }

        internal static string PID_Status_FuelSystem {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_Status_FuelSystem", resourceCulture);
            }
        }

        internal static string PID_Status_HeatedCatalyst {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_Status_HeatedCatalyst", resourceCulture);
            }
        }

        internal static string PID_Status_MIL {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_Status_MIL", resourceCulture);
            }
        }

        internal static string PID_Status_MIL_OFF {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_Status_MIL_OFF", resourceCulture);
            }
        }

        internal static string PID_Status_MIL_ON {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_Status_MIL_ON", resourceCulture);
            }
        }

        internal static string PID_Status_Misfire {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_Status_Misfire", resourceCulture);
            }
        }

        internal static string PID_Status_NMHC_Catalyst {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_Status_NMHC_Catalyst", resourceCulture);
            }
        }

        internal static string PID_Status_NOxSCRMonitor {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_Status_NOxSCRMonitor", resourceCulture);
            }
        }

        internal static string PID_Status_OxygenSensor {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_Status_OxygenSensor", resourceCulture);
            }
        }

        internal static string PID_Status_OxygenSensorHeater {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_Status_OxygenSensorHeater", resourceCulture);
            }
        }

        internal static string PID_Status_Passed {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_Status_Passed", resourceCulture);
            }
        }

        internal static string PID_Status_PMFilterMonitoring {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_Status_PMFilterMonitoring", resourceCulture);
            }
        }

        internal static string PID_Status_SecondaryAirSystem {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_Status_SecondaryAirSystem", resourceCulture);
            }
        }

        internal static string PID_Status_VehicleType {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_Status_VehicleType", resourceCulture);
            }
        }

        internal static string PID_Status_VehicleTypeDiesel {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_Status_VehicleTypeDiesel", resourceCulture);
            }
        }

        internal static string PID_Status_VehicleTypeGasoline {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_Status_VehicleTypeGasoline", resourceCulture);
            }
        }

        internal static string PID_STEERING_WHEEL_ANGLE {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_STEERING_WHEEL_ANGLE", resourceCulture);
            }
        }

        internal static string PID_STEERING_WHEEL_ANGLE_Short {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_STEERING_WHEEL_ANGLE_Short", resourceCulture);
            }
        }

        internal static string PID_STFT {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_STFT", resourceCulture);
            }
        }

        internal static string PID_SupportedPids {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_SupportedPids", resourceCulture);
            }
        }

        internal static string PID_SYSTEM_VOLTAGE {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_SYSTEM_VOLTAGE", resourceCulture);
            }
        }

        internal static string PID_TEMPERATURE {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_TEMPERATURE", resourceCulture);
            }
        }

        internal static string PID_TEMPERATURE_Short {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_TEMPERATURE_Short", resourceCulture);
            }
        }

        internal static string PID_THROTTLE_ACTUATOR_ACTUAL {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_THROTTLE_ACTUATOR_ACTUAL", resourceCulture);
            }
        }

        internal static string PID_THROTTLE_ACTUATOR_ACTUAL_Short {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_THROTTLE_ACTUATOR_ACTUAL_Short", resourceCulture);
            }
        }

        internal static string PID_THROTTLE_POSITION_SENSOR_VOLTAGE {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_THROTTLE_POSITION_SENSOR_VOLTAGE", resourceCulture);
            }
        }

        internal static string PID_TORQUE_FUEL {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_TORQUE_FUEL", resourceCulture);
            }
        }

        internal static string PID_TORQUE_FUEL_SHORT {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_TORQUE_FUEL_SHORT", resourceCulture);
            }
        }

        internal static string PID_Total {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_Total", resourceCulture);
            }
        }

        internal static string PID_TOTAL_FUEL_TRIM {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_TOTAL_FUEL_TRIM", resourceCulture);
            }
        }

        internal static string PID_Total_Short {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_Total_Short", resourceCulture);
            }
        }

        internal static string PID_TotalDistance {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_TotalDistance", resourceCulture);
            }
        }

        internal static string PID_TotalDistance_Short {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_TotalDistance_Short", resourceCulture);
            }
        }

        internal static string PID_TotalFuelUsed {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_TotalFuelUsed", resourceCulture);
            }
        }

        internal static string pid_Units_None {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("pid_Units_None", resourceCulture);
            }
        }

        internal static string PID_VGT_VALVE_DUTY {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_VGT_VALVE_DUTY", resourceCulture);
            }
        }

        internal static string PID_VGT_VALVE_DUTY_Short {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_VGT_VALVE_DUTY_Short", resourceCulture);
            }
        }

        internal static string PID_Voltage {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_Voltage", resourceCulture);
            }
        }

        internal static string PID_WIDE_THROTTLE {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_WIDE_THROTTLE", resourceCulture);
            }
        }

        internal static string PID_WIDE_THROTTLE_Short {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PID_WIDE_THROTTLE_Short", resourceCulture);
            }
        }

        internal static string PidEditor_AfterCommands {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PidEditor_AfterCommands", resourceCulture);
            }
        }

        internal static string PidEditor_BeforeCommands {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PidEditor_BeforeCommands", resourceCulture);
            }
        }

        internal static string PidEditor_Bit {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PidEditor_Bit", resourceCulture);
            }
        }

        internal static string PidEditor_Byte {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PidEditor_Byte", resourceCulture);
            }
        }

        internal static string PidEditor_ByteSet {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PidEditor_ByteSet", resourceCulture);
            }
        }

        internal static string PidEditor_Command {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PidEditor_Command", resourceCulture);
            }
        }

        internal static string PidEditor_CustomPIDEditor_DecodeType {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PidEditor_CustomPIDEditor_DecodeType", resourceCulture);
            }
        }

        internal static string PidEditor_DataLength {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PidEditor_DataLength", resourceCulture);
            }
        }

        internal static string PidEditor_DecodeScheme_Bit {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PidEditor_DecodeScheme_Bit", resourceCulture);
            }
        }

        internal static string PidEditor_DecodeScheme_Formula {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PidEditor_DecodeScheme_Formula", resourceCulture);
            }
        }

        internal static string PidEditor_Divider {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PidEditor_Divider", resourceCulture);
            }
        }

        internal static string PidEditor_DontTouchRoles {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PidEditor_DontTouchRoles", resourceCulture);
            }
        }

        internal static string PidEditor_Error {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PidEditor_Error", resourceCulture);
            }
        }

        internal static string PidEditor_Formula {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PidEditor_Formula", resourceCulture);
            }
        }

        internal static string PidEditor_Header {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PidEditor_Header", resourceCulture);
            }
        }

        internal static string PidEditor_InsertPid {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PidEditor_InsertPid", resourceCulture);
            }
        }

        internal static string PidEditor_IsAction {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PidEditor_IsAction", resourceCulture);
            }
        }

        internal static string PidEditor_IsSigned {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PidEditor_IsSigned", resourceCulture);
            }
        }

        internal static string PidEditor_Maximum {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PidEditor_Maximum", resourceCulture);
            }
        }

        internal static string PidEditor_Minimum {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PidEditor_Minimum", resourceCulture);
            }
        }

        internal static string PidEditor_Multiplier {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PidEditor_Multiplier", resourceCulture);
            }
        }

        internal static string PidEditor_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PidEditor_Name", resourceCulture);
            }
        }

        internal static string PidEditor_Offset {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PidEditor_Offset", resourceCulture);
            }
        }

        internal static string PidEditor_OK {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PidEditor_OK", resourceCulture);
            }
        }

        internal static string PidEditor_OverrideRole {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PidEditor_OverrideRole", resourceCulture);
            }
        }

        internal static string PidEditor_Priority {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PidEditor_Priority", resourceCulture);
            }
        }

        internal static string PidEditor_ReversedByteOrder {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PidEditor_ReversedByteOrder", resourceCulture);
            }
        }

        internal static string PidEditor_Role {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PidEditor_Role", resourceCulture);
            }
        }

        internal static string PidEditor_ShortName {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PidEditor_ShortName", resourceCulture);
            }
        }

        internal static string PidEditor_Test {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PidEditor_Test", resourceCulture);
            }
        }

        internal static string PidEditor_Title {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PidEditor_Title", resourceCulture);
            }
        }

        internal static string PidEditor_Units {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PidEditor_Units", resourceCulture);
            }
        }

        internal static string PidEditor_UnitsOverride {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PidEditor_UnitsOverride", resourceCulture);
            }
        }

        internal static string PidEditor_VagGroup {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PidEditor_VagGroup", resourceCulture);
            }
        }

        internal static string PidEditor_VagItemInGroup {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PidEditor_VagItemInGroup", resourceCulture);
            }
        }

        internal static string PidEditor_VagUnit {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PidEditor_VagUnit", resourceCulture);
            }
        }

        internal static string PidEditor_ValueToTextConversion {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PidEditor_ValueToTextConversion", resourceCulture);
            }
        }

        internal static string PidEditor_VWTPType {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("PidEditor_VWTPType", resourceCulture);
            }
        }

        internal static string pidSelector_SelectPid {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("pidSelector_SelectPid", resourceCulture);
            }
        }
    }
}
