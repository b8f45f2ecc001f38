namespace CarScannerMaui.Settings
{
    /// <summary>The car's figures the calculated sensors need, kept in the shared store.</summary>
    public partial class SharedSettings
    {
        /// <summary>The fuel tank's capacity in litres (fuel level in litres, free space in the tank).</summary>
        public double FuelTankCapacity { get => Instance.Get(50d); set => Instance.Set(value); }

        /// <summary>The vehicle's mass in kg (power from acceleration).</summary>
        public double VehicleMass { get => Instance.Get(1500d); set => Instance.Set(value); }

        /// <summary>The sensor profile in use: the sensors it disables are neither listed nor polled.</summary>
        public string SensorProfile { get => Instance.Get("default"); set => Instance.Set(value); }

        /// <summary>The keys of the sensors a profile disables, ';'-separated.</summary>
        public string GetDisabledSensors(string profile) => Instance.Get("", "DisabledSensors." + profile);

        public void SetDisabledSensors(string profile, string keys) => Instance.Set(keys, "DisabledSensors." + profile);
    }
}
