namespace CarScannerMaui.Settings
{
    public enum EnergyConsumptionUnits { KWhPer100Km, KWhPer100Mi }

    /// <summary>The trip log's settings (prices the recorder costs trips at, energy unit), kept in the shared store.</summary>
    public partial class SharedSettings
    {
        /// <summary>Fuel price per litre, in the user's currency.</summary>
        public decimal FuelPricePerLiter { get => Instance.Get(0m); set => Instance.Set(value); }

        /// <summary>Energy price per kWh, in the user's currency.</summary>
        public decimal EnergyPricePerKWh { get => Instance.Get(0m); set => Instance.Set(value); }

        public EnergyConsumptionUnits CurrentEnergyConsumptionUnits { get => Instance.Get(EnergyConsumptionUnits.KWhPer100Km); set => Instance.Set(value); }
    }
}
