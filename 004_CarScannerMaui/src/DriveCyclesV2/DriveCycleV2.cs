/*
 * Holds one recorded drive as integer counters (distance in mm, energy in mWh, fuel in
 * microlitres, times in ticks) plus decimal prices, and derives its display values from them on
 * each read. Stored fields are plain get/set pairs. The computed properties convert units through
 * the Distance, Speed, Volume, FuelConsumption and mWhToKwh helpers, and they read Settings for
 * the consumption unit the user picked, so their results follow those settings while the stored
 * values stay the same. Averages return NaN instead of dividing by zero when distance, time, fuel
 * or net energy is missing. Start and finish are UTC tick counts, where 0 means not set.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using FormattingMethods = CarScannerMaui.Settings;

namespace CarScannerMaui.DriveCyclesV2
{
    /// <summary>
    /// Represents a storable drive, with all distance and energy values stored as integers.
    /// To save units into database.
    /// </summary>
    [DebuggerDisplay("Id = {Id}, Started = {StartedLocalDebug}, Finished = {FinishedLocalDebug}")]
    public partial class DriveCycleV2
    {
        private long _id;

        /// <summary>
        /// The setter is internal, so code outside this assembly can read the key but never assign
        /// it.
        /// </summary>
        public long Id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _id;
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal set { _id = value; }
        }

        /// <summary>
        /// Feeds the DebuggerDisplay attribute above; an unset start shows as 01.01.0001
        /// 00:00:00.000 because StartedLocal returns DateTime.MinValue for 0.
        /// </summary>
        private string StartedLocalDebug
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => StartedLocal.ToString("dd.MM.yyyy HH:mm:ss.fff");
        }

        private string FinishedLocalDebug
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => FinishedLocal.ToString("dd.MM.yyyy HH:mm:ss.fff");
        }

        /// <summary>
        /// Total distance in whole millimetres; the _km, _mi and unit-neutral distance views below
        /// are computed from fields like this on each read and are never stored.
        /// </summary>
        private long _distanceTotalMm;

        public long DistanceTotal_mm
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _distanceTotalMm;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _distanceTotalMm = value; }
        }

        private long _distanceIceMm;

        public long DistanceICE_mm
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _distanceIceMm;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _distanceIceMm = value; }
        }

        private long _distanceEvMm;

        public long DistanceEV_mm
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _distanceEvMm;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _distanceEvMm = value; }
        }

        /// <summary>
        /// Combined and unknown distance are stored next to ICE and EV; nothing in this class
        /// checks that the four parts add up to DistanceTotal_mm.
        /// </summary>
        private long _distanceCombinedMm;

        public long DistanceCombined_mm
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _distanceCombinedMm;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _distanceCombinedMm = value; }
        }

        private long _distanceUnknownMm;

        public long DistanceUnknown_mm
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _distanceUnknownMm;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _distanceUnknownMm = value; }
        }

        /// <summary>
        /// Recuperated energy in mWh; EnergyResult_kWh subtracts it from used energy, so it lowers
        /// net consumption but not CostsEnergy.
        /// </summary>
        private long _energyRecuperatedMWh;

        public long EnergyRecuperated_mWh
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _energyRecuperatedMWh;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _energyRecuperatedMWh = value; }
        }

        private long _energyUsedMWh;

        public long EnergyUsed_mWh
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _energyUsedMWh;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _energyUsedMWh = value; }
        }

        /// <summary>
        /// Fuel in microlitres: FuelUsed_L divides by 1,000,000, so 2,500,000 here reads as 2.5 L.
        /// </summary>
        private long _fuelUsedUl;

        public long FuelUsed_ul
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _fuelUsedUl;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _fuelUsedUl = value; }
        }

        /// <summary>
        /// UTC DateTime tick count; 0 is the unset marker that StartedLocal turns into
        /// DateTime.MinValue instead of converting.
        /// </summary>
        private long _dateTimeStartedUtc;

        public long DateTimeStartedUtc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _dateTimeStartedUtc;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _dateTimeStartedUtc = value; }
        }

        private long _dateTimeFinishedUtc;

        public long DateTimeFinishedUtc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _dateTimeFinishedUtc;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _dateTimeFinishedUtc = value; }
        }

        private long _carId;

        public long CarId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _carId;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _carId = value; }
        }

        /// <summary>
        /// Durations are stored as TimeSpan ticks (100 ns each); DrivingTime, StandingTime and
        /// TotalTime wrap them, and HasValues tests only this one.
        /// </summary>
        private long _drivingTimeTicks;

        public long DrivingTimeTicks
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _drivingTimeTicks;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _drivingTimeTicks = value; }
        }

        private long _timeStandingTicks;

        public long TimeStandingTicks
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _timeStandingTicks;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _timeStandingTicks = value; }
        }

        /// <summary>
        /// UpdateFinishTimeFromDuration adds this to the start ticks to derive the finish.
        /// </summary>
        private long _totalTimeTicks;

        public long TotalTimeTicks
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _totalTimeTicks;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _totalTimeTicks = value; }
        }

        /// <summary>
        /// Prices are decimal per litre and per kWh; the cost properties cast them to double before
        /// multiplying, so costs come out as double.
        /// </summary>
        private decimal _fuelPricePerL;

        public decimal FuelPricePerL
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _fuelPricePerL;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _fuelPricePerL = value; }
        }

        private decimal _energyPricePerKWh;

        public decimal EnergyPricePerKWh
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _energyPricePerKWh;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _energyPricePerKWh = value; }
        }

        /// <summary>
        /// Derives the finish from start plus total duration: a start of T ticks and a
        /// TotalTimeTicks of 36,000,000,000 (one hour) give T + 36,000,000,000. Set both inputs
        /// first; while the start is still 0 the finish becomes just the duration, and
        /// FinishedLocal no longer treats that value as unset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateFinishTimeFromDuration()
        {
            DateTimeFinishedUtc = DateTimeStartedUtc + TotalTimeTicks;
        }

        public double DistanceTotal_km
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Distance.MmToKm(DistanceTotal_mm);
        }

        /// <summary>
        /// Unit-neutral aliases such as this one return the kilometre value unchanged; only the _mi
        /// properties convert to miles.
        /// </summary>
        public double DistanceTotal
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => DistanceTotal_km;
        }

        public double DistanceICE_km
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Distance.MmToKm(DistanceICE_mm);
        }

        public double DistanceICE
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => DistanceICE_km;
        }

        public double DistanceEV_km
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Distance.MmToKm(DistanceEV_mm);
        }

        public double DistanceEV
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => DistanceEV_km;
        }

        public double DistanceCombined_km
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Distance.MmToKm(DistanceCombined_mm);
        }

        public double DistanceCombined
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => DistanceCombined_km;
        }

        public double DistanceUnknown_km
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Distance.MmToKm(DistanceUnknown_mm);
        }

        public double DistanceUnknown
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => DistanceUnknown_km;
        }

        /// <summary>
        /// The mile views go through Distance.MmToUsMile straight from the stored millimetres, not
        /// from the kilometre value.
        /// </summary>
        public double DistanceTotal_mi
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Distance.MmToUsMile(DistanceTotal_mm);
        }

        public double DistanceICE_mi
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Distance.MmToUsMile(DistanceICE_mm);
        }

        public double DistanceEV_mi
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Distance.MmToUsMile(DistanceEV_mm);
        }

        public double DistanceCombined_mi
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Distance.MmToUsMile(DistanceCombined_mm);
        }

        public double DistanceUnknown_mi
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Distance.MmToUsMile(DistanceUnknown_mm);
        }

        /// <summary>
        /// The energy views convert the stored mWh through mWhToKwh on every read; nothing is
        /// cached.
        /// </summary>
        public double EnergyRecuperated_kWh
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => mWhToKwh.ToValue(EnergyRecuperated_mWh);
        }

        public double EnergyUsed_kWh
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => mWhToKwh.ToValue(EnergyUsed_mWh);
            // Writing kWh converts back through mWhToKwh.FromValue into the long field, so the
            // stored value is whatever that helper returns for the given double.
            set => EnergyUsed_mWh = mWhToKwh.FromValue(value);
        }

        /// <summary>
        /// Net energy: 5.0 kWh used and 1.2 kWh recuperated give 3.8 kWh. It goes negative when
        /// recuperation exceeds use, and AvgEnergyConsumption treats that as no value.
        /// </summary>
        public double EnergyResult_kWh
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => EnergyUsed_kWh - EnergyRecuperated_kWh;
        }

        public double FuelUsed_L
        {
            // The .0 makes this floating-point division; dividing the long by the integer 1000000
            // would drop the fraction and turn 2,500,000 microlitres into 2 instead of 2.5.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => FuelUsed_ul / 1_000_000.0;
        }

        /// <summary>
        /// Litres per gallon; the gallon views divide litres by these, so 3.785411784 L is one US
        /// gallon and 4.54609 L is one UK gallon.
        /// </summary>
        private const double LitersPerUsGallon = 3.785411784;
        private const double LitersPerUkGallon = 4.54609;

        public double FuelUsed_galUS
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => FuelUsed_L / LitersPerUsGallon;
        }

        public double FuelUsed_galUK
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => FuelUsed_L / LitersPerUkGallon;
        }

        public TimeSpan DrivingTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => new(DrivingTimeTicks);
        }

        public TimeSpan StandingTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => new(TimeStandingTicks);
        }

        public TimeSpan TotalTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => new(TotalTimeTicks);
        }

        /// <summary>
        /// Checks for 0 first so an unset start yields DateTime.MinValue; otherwise the ticks are
        /// read as UTC and shifted into the current local time zone.
        /// </summary>
        public DateTime StartedLocal
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (DateTimeStartedUtc == 0)
                    return DateTime.MinValue;

                return new DateTime(DateTimeStartedUtc, DateTimeKind.Utc).ToLocalTime();
            }
        }

        /// <summary>
        /// Applies the same 0-as-unset rule as StartedLocal to the finish ticks.
        /// </summary>
        public DateTime FinishedLocal
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (DateTimeFinishedUtc == 0)
                    return DateTime.MinValue;

                return new DateTime(DateTimeFinishedUtc, DateTimeKind.Utc).ToLocalTime();
            }
        }

        /// <summary>
        /// Converts the local value back to UTC instead of reading the stored ticks directly, so it
        /// passes through the same 0-to-MinValue rule.
        /// </summary>
        public DateTime StartedUtcDateTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => StartedLocal.ToUniversalTime();
        }

        public DateTime FinishedUtcDateTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => FinishedLocal.ToUniversalTime();
        }

        /// <summary>
        /// Currency and the unit strings below come from shared static Localization, Settings and
        /// helper state, not from anything stored on this drive.
        /// </summary>
        public string Currency
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Localization.Currency;
        }

        /// <summary>
        /// Returns NaN unless both distance and driving time are positive. Example: 60 km over
        /// 54,000,000,000 ticks (1.5 h of driving, with standing time left out) gives 40 km/h,
        /// which Speed.ToUserFromKmh then converts to the user's unit.
        /// </summary>
        public double AvgDrivingSpeed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (DistanceTotal_mm > 0 && DrivingTimeTicks > 0)
                {
                    double distance_km = Distance.MmToKm(DistanceTotal_mm);
                    double hours = new TimeSpan(DrivingTimeTicks).TotalHours;

                    if (hours > 0)
                    {
                        // Average speed (km / h)
                        double speed = distance_km / hours;

                        // Speed (in other units)
                        return Speed.ToUserFromKmh(speed);
                    }
                }
                // (no value)
                return double.NaN;
            }
        }

        /// <summary>
        /// Passes the user-unit average from AvgDrivingSpeed through Speed.ToKmh; the mph view does
        /// the same with Speed.ToMph.
        /// </summary>
        public double AvgDrivingSpeed_kmh
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Speed.ToKmh(AvgDrivingSpeed);
        }

        public double AvgDrivingSpeed_mph
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Speed.ToMph(AvgDrivingSpeed);
        }

        /// <summary>
        /// Gives NaN when no fuel was used, when distance is not positive, and for any unit value
        /// that no case handles. Each case computes in its own base unit before the FuelConsumption
        /// helper converts the result: 6 L over 120 km gives 6 / 120 * 100 = 5.0 for L/100 km, and
        /// 120 / 6 = 20 for km/L. The mpg cases first switch fuel to gallons through FuelUsed_galUS
        /// or FuelUsed_galUK.
        /// </summary>
        public double AvgFuelConsumption
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                double fuel;

                if (FuelUsed_L <= 0)
                    return double.NaN;

                double distance_km = Distance.MmToKm(DistanceTotal_mm);

                if (distance_km > 0)
                {
                    switch (Settings.FuelConsumptionUnit)
                    {
                        case FormattingMethods.FuelConsumptionUnits.LPer100Km:
                            fuel = FuelUsed_L;
                            return FuelConsumption.FromLPer100Km(fuel / distance_km * 100.0);
                        case FormattingMethods.FuelConsumptionUnits.KmPerL:
                            fuel = FuelUsed_L;
                            return FuelConsumption.FromKmPerL(distance_km / fuel);
                        case FormattingMethods.FuelConsumptionUnits.MpgUS:
                            fuel = FuelUsed_galUS;
                            return FuelConsumption.FromMpgUS(Distance.KmToUsMile(distance_km) / fuel);
                        case FormattingMethods.FuelConsumptionUnits.MpgUK:
                            fuel = FuelUsed_galUK;
                            return FuelConsumption.FromMpgUK(Distance.KmToUsMile(distance_km) / fuel);
                    }
                }
                // (no value)
                return double.NaN;
            }
        }

        /// <summary>
        /// Picks the volume unit family from the fuel consumption setting: the litre-based settings
        /// pass litres to Volume, the mpg settings pass the matching gallon figure, and any other
        /// setting yields NaN.
        /// </summary>
        public double FuelUsed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                switch (Settings.FuelConsumptionUnit)
                {
                    case FormattingMethods.FuelConsumptionUnits.LPer100Km: return Volume.FromLitersToUnit(FuelUsed_L);
                    case FormattingMethods.FuelConsumptionUnits.KmPerL: return Volume.FromLitersToUnit(FuelUsed_L);
                    case FormattingMethods.FuelConsumptionUnits.MpgUS: return Volume.FromGallonsUSToUnit(FuelUsed_galUS);
                    case FormattingMethods.FuelConsumptionUnits.MpgUK: return Volume.FromGallonsUKToUnit(FuelUsed_galUK);
                }
                // (no value)
                return double.NaN;
            }
        }

        public double Fuel_Lper100km
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => AvgFuelConsumption;
        }

        public double Fuel_kmPerL
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => FuelConsumption.KmPerLFromLPer100Km(AvgFuelConsumption);
        }

        public double Fuel_mpgUS
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => FuelConsumption.MpgUSFromLPer100Km(AvgFuelConsumption);
        }

        public double Fuel_mpgUK
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => FuelConsumption.MpgUKFromLPer100Km(AvgFuelConsumption);
        }

        /// <summary>
        /// Uses net energy, so a drive that recuperated at least as much as it used yields NaN.
        /// Example: 3.8 kWh net over 25 km gives 3.8 / 25 * 100 = 15.2 kWh/100 km; the per-100-mile
        /// case divides by the distance converted with Distance.KmToUsMile instead.
        /// </summary>
        public double AvgEnergyConsumption
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (EnergyResult_kWh <= 0)
                    return double.NaN;

                double distance_km = Distance.MmToKm(DistanceTotal_mm);

                if (distance_km > 0)
                {
                    double energy_kWh = EnergyResult_kWh;

                    switch (Settings.EnergyConsumptionUnit)
                    {
                        case FormattingMethods.EnergyConsumptionUnits.KWhPer100Km:
                            return FuelConsumption.FromKWhPer100Km(energy_kWh / distance_km * 100.0);
                        case FormattingMethods.EnergyConsumptionUnits.KWhPer100Mi:
                            return FuelConsumption.FromKWhPer100Mi(energy_kWh / Distance.KmToUsMile(distance_km) * 100.0);
                    }
                }
                // (no value)
                return double.NaN;
            }
        }

        public double Energy_kWhPer100km
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => AvgEnergyConsumption;
        }

        public double Energy_kWhPer100mi
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => FuelConsumption.Per100MiFromKmPerKWh(AvgEnergyConsumption);
        }

        /// <summary>
        /// Fuel cost is litres times price: 2.5 L at 1.80 per litre costs 4.5.
        /// </summary>
        public double CostsFuel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => FuelUsed_L * (double)FuelPricePerL;
        }

        /// <summary>
        /// Energy cost uses the gross EnergyUsed_kWh, not the net EnergyResult_kWh, so recuperated
        /// energy does not reduce it.
        /// </summary>
        public double CostsEnergy
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => EnergyUsed_kWh * (double)EnergyPricePerKWh;
        }

        /// <summary>
        /// Sum of the two double costs for this drive; it is independent of the decimal Day totals
        /// below.
        /// </summary>
        public double CostsTotal
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => CostsFuel + CostsEnergy;
        }

        /// <summary>
        /// Adds the two day fields, which are assigned from outside and are not computed from this
        /// drive's own costs.
        /// </summary>
        public decimal DayTotalCosts
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => DayFuelCosts + DayEnergyCosts;
        }

        private decimal _dayFuelCosts;

        public decimal DayFuelCosts
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _dayFuelCosts;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _dayFuelCosts = value; }
        }

        private decimal _dayEnergyCosts;

        public decimal DayEnergyCosts
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _dayEnergyCosts;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _dayEnergyCosts = value; }
        }

        public string DistanceUnit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Distance.MeasureUnit;
        }

        public string AvgSpeedUnit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Speed.MeasureUnit;
        }

        public string FuelUsedUnit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Volume.MeasureUnit;
        }

        public string AvgFuelConsumptionUnit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => FuelConsumption.MeasureUnit;
        }

        /// <summary>
        /// Energy used is always labelled kWh, while the consumption label is the enum member name
        /// of Settings.EnergyConsumptionUnit.
        /// </summary>
        public string EnergyUsedUnit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => "kWh";
        }

        public string AvgEnergyConsumptionUnit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Settings.EnergyConsumptionUnit.ToString();
        }

        /// <summary>
        /// All three time labels use the same localized hours_short string.
        /// </summary>
        public string DrivingTimeUnit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Localization.GetString("hours_short");
        }

        public string StandingTimeUnit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Localization.GetString("hours_short");
        }

        public string TotalTimeUnit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Localization.GetString("hours_short");
        }

        /// <summary>
        /// Only nonzero driving ticks count, so distance, fuel or energy alone does not make a
        /// drive report values.
        /// </summary>
        public bool HasValues
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => DrivingTimeTicks != 0;
        }

        /// <summary>
        /// Strictly positive checks: zero or negative counters report false.
        /// </summary>
        public bool HasFuelUsed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => FuelUsed_ul > 0;
        }

        public bool HasEnergyUsed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => EnergyUsed_mWh > 0;
        }
    }
}
