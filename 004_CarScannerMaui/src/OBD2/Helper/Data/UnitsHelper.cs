using System.Globalization;

namespace CarScannerMaui
{
    /// <summary>
    /// The units a sensor value can carry, with the conversions between units of one quantity.
    /// Each unit is a factor (and, for temperature, an offset) against its quantity's base unit:
    /// value_in_base = value * Factor + Offset.
    /// </summary>
    public static class UnitsHelper
    {
        /// <summary>
        /// GetUnits parses these names case-sensitively before it searches the unit texts. Renaming
        /// a member therefore changes which strings resolve to it.
        /// </summary>
        public enum Units
        {
            /// <summary>
            /// unit, times and percent have no Rule. Convert returns them unchanged only when from
            /// == to; any other pair with them throws.
            /// </summary>
            unit, times, percent,
            // temperature (base degC)
            degC, degF, K,
            // distance (base meters)
            meters, km, miles, feet, yards,
            // speed (base kmh)
            kmh, mph, mps,
            // pressure (base kPa)
            kPa, hPa, Pa, bar, mbar, psi, atm, inHg, mmHg,
            // volume (base Liters)
            Liters, MilliLiters, CubicMeters, GallonsUS, GallonsImperial,
            // volume flow (base LitersPerHour)
            LitersPerHour, GallonsUSPerHour, GallonsImperialPerHour,
            // fuel consumption (base LPer100Km; inverse units below)
            LPer100Km, KmPerL, MpgUS, MpgUK,
            // torque (base NewtonMeter)
            NewtonMeter, PoundForceFoot, KilogramForceMeter,
            // voltage (base Volt)
            Volt, V, Millivolt,
            // current (base A)
            A, mA,
            // power (base kW)
            kW, W, hp,
            // energy (base kWh)
            kWh, Wh,
            // mass (base kg)
            kg, lb,
            /// <summary>
            /// rpm has a text but no Rule, so it converts only to itself.
            /// </summary>
            rpm,
        }

        /// <summary>
        /// Worked example: degF gives 212 × 5/9 − 32 × 5/9 = 100 °C. K gives 300 × 1 − 273.15 =
        /// 26.85 °C.
        /// </summary>
        private sealed record Rule(string Quantity, double Factor, double Offset = 0);

        /// <summary>
        /// A mile is 1.609344 km, so the mph factor is 1.609344 km/h per mph.
        /// </summary>
        private const double MetersPerMile = 1609.344;
        private const double LitersPerUSGallon = 3.785411784;
        private const double LitersPerImperialGallon = 4.54609;

        /// <summary>
        /// hPa and mbar share the factor 0.1, and Volt and V share 1. Of the consumption units only
        /// LPer100Km is linear, so it is the only one here; the others are in InverseConsumption.
        /// </summary>
        private static readonly Dictionary<Units, Rule> Rules = new()
        {
            [Units.degC] = new("temperature", 1),
            [Units.degF] = new("temperature", 5.0 / 9.0, -32 * 5.0 / 9.0),
            [Units.K] = new("temperature", 1, -273.15),
            [Units.meters] = new("distance", 1),
            [Units.km] = new("distance", 1000),
            [Units.miles] = new("distance", MetersPerMile),
            [Units.feet] = new("distance", 0.3048),
            [Units.yards] = new("distance", 0.9144),
            [Units.kmh] = new("speed", 1),
            [Units.mph] = new("speed", MetersPerMile / 1000),
            [Units.mps] = new("speed", 3.6),
            [Units.kPa] = new("pressure", 1),
            [Units.hPa] = new("pressure", 0.1),
            [Units.Pa] = new("pressure", 0.001),
            [Units.bar] = new("pressure", 100),
            [Units.mbar] = new("pressure", 0.1),
            [Units.psi] = new("pressure", 6.894757293168),
            [Units.atm] = new("pressure", 101.325),
            [Units.inHg] = new("pressure", 3.386389),
            [Units.mmHg] = new("pressure", 0.133322387415),
            [Units.Liters] = new("volume", 1),
            [Units.MilliLiters] = new("volume", 0.001),
            [Units.CubicMeters] = new("volume", 1000),
            [Units.GallonsUS] = new("volume", LitersPerUSGallon),
            [Units.GallonsImperial] = new("volume", LitersPerImperialGallon),
            [Units.LitersPerHour] = new("volumeflow", 1),
            [Units.GallonsUSPerHour] = new("volumeflow", LitersPerUSGallon),
            [Units.GallonsImperialPerHour] = new("volumeflow", LitersPerImperialGallon),
            [Units.LPer100Km] = new("consumption", 1),
            [Units.NewtonMeter] = new("torque", 1),
            [Units.PoundForceFoot] = new("torque", 1.3558179483314),
            [Units.KilogramForceMeter] = new("torque", 9.80665),
            [Units.Volt] = new("voltage", 1),
            [Units.V] = new("voltage", 1),
            [Units.Millivolt] = new("voltage", 0.001),
            [Units.A] = new("current", 1),
            [Units.mA] = new("current", 0.001),
            [Units.kW] = new("power", 1),
            [Units.W] = new("power", 0.001),
            [Units.hp] = new("power", 0.73549875),
            [Units.kWh] = new("energy", 1),
            [Units.Wh] = new("energy", 0.001),
            [Units.kg] = new("mass", 1),
            [Units.lb] = new("mass", 0.45359237),
        };

