/*
 * Resolves an id to a PIDParameter by searching every enabled ZeroConsumptionService group,
 * keeping one match per header Location. If only one Location matches, its parameter is returned.
 * If both match, the header with the smaller SkipCycles wins, and a tie goes to the parameter with
 * the larger Id.
 */
using System.Globalization;
using CarScannerMaui.OBD2.Tables;
using CarScannerMaui.OBD2;

namespace CarScannerMaui.Common.XAMLConverters;

public class ZeroConsumptionPIDIdtoPIDConverter : IValueConverter
{

    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        if ((value is null) || (value is not int id))
            return null;

        // The two slots are indexed by header.Location, so Location has to be 0 or 1. A later
        // group that matches at the same Location overwrites the earlier match.
        List<PIDParameter?> readings = [null, null];
        List<PIDGroup.PIDHeader?> headers = [null, null];
      
        foreach(var group in ZeroConsumptionService.EnabledPIDGroups)
        {
            PIDGroup.PIDHeader? header;

            if (group.IsMultiVin)
            {
                // A multi-VIN group is searched in the subgroup chosen from the current
                // preferences. A group without one gives no header and is skipped.
                var vin_group = group.FindVinGroup(Application.Current.GetPrefs());
                header = vin_group is null ? null : (from p in vin_group.Children.Values
                           from pp in p
                           where (from item in pp.AsParallel() where (item.Id == id) select item).Any()
                           select pp)?.FirstOrDefault((header) => header.Id == id);
            }
            else
            {
                // Flattens the header collections in Children and keeps the headers that contain
                // an item with this id. It then takes the first whose own Id equals it.
                header = (from p in @group.Children.Values
                           from pp in p
                           where (from item in pp.AsParallel() where (item.Id == id) select item).Any()
                           select pp)?.FirstOrDefault((header) => header.Id == id);
            }

            if (header is null)
                continue;

            readings[(int)header.Location] = header.Parameter;
            headers[(int)header.Location] = header;
        }

        var length = readings.Where((item) => item is not null).Count();
        if (length < 1)
            return null;
        // Sorted from the largest SkipCycles to the smallest, so with two headers collection[1]
        // usually holds the smaller count.
        var collection = headers.Where((item) => item is not null).OrderByDescending((item) => item?.SkipCycles).ToList();

        switch (length)
        {
            case 1:
                return collection.First()?.Parameter;

            case 2:
                // Example: SkipCycles 3 and 1 return the parameter of the header with 1. Equal
                // counts return the non-null reading with the larger Id.
                if (collection[0]?.SkipCycles == collection[1]?.SkipCycles)
                    return readings.OrderByDescending((item) => item?.Id).First(item => item is not null);
                if (collection[0]?.SkipCycles < collection[1]?.SkipCycles)
                    return collection[0]?.Parameter; else
                    return collection[1]?.Parameter;
        }

        return null;
    }

    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture) => throw new NotSupportedException();
}
