namespace CarScannerMaui.DriveCyclesV2
{
    /// <summary>
    /// The trip manager's CSV export choices (the page itself is not written yet): one column per
    /// trip value, each with its header label and whether the user ticked it.
    /// </summary>
    public partial class TripManagerPage
    {
        /// <summary>
        /// One export column: its header label and whether the user ticked it.
        /// </summary>
        public sealed class CsvColumn
        {
            public CsvColumn(string label) => Label = label;

            /// <summary>The header text (the column's name until the labels get strings of their own).</summary>
            public string Label { get; set; }
            /// <summary>
            /// Every column starts ticked, so a new CsvColumns selects all of them.
            /// </summary>
            public bool IsChecked { get; set; } = true;
        }

        /// <summary>
        /// Each property builds its own CsvColumn once, when CsvColumns is constructed. The
        /// properties are get-only, so the set of columns is fixed. Only Label and IsChecked
        /// change. Each label is the property name through nameof, so renaming a property also
        /// renames its CSV header.
        /// </summary>
        public sealed class CsvColumns
        {
            /// <summary>
            /// Labels are exactly the identifiers, with no spacing or units added. For example,
            /// this header reads "StartTime".
            /// </summary>
            public CsvColumn StartTime { get; } = new(nameof(StartTime));
            public CsvColumn EndTime { get; } = new(nameof(EndTime));
            public CsvColumn Model { get; } = new(nameof(Model));
            public CsvColumn VehicleType { get; } = new(nameof(VehicleType));
            public CsvColumn Kpl { get; } = new(nameof(Kpl));
            public CsvColumn Lp100 { get; } = new(nameof(Lp100));
            public CsvColumn KWhPer100Km { get; } = new(nameof(KWhPer100Km));
            public CsvColumn DistanceTotal { get; } = new(nameof(DistanceTotal));
            public CsvColumn DistanceOBC { get; } = new(nameof(DistanceOBC));
            public CsvColumn DistanceDiff { get; } = new(nameof(DistanceDiff));
            public CsvColumn FuelUsed { get; } = new(nameof(FuelUsed));
            public CsvColumn FuelCost { get; } = new(nameof(FuelCost));
            public CsvColumn EnergyUsed { get; } = new(nameof(EnergyUsed));
            public CsvColumn EnergyCost { get; } = new(nameof(EnergyCost));
            /// <summary>
            /// Underscores in a property name carry into the header as they are, e.g.
            /// "ChargeAC_kWh".
            /// </summary>
            public CsvColumn ChargeAC_kWh { get; } = new(nameof(ChargeAC_kWh));
            public CsvColumn ChargeDC_kWh { get; } = new(nameof(ChargeDC_kWh));
            public CsvColumn ChargeAC_Total { get; } = new(nameof(ChargeAC_Total));
            public CsvColumn ChargeDC_Total { get; } = new(nameof(ChargeDC_Total));
            public CsvColumn Trip { get; } = new(nameof(Trip));
            public CsvColumn TripLevel { get; } = new(nameof(TripLevel));
            public CsvColumn Xuv { get; } = new(nameof(Xuv));
            public CsvColumn XuvMin { get; } = new(nameof(XuvMin));
            public CsvColumn XuvMax { get; } = new(nameof(XuvMax));
            public CsvColumn TemperatureIn { get; } = new(nameof(TemperatureIn));
            public CsvColumn TemperatureOut { get; } = new(nameof(TemperatureOut));
            public CsvColumn TemperatureEngine { get; } = new(nameof(TemperatureEngine));
            public CsvColumn TemperatureBattery { get; } = new(nameof(TemperatureBattery));
            public CsvColumn PressureTyreFrontLeft { get; } = new(nameof(PressureTyreFrontLeft));
            public CsvColumn PressureTyreFrontRight { get; } = new(nameof(PressureTyreFrontRight));
            public CsvColumn PressureTyreRearLeft { get; } = new(nameof(PressureTyreRearLeft));
            public CsvColumn PressureTyreRearRight { get; } = new(nameof(PressureTyreRearRight));
            public CsvColumn SpeedMax { get; } = new(nameof(SpeedMax));
            public CsvColumn SpeedAverageDriving { get; } = new(nameof(SpeedAverageDriving));
            public CsvColumn SpeedAverageOverall { get; } = new(nameof(SpeedAverageOverall));
            public CsvColumn AccelerationMax { get; } = new(nameof(AccelerationMax));
            public CsvColumn AccelerationMin { get; } = new(nameof(AccelerationMin));
            public CsvColumn TimeTripTotal { get; } = new(nameof(TimeTripTotal));
            public CsvColumn TimeEngineRunning { get; } = new(nameof(TimeEngineRunning));
            public CsvColumn TimeEnergyRecuperate { get; } = new(nameof(TimeEnergyRecuperate));
            public CsvColumn TimeDrivingMoving { get; } = new(nameof(TimeDrivingMoving));
            public CsvColumn TimeLowSpeed { get; } = new(nameof(TimeLowSpeed));
            public CsvColumn TimeStopped { get; } = new(nameof(TimeStopped));
            public CsvColumn TimeQuick { get; } = new(nameof(TimeQuick));
            public CsvColumn TimeAutomaticStopStart { get; } = new(nameof(TimeAutomaticStopStart));
            public CsvColumn TimeAutomaticStopStartActive { get; } = new(nameof(TimeAutomaticStopStartActive));
            public CsvColumn PowerMax { get; } = new(nameof(PowerMax));
            public CsvColumn PowerMin { get; } = new(nameof(PowerMin));
            public CsvColumn PowerAvg { get; } = new(nameof(PowerAvg));
            public CsvColumn IdealRange { get; } = new(nameof(IdealRange));
            public CsvColumn TripAverageLevel { get; } = new(nameof(TripAverageLevel));
            public CsvColumn TankLevelStart { get; } = new(nameof(TankLevelStart));
            public CsvColumn TankLevelEnd { get; } = new(nameof(TankLevelEnd));
            public CsvColumn SoCStart { get; } = new(nameof(SoCStart));
            public CsvColumn SoCEnd { get; } = new(nameof(SoCEnd));
            public CsvColumn SoCChargeAC { get; } = new(nameof(SoCChargeAC));
            public CsvColumn SoCChargeDC { get; } = new(nameof(SoCChargeDC));
            public CsvColumn FuelTypeLoad { get; } = new(nameof(FuelTypeLoad));
            public CsvColumn EnergyRecuperate { get; } = new(nameof(EnergyRecuperate));
        }
    }
}