        /// <summary>Fuel consumption given as distance per volume: L/100km = Numerator / value.</summary>
        private static readonly Dictionary<Units, double> InverseConsumption = new()
        {
            [Units.KmPerL] = 100,
            [Units.MpgUS] = 100 * LitersPerUSGallon / (MetersPerMile / 1000),
            [Units.MpgUK] = 100 * LitersPerImperialGallon / (MetersPerMile / 1000),
        };

        /// <summary>Each unit's counterpart in the other measuring system (metric ↔ imperial/US).</summary>
        private static readonly Dictionary<Units, Units> Counterparts = new()
        {
            [Units.degC] = Units.degF, [Units.degF] = Units.degC,
            [Units.km] = Units.miles, [Units.miles] = Units.km,
            [Units.meters] = Units.feet, [Units.feet] = Units.meters,
            [Units.kmh] = Units.mph, [Units.mph] = Units.kmh,
            [Units.kPa] = Units.psi, [Units.bar] = Units.psi, [Units.psi] = Units.kPa,
            [Units.Liters] = Units.GallonsUS, [Units.GallonsUS] = Units.Liters, [Units.GallonsImperial] = Units.Liters,
            [Units.LitersPerHour] = Units.GallonsUSPerHour, [Units.GallonsUSPerHour] = Units.LitersPerHour,
            [Units.LPer100Km] = Units.MpgUS, [Units.MpgUS] = Units.LPer100Km, [Units.MpgUK] = Units.LPer100Km,
            [Units.NewtonMeter] = Units.PoundForceFoot, [Units.PoundForceFoot] = Units.NewtonMeter,
            [Units.kW] = Units.hp, [Units.hp] = Units.kW,
            [Units.kg] = Units.lb, [Units.lb] = Units.kg,
        };

        /// <summary>
        /// Volt and V both show "V". GetUnits("V") returns Units.V because enum names are tried
        /// before texts. Units.unit shows as an empty text.
        /// </summary>
        private static readonly Dictionary<Units, string> Texts = new()
        {
            [Units.unit] = "", [Units.times] = "times", [Units.percent] = "%",
            [Units.degC] = "°C", [Units.degF] = "°F", [Units.K] = "K",
            [Units.meters] = "m", [Units.km] = "km", [Units.miles] = "mi", [Units.feet] = "ft", [Units.yards] = "yd",
            [Units.kmh] = "km/h", [Units.mph] = "mph", [Units.mps] = "m/s",
            [Units.kPa] = "kPa", [Units.hPa] = "hPa", [Units.Pa] = "Pa", [Units.bar] = "bar", [Units.mbar] = "mbar",
            [Units.psi] = "psi", [Units.atm] = "atm", [Units.inHg] = "inHg", [Units.mmHg] = "mmHg",
            [Units.Liters] = "L", [Units.MilliLiters] = "ml", [Units.CubicMeters] = "m³",
            [Units.GallonsUS] = "gal", [Units.GallonsImperial] = "imp.gal",
            [Units.LitersPerHour] = "L/h", [Units.GallonsUSPerHour] = "gal/h", [Units.GallonsImperialPerHour] = "imp.gal/h",
            [Units.LPer100Km] = "L/100km", [Units.KmPerL] = "km/L", [Units.MpgUS] = "mpg", [Units.MpgUK] = "mpg(UK)",
            [Units.NewtonMeter] = "Nm", [Units.PoundForceFoot] = "lb·ft", [Units.KilogramForceMeter] = "kgf·m",
            [Units.Volt] = "V", [Units.V] = "V", [Units.Millivolt] = "mV", [Units.A] = "A", [Units.mA] = "mA",
            [Units.kW] = "kW", [Units.W] = "W", [Units.hp] = "hp", [Units.kWh] = "kWh", [Units.Wh] = "Wh",
            [Units.kg] = "kg", [Units.lb] = "lb",
            [Units.rpm] = "rpm",
        };

        /// <summary>
        /// The inverse units are checked first because they have no Rule. A rule-less unit's
        /// quantity is its own name, so it matches no other unit.
        /// </summary>
        private static string QuantityOf(Units unit) =>
            InverseConsumption.ContainsKey(unit) ? "consumption" : Rules.TryGetValue(unit, out var rule) ? rule.Quantity : unit.ToString();

        /// <summary>
        /// Worked example: MpgUS has the numerator 100 × 3.785411784 / 1.609344 ≈ 235.215, so 30
        /// mpg gives ≈ 7.84 L/100km. n / (n / v) = v, so FromBase uses the same formula. A value of
        /// 0 gives infinity, not an exception.
        /// </summary>
        private static double ToBase(double value, Units unit) =>
            InverseConsumption.TryGetValue(unit, out var numerator) ? numerator / value : value * Rules[unit].Factor + Rules[unit].Offset;

