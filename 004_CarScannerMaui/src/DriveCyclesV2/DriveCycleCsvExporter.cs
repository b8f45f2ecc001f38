/*
 * Turns a set of drive cycles into semicolon-separated CSV text, returned as a header line and a
 * block of data rows kept apart. Convert builds a table of column descriptions. Each one holds a
 * label, a function that formats one cycle's value, a test for whether a cycle has real data for
 * that column, and the user's checkbox state. A column is kept only when it is checked and at
 * least one cycle passes its test. The same kept columns, in table order, then drive both the
 * header and every row, so labels and values line up. Text values pass through EscapeCsvField, and
 * numbers and times are formatted with the invariant culture.
 */
using System.Globalization;
using System.Text;
using CarScannerMaui.Controls;

namespace CarScannerMaui.DriveCyclesV2;

/// <summary>
/// Stateless: every call builds its own column table from the columns object it is given, so
/// separate exports share no data.
/// </summary>
public static class DriveCycleCsvExporter
{
    /// <summary>
    /// The field is quoted when it holds the ';' separator, a comma, a quote, CR or LF, and inner
    /// quotes are doubled. For example, 5" wheel becomes "5"" wheel". Null becomes an empty field.
    /// </summary>
    public static string EscapeCsvField(string? field)
    {
        // A null field becomes an empty cell rather than an exception, so optional text such as a
        // missing model can be passed straight in.
        if (field is null) return string.Empty;
        // Any one of these five characters forces quoting. Text without them is returned
        // unchanged, so Golf stays Golf.
        if (field.Contains(';') || field.Contains(',') || field.Contains('"') || field.Contains('\n') || field.Contains('\r'))
        {
            // Inner quotes are doubled before the wrapping quotes are added; in the other order
            // the wrapping quotes would be doubled too. Example: a;b has no quotes to double and
            // becomes "a;b".
            var escaped = field.Replace("\"", "\"\"");
            return $"\"{escaped}\"";
        }
        return field;
    }

