namespace CarScannerMaui.OBD2.PIDS
{
    /// <summary>The mode-01 sensors the code names directly (the registry's objects, as polled).</summary>
    public static class PIDConstants
    {
        public static PID Engine_RPM => Get(0x0C);
        public static PID Speed => Get(0x0D);
        public static PID Throttle => Get(0x11);
        public static PID Engine_Load => Get(0x04);
        public static PID Intake_Air_Temperature => Get(0x0F);
        public static PID Engine_Coolant_Temperature => Get(0x05);
        public static PID O2_Sensor_Wide_Range_Voltage1 => Get(0x24);
        public static PID O2_Sensor_Voltage1_v2 => Get(0x14);
        public static PID Control_Module_Voltage => Get(0x42);
        public static PID BarometricPressure => Get(0x33);
        public static PID Command_Equivalence_Ratio => Get(0x44);
        public static PID MAF => Get(0x10);
        public static PID System_Vapor_Pressure => Get(0x32);
        public static PID Runtime_Since_Engine_Start => Get(0x1F);
        public static PID Engine_Fuel_Rate => Get(0x5E);
        public static PID AmbientAirTemperature => Get(0x46);

        /// <summary>
        /// 0x0C gives "010C". Each property access looks the sensor up again.
        /// </summary>
        private static PID Get(byte pid) => PIDsLocator.Find("01" + pid.ToString("X2"))!;
    }
}
