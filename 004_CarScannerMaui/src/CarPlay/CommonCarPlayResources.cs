using CarScannerMaui.OBD2.PIDS;

namespace CarScannerMaui.CarPlay
{
    /// <summary>The car screen's labels of the default page's sensors: the sensors' own names.</summary>
    public static class CommonCarPlayResources
    {
        /// <summary>
        /// Each label reads the sensor's Name on every access, so the car screen's labels and the
        /// sensor names cannot drift apart.
        /// </summary>
        public static string EngineRPM => PIDConstants.Engine_RPM.Name;
        public static string Speed => PIDConstants.Speed.Name;
        public static string Throttle => PIDConstants.Throttle.Name;
        public static string EngineLoad => PIDConstants.Engine_Load.Name;
        public static string IntakeAirTemp => PIDConstants.Intake_Air_Temperature.Name;
        public static string EngineCoolantTemp => PIDConstants.Engine_Coolant_Temperature.Name;
        /// <summary>
        /// The wide-range voltage and the plain voltage of the first O2 sensor are separate
        /// sensors, each with its own label.
        /// </summary>
        public static string O2Sensor_WB11V => PIDConstants.O2_Sensor_Wide_Range_Voltage1.Name;
        public static string O2Sensor_NB11V => PIDConstants.O2_Sensor_Voltage1_v2.Name;
        public static string ControlModuleVoltage => PIDConstants.Control_Module_Voltage.Name;
        public static string BarometricPressure => PIDConstants.BarometricPressure.Name;
        public static string CommandedEquivalenceRatio => PIDConstants.Command_Equivalence_Ratio.Name;
        public static string MAF => PIDConstants.MAF.Name;
        public static string SystemVaporPressure => PIDConstants.System_Vapor_Pressure.Name;
        public static string RuntimeEngineStart => PIDConstants.Runtime_Since_Engine_Start.Name;
        public static string EngineFuelRate => PIDConstants.Engine_Fuel_Rate.Name;
        public static string AmbientAirTemp => PIDConstants.AmbientAirTemperature.Name;
    }
}