        private static double FromBase(double value, Units unit) =>
            InverseConsumption.TryGetValue(unit, out var numerator) ? numerator / value : (value - Rules[unit].Offset) / Rules[unit].Factor;

        /// <summary>Converts value from one unit to another of the same quantity; other pairs throw.</summary>
        public static double Convert(double value, Units from, Units to)
        {
            // This runs before any lookup, so units without a Rule still convert to themselves.
            if (from == to)
                return value;
            // Units of different quantities throw ArgumentException here, including a rule-less
            // unit paired with anything else.
            if (QuantityOf(from) != QuantityOf(to) || !(Rules.ContainsKey(from) || InverseConsumption.ContainsKey(from)))
                throw new ArgumentException($"Cannot convert {from} to {to}.");
            return FromBase(ToBase(value, from), to);
        }

        /// <summary>The conversion from unit to its counterpart in the other measuring system, if it has one.</summary>
        public static bool TryGetConversionFunction(Units unit, out Func<double, double> function)
        {
            // Counterparts is not symmetric: bar goes to psi but psi goes back to kPa, and MpgUK
            // and GallonsImperial lead to metric units that return to US ones.
            if (Counterparts.TryGetValue(unit, out var target))
            {
                function = value => Convert(value, unit, target);
                return true;
            }
            // On false the function is the identity, so callers can apply it either way.
            function = value => value;
            return false;
        }

        public static string GetUnitString(Units unit) => Texts.TryGetValue(unit, out var text) ? text : unit.ToString();

        /// <summary>The unit named by text: an enum name or a unit text ("km/h", "°C"); unit when unknown.</summary>
        public static Units GetUnits(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return Units.unit;
            text = text.Trim();
            // A numeric string such as "3" parses here as the member with that value.
            if (Enum.TryParse<Units>(text, ignoreCase: false, out var named))
                return named;
            foreach (var pair in Texts)
                if (string.Equals(pair.Value, text, StringComparison.OrdinalIgnoreCase))
                    return pair.Key;
            // As a last step the name is parsed ignoring case, so "KMH" gives kmh. Anything else,
            // e.g. "g/s", gives unit.
            return Enum.TryParse(text, ignoreCase: true, out named) ? named : Units.unit;
        }
    }

    /// <summary>The conversions the settings pages apply to a typed value.</summary>
    public static class TemperatureConversionHelper
    {
        /// <summary>
        /// 100 °C gives 212 °F. The double result is narrowed to float.
        /// </summary>
        public static float CelsiusToFahrenheit(float celsius) => (float)UnitsHelper.Convert(celsius, UnitsHelper.Units.degC, UnitsHelper.Units.degF);

        public static float FahrenheitToCelsius(float fahrenheit) => (float)UnitsHelper.Convert(fahrenheit, UnitsHelper.Units.degF, UnitsHelper.Units.degC);
    }

    public static class UnitConversionExtensions
    {
        /// <summary>
        /// 100 km gives 100000 / 1609.344 ≈ 62.137 mi.
        /// </summary>
        public static float KMeterToMile(this float kilometers) => (float)UnitsHelper.Convert(kilometers, UnitsHelper.Units.km, UnitsHelper.Units.miles);

        public static double KMeterToMile(this double kilometers) => UnitsHelper.Convert(kilometers, UnitsHelper.Units.km, UnitsHelper.Units.miles);

        public static double MileToKMeter(this double miles) => UnitsHelper.Convert(miles, UnitsHelper.Units.miles, UnitsHelper.Units.km);
    }
}

namespace CarScannerMaui.OBD2.Helper.Data
{
    /// <summary>
    /// A sensor quantity's converter: its base unit (the unit the car reports) and the units a
    /// value may be shown in.
    /// </summary>
    public abstract class AbstractUnitConverter
    {
        protected abstract UnitsHelper.Units BaseUnit { get; }

        public abstract UnitsHelper.Units[] GetUnits { get; protected set; }

        /// <summary>A value in the base unit, shown in unit (which must be one of GetUnits).</summary>
        public double ConvertFromBase(double value, UnitsHelper.Units unit)
        {
            // A unit outside GetUnits throws, even when Convert could handle it.
            if (Array.IndexOf(GetUnits, unit) < 0)
                throw new ArgumentException($"{unit} is not offered by {GetType().Name}.");
            // Convert still throws if the unit's quantity differs from BaseUnit's.
            return UnitsHelper.Convert(value, BaseUnit, unit);
        }

        /// <summary>A value in unit, back in the base unit.</summary>
        public double ConvertToBase(double value, UnitsHelper.Units unit)
        {
            if (Array.IndexOf(GetUnits, unit) < 0)
                throw new ArgumentException($"{unit} is not offered by {GetType().Name}.");
            return UnitsHelper.Convert(value, unit, BaseUnit);
        }
    }
}
