using System.Reflection;

namespace CarScannerMaui.DriveCyclesV2
{
    /// <summary>
    /// The rest of the one trip shape: the members the recorder sums into, the CSV exporter reads
    /// (through Info) and the table stores. Amounts the recorder adds in litres and kWh land in the
    /// integer fields of the first half (µL, mWh); times are TimeSpans over stored ticks.
    /// </summary>
    public partial class DriveCycleV2 : System.ComponentModel.INotifyPropertyChanged
    {
        public DriveCycleV2() { }

        /// <summary>The CSV exporter's view of the trip: the trip itself.</summary>
        public DriveCycleV2 Info => this;

        /// <summary>The stored row's id (0 until the trip was saved once).</summary>
        public long DriveCycleId => Id;

        /// <summary>Copies every value of other into this trip, the id included, and tells bound views (the Trips page's rows).</summary>
        public void Copy(DriveCycleV2 other)
        {
            foreach (var field in typeof(DriveCycleV2).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if (!typeof(Delegate).IsAssignableFrom(field.FieldType))
                    field.SetValue(this, field.GetValue(other));
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(string.Empty));
        }

        public event System.ComponentModel.PropertyChangedEventHandler? PropertyChanged;

        // ---- amounts in the recorder's units ----

        public double FuelUsed_l
        {
            get => FuelUsed_L;
            set => FuelUsed_ul = (long)Math.Round(value * 1_000_000.0);
        }

        public double EnergyRecup_kWh
        {
            get => EnergyRecuperated_kWh;
            set => EnergyRecuperated_mWh = mWhToKwh.FromValue(value);
        }

        /// <summary>Costs summed step by step at the price of each step (currency units).</summary>
        public double FuelCost { get; set; }
        public double EnergyCost { get; set; }

        // ---- times: running / recuperating / stopped / low speed, and the last reading ----

        public TimeSpan TimeStampEngineRunning { get; set; }
        public TimeSpan TimeStampEnergyRecuperate { get; set; }
        public TimeSpan TimeStampSpeedStopped { get; set; }
        public TimeSpan TimeStampSpeedGrinding { get; set; }
        public TimeSpan TimeStampQuick { get; set; }
        public TimeSpan TimeStampAutomaticStopStart { get; set; }
        public TimeSpan TimeStampAutomaticStopStartActive { get; set; }

        /// <summary>Reading time (UTC ticks as a TimeSpan) of the trip's last reading; not stored.</summary>
        public TimeSpan TimeStampActiveLast { get; set; }

        public TimeSpan TimeStampTotal => TotalTime;
        public TimeSpan TimeStampDrivingMoving => DrivingTime;

        // ---- where the trip came from ----

        public EngineTypeCategory Category
        {
            get
            {
                bool ice = DistanceICE_mm > 0, ev = DistanceEV_mm > 0;
                if (DistanceCombined_mm > 0 || (ice && ev)) return EngineTypeCategory.Comb;
                if (ice) return EngineTypeCategory.Ice;
                if (ev) return EngineTypeCategory.Ev;
                return EngineTypeCategory.Unknown;
            }
        }

        public string? Source { get; set; }
        public string? FileFingerprint { get; set; }
        public string? RawFilePath { get; set; }
        public string? SamplesJson { get; set; }
        public long EnergyDenominatorJ { get; set; }
        public long FuelUsedSumUl { get; set; }
        public long FuelDurationMs { get; set; }

        // ---- vehicle and measured values (the CSV's columns) ----

        public string? Model { get; set; }
        public string VehicleType { get; set; } = "";
        public double DistanceOBC_km { get; set; }
        public double ChargeAC_kWh { get; set; }
        public double ChargeDC_kWh { get; set; }
        public double ChargeAC_kWh_Total { get; set; }
        public double ChargeDC_kWh_Total { get; set; }
        public double Trip { get; set; }
        public double TripLevel { get; set; }
        public double Xuv_v { get; set; }
        public double XuvMin_v { get; set; }
        public double XuvMax_v { get; set; }
        public double TemperatureIn { get; set; }
        public double TemperatureOut { get; set; }
        public double TemperatureEngine { get; set; }
        public double TemperatureBattery { get; set; }
        public double PressureTyreFrontLeft { get; set; }
        public double PressureTyreFrontRight { get; set; }
        public double PressureTyreRearLeft { get; set; }
        public double PressureTyreRearRight { get; set; }
        public double SpeedMax_kmh { get; set; }
        public double AccelerationMax_mss { get; set; }
        public double AccelerationMin_mss { get; set; }
        public double PowerMax_kW { get; set; }
        public double PowerMin_kW { get; set; }
        public double PowerAvg_kW { get; set; }
        public double IdealRange_km { get; set; }
        public double TankLevelStart_percent { get; set; }
        public double TankLevelEnd_percent { get; set; }
        public double SoCStart_percent { get; set; }
        public double SoCEnd_percent { get; set; }
        public double SoCChargeAC_percent { get; set; }
        public double SoCChargeDC_percent { get; set; }
        public double FuelTypeLoad_percent { get; set; }

        // ---- derived, in fixed metric units ----

        public DateTime StartTime => StartedLocal;
        public DateTime EndTime => FinishedLocal;

        /// <summary>Kilometres per litre of fuel used.</summary>
        public double Kpl => FuelUsed_L > 0 ? DistanceTotal_km / FuelUsed_L : 0.0;
        public double Lp100 => DistanceTotal_km > 0 ? FuelUsed_L / DistanceTotal_km * 100.0 : 0.0;
        public double KWhPer100Km => DistanceTotal_km > 0 ? EnergyUsed_kWh / DistanceTotal_km * 100.0 : 0.0;

        public double SpeedAverageDriving_kmh => DrivingTimeTicks > 0 ? DistanceTotal_km / DrivingTime.TotalHours : 0.0;
        public double SpeedAverageOverall_kmh => TotalTimeTicks > 0 ? DistanceTotal_km / TotalTime.TotalHours : 0.0;
    }
}