    /// <summary>
    /// Each returned line ends in Environment.NewLine. With no cycles, no column passes the
    /// applicability test, so Headers is just a newline and Rows is empty.
    /// </summary>
    public static (string Headers, string Rows) Convert(
        IEnumerable<DriveCycleV2> driveCycles,
        TripManagerPage.CsvColumns columns)
    {
        // Both inputs are required, and a null throws ArgumentNullException before any work is
        // done.
        ArgumentNullException.ThrowIfNull(driveCycles);
        ArgumentNullException.ThrowIfNull(columns);

        // The invariant culture writes 12.5 as 12.5 on every device, never 12,5 as it would be in
        // locales that use a decimal comma, so the ';' separator and the number format stay
        // independent of the phone's language.
        var inv = CultureInfo.InvariantCulture;

        // The order of this array is the column order of the output. Kpl, Lp100 and KWhPer100Km
        // write 0 unless both distance and the matching fuel or energy are positive. FuelUsed uses
        // N2, so 1234.5 becomes 1,234.50. Time columns use TimeSpan format g, so 1 h 5 min 3 s
        // becomes 1:05:03. DistanceDiff is the OBC distance minus the measured distance. TripLevel
        // and TripAverageLevel have AlwaysInclude false and a test that is always false, so they
        // never appear.
        var description = new (string? Label, Func<DriveCycleV2, string> Value, Func<DriveCycleV2, bool> IsApplicable, bool AlwaysInclude)[]
        {
            (columns.StartTime.Label,               d => EscapeCsvField(d.Info.StartTime.ToString(inv)),                               d => true,                                         columns.StartTime.IsChecked),
            (columns.EndTime.Label,                 d => EscapeCsvField(d.Info.EndTime.ToString(inv)),                                 d => true,                                         columns.EndTime.IsChecked),
            (columns.Model.Label,                   d => EscapeCsvField(d.Info.Model),                                                  d => true,                                         columns.Model.IsChecked),
            (columns.VehicleType.Label,             d => EscapeCsvField(d.Info.VehicleType.ToString()),                                 d => true,                                         columns.VehicleType.IsChecked),
            (columns.Kpl.Label,                     d => ((d.Info.DistanceTotal_km > 0 && d.Info.FuelUsed_l > 0) ? d.Info.Kpl       : 0.0).ToString(inv),           d => d.Info.DistanceTotal_km > 0 && d.Info.FuelUsed_l > 0,                              columns.Kpl.IsChecked),
            (columns.Lp100.Label,                   d => ((d.Info.DistanceTotal_km > 0 && d.Info.FuelUsed_l > 0) ? d.Info.Lp100        : 0.0).ToString(inv),           d => d.Info.DistanceTotal_km > 0 && d.Info.FuelUsed_l > 0,                                 columns.Lp100.IsChecked),
            (columns.KWhPer100Km.Label,             d => ((d.Info.DistanceTotal_km > 0 && d.Info.EnergyUsed_kWh > 0) ? d.Info.KWhPer100Km: 0.0).ToString(inv),          d => d.Info.DistanceTotal_km > 0 && d.Info.EnergyUsed_kWh > 0,                              columns.KWhPer100Km.IsChecked),
            (columns.DistanceTotal.Label,           d => d.Info.DistanceTotal_km.ToString(inv),                                         d => true,                                         columns.DistanceTotal.IsChecked),
            (columns.DistanceOBC.Label,             d => d.Info.DistanceOBC_km.ToString(inv),                                          d => d.Info.DistanceOBC_km > 0,                    columns.DistanceOBC.IsChecked),
            (columns.DistanceDiff.Label,            d => (d.Info.DistanceOBC_km - d.Info.DistanceTotal_km).ToString(inv),               d => d.Info.DistanceOBC_km > 0,                    columns.DistanceDiff.IsChecked),
            (columns.FuelUsed.Label,                d => d.Info.FuelUsed_l.ToString("N2", inv),                                        d => d.Info.FuelUsed_l > 0,                        columns.FuelUsed.IsChecked),
            (columns.FuelCost.Label,                d => d.Info.FuelCost.ToString(inv),                                                d => d.Info.FuelCost > 0,                          columns.FuelCost.IsChecked),
            (columns.EnergyUsed.Label,              d => d.Info.EnergyUsed_kWh.ToString(inv),                                         d => d.Info.EnergyUsed_kWh > 0,                    columns.EnergyUsed.IsChecked),
            (columns.EnergyCost.Label,              d => d.Info.EnergyCost.ToString(inv),                                              d => d.Info.EnergyCost > 0,                        columns.EnergyCost.IsChecked),
            (columns.ChargeAC_kWh.Label,            d => d.Info.ChargeAC_kWh.ToString(inv),                                           d => d.Info.ChargeAC_kWh > 0,                      columns.ChargeAC_kWh.IsChecked),
            (columns.ChargeDC_kWh.Label,            d => d.Info.ChargeDC_kWh.ToString(inv),                                           d => d.Info.ChargeDC_kWh > 0,                      columns.ChargeDC_kWh.IsChecked),
            (columns.ChargeAC_Total.Label,          d => d.Info.ChargeAC_kWh_Total.ToString(inv),                                    d => d.Info.ChargeAC_kWh_Total > 0,                columns.ChargeAC_Total.IsChecked),
            (columns.ChargeDC_Total.Label,          d => d.Info.ChargeDC_kWh_Total.ToString(inv),                                    d => d.Info.ChargeDC_kWh_Total > 0,                columns.ChargeDC_Total.IsChecked),
            (columns.Trip.Label,                    d => d.Info.Trip.ToString(inv),                                                    d => d.Info.Trip > 0,                              columns.Trip.IsChecked),
            (columns.TripLevel.Label,               d => d.Info.TripLevel.ToString(inv),                                               _ => false,                                         false),
            (columns.Xuv.Label,                     d => d.Info.Xuv_v.ToString(inv),                                                  d => d.Info.Xuv_v > 0,                             columns.Xuv.IsChecked),
            (columns.XuvMin.Label,                  d => d.Info.XuvMin_v.ToString(inv),                                              d => d.Info.XuvMin_v > 0,                          columns.XuvMin.IsChecked),
            (columns.XuvMax.Label,                  d => d.Info.XuvMax_v.ToString(inv),                                              d => d.Info.XuvMax_v > 0,                          columns.XuvMax.IsChecked),
            (columns.TemperatureIn.Label,           d => d.Info.TemperatureIn.ToString(inv),                                          d => d.Info.TemperatureIn > 0,                    columns.TemperatureIn.IsChecked),
            (columns.TemperatureOut.Label,          d => d.Info.TemperatureOut.ToString(inv),                                         d => d.Info.TemperatureOut > 0,                   columns.TemperatureOut.IsChecked),
            (columns.TemperatureEngine.Label,       d => d.Info.TemperatureEngine.ToString(inv),                                      d => d.Info.TemperatureEngine > 0,                columns.TemperatureEngine.IsChecked),
            (columns.TemperatureBattery.Label,      d => d.Info.TemperatureBattery.ToString(inv),                                     d => d.Info.TemperatureBattery > 0,               columns.TemperatureBattery.IsChecked),
            (columns.PressureTyreFrontLeft.Label,   d => d.Info.PressureTyreFrontLeft.ToString(inv),                                  d => d.Info.PressureTyreFrontLeft > 0,            columns.PressureTyreFrontLeft.IsChecked),
            (columns.PressureTyreFrontRight.Label,  d => d.Info.PressureTyreFrontRight.ToString(inv),                                 d => d.Info.PressureTyreFrontRight > 0,           columns.PressureTyreFrontRight.IsChecked),
            (columns.PressureTyreRearLeft.Label,    d => d.Info.PressureTyreRearLeft.ToString(inv),                                    d => d.Info.PressureTyreRearLeft > 0,             columns.PressureTyreRearLeft.IsChecked),
            (columns.PressureTyreRearRight.Label,   d => d.Info.PressureTyreRearRight.ToString(inv),                                   d => d.Info.PressureTyreRearRight > 0,           columns.PressureTyreRearRight.IsChecked),
            (columns.SpeedMax.Label,                d => d.Info.SpeedMax_kmh.ToString(inv),                                           d => d.Info.SpeedMax_kmh > 0,                      columns.SpeedMax.IsChecked),
            (columns.SpeedAverageDriving.Label,     d => d.Info.SpeedAverageDriving_kmh.ToString(inv),                               d => d.Info.SpeedAverageDriving_kmh > 0,         columns.SpeedAverageDriving.IsChecked),
            (columns.SpeedAverageOverall.Label,     d => d.Info.SpeedAverageOverall_kmh.ToString(inv),                               d => d.Info.SpeedAverageOverall_kmh > 0,           columns.SpeedAverageOverall.IsChecked),
            (columns.AccelerationMax.Label,         d => d.Info.AccelerationMax_mss.ToString(inv),                                     d => d.Info.AccelerationMax_mss > 0,              columns.AccelerationMax.IsChecked),
            (columns.AccelerationMin.Label,         d => d.Info.AccelerationMin_mss.ToString(inv),                                    d => d.Info.AccelerationMin_mss > 0,              columns.AccelerationMin.IsChecked),
            (columns.TimeTripTotal.Label,           d => d.Info.TimeStampTotal.ToString("g", inv),                                     d => true,                                         columns.TimeTripTotal.IsChecked),
            (columns.TimeEngineRunning.Label,       d => d.Info.TimeStampEngineRunning.ToString("g", inv),                            d => d.Info.TimeStampEngineRunning.Ticks > 0,      columns.TimeEngineRunning.IsChecked),
            (columns.TimeEnergyRecuperate.Label,    d => d.Info.TimeStampEnergyRecuperate.ToString("g", inv),                         d => d.Info.TimeStampEnergyRecuperate.Ticks > 0,   columns.TimeEnergyRecuperate.IsChecked),
            (columns.TimeDrivingMoving.Label,       d => d.Info.TimeStampDrivingMoving.ToString("g", inv),                             d => d.Info.TimeStampDrivingMoving.Ticks > 0,      columns.TimeDrivingMoving.IsChecked),
            (columns.TimeLowSpeed.Label,            d => d.Info.TimeStampSpeedGrinding.ToString("g", inv),                              d => d.Info.TimeStampSpeedGrinding.Ticks > 0,      columns.TimeLowSpeed.IsChecked),
            (columns.TimeStopped.Label,             d => d.Info.TimeStampSpeedStopped.ToString("g", inv),                               d => d.Info.TimeStampSpeedStopped.Ticks > 0,       columns.TimeStopped.IsChecked),
            (columns.TimeQuick.Label,               d => d.Info.TimeStampQuick.ToString("g", inv),                                     d => d.Info.TimeStampQuick.Ticks > 0,              columns.TimeQuick.IsChecked),
            (columns.TimeAutomaticStopStart.Label,  d => d.Info.TimeStampAutomaticStopStart.ToString("g", inv),                          d => d.Info.TimeStampAutomaticStopStart.Ticks > 0, columns.TimeAutomaticStopStart.IsChecked),
            (columns.TimeAutomaticStopStartActive.Label, d => d.Info.TimeStampAutomaticStopStartActive.ToString("g", inv),              d => d.Info.TimeStampAutomaticStopStartActive.Ticks > 0, columns.TimeAutomaticStopStartActive.IsChecked),
            (columns.PowerMax.Label,                d => d.Info.PowerMax_kW.ToString(inv),                                             d => d.Info.PowerMax_kW > 0,                       columns.PowerMax.IsChecked),
            (columns.PowerMin.Label,                d => d.Info.PowerMin_kW.ToString(inv),                                             d => d.Info.PowerMin_kW > 0,                       columns.PowerMin.IsChecked),
            (columns.PowerAvg.Label,                d => d.Info.PowerAvg_kW.ToString(inv),                                             d => d.Info.PowerAvg_kW > 0,                       columns.PowerAvg.IsChecked),
            (columns.IdealRange.Label,              d => d.Info.IdealRange_km.ToString(inv),                                          d => d.Info.IdealRange_km > 0,                     columns.IdealRange.IsChecked),
            (columns.TripAverageLevel.Label,        d => "0",                                                                          _ => false,                                         false),
            (columns.TankLevelStart.Label,          d => d.Info.TankLevelStart_percent.ToString(inv),                                 d => d.Info.TankLevelStart_percent > 0,           columns.TankLevelStart.IsChecked),
            (columns.TankLevelEnd.Label,            d => d.Info.TankLevelEnd_percent.ToString(inv),                                   d => d.Info.TankLevelEnd_percent > 0,            columns.TankLevelEnd.IsChecked),
            (columns.SoCStart.Label,                d => d.Info.SoCStart_percent.ToString(inv),                                       d => d.Info.SoCStart_percent > 0,                columns.SoCStart.IsChecked),
            (columns.SoCEnd.Label,                  d => d.Info.SoCEnd_percent.ToString(inv),                                         d => d.Info.SoCEnd_percent > 0,                  columns.SoCEnd.IsChecked),
            (columns.SoCChargeAC.Label,             d => d.Info.SoCChargeAC_percent.ToString(inv),                                   d => d.Info.SoCChargeAC_percent > 0,              columns.SoCChargeAC.IsChecked),
            (columns.SoCChargeDC.Label,             d => d.Info.SoCChargeDC_percent.ToString(inv),                                   d => d.Info.SoCChargeDC_percent > 0,              columns.SoCChargeDC.IsChecked),
            (columns.FuelTypeLoad.Label,            d => d.Info.FuelTypeLoad_percent.ToString(inv),                                  d => d.Info.FuelTypeLoad_percent > 0,           columns.FuelTypeLoad.IsChecked),
            (columns.EnergyRecuperate.Label,        d => d.Info.EnergyRecup_kWh.ToString(inv),                                       d => d.Info.EnergyRecup_kWh > 0,                  columns.EnergyRecuperate.IsChecked),
        };

        // One flag per column, computed once so that the header and all rows use the same
        // decision.
        var include = new bool[description.Length];
        for (int i = 0; i < description.Length; i++)
        {
            // A column needs both the user's check and at least one cycle with data. If FuelUsed
            // is checked but every cycle has 0 litres, the column is dropped; if one cycle has 2.5
            // l, it is kept and the other rows show 0.00. driveCycles is enumerated once per
            // column here and again for the rows, so it must yield the same items on every pass.
            include[i] = description[i].AlwaysInclude && driveCycles.Any(description[i].IsApplicable);
        }

        var headers = new StringBuilder();
        // Labels are joined as they are. A null label gives an empty header cell, since
        // string.Join treats null items as empty.
        headers.Append(string.Join(";", description.Where((_, i) => include[i]).Select(x => x.Label)))
               .Append(Environment.NewLine);

        var rows = new StringBuilder();
        // Each cycle yields exactly one line, with its cells joined by ';' in the same filtered
        // order as the header.
        foreach (var d in driveCycles)
        {
            // The Value functions run per row, so a cycle that fails a kept column's applicability
            // test still gets a cell, for example 0 or a zero time span, and the row keeps its
            // column count.
            rows.Append(string.Join(";", description.Where((_, i) => include[i]).Select(x => x.Value(d))))
                .Append(Environment.NewLine);
        }

        // Nothing is written anywhere here; the caller decides where the two strings go.
        return (headers.ToString(), rows.ToString());
    }
}
