/*
 * Looks up, by id, a PIDGroup.PIDHeader in the PIDGroup passed as the parameter and returns that
 * header's Parameter. For a multi-VIN group, the search runs in the VIN subgroup chosen from the
 * current preferences. A missing id, group or subgroup gives null.
 */
using System.Globalization;
using CarScannerMaui.OBD2.Tables;
using CarScannerMaui.OBD2;

namespace CarScannerMaui.Common.XAMLConverters;

public class PID_IDToPIDConverter : IValueConverter
{

    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {

        // Parameter is a class OBD2Tables.PIDGroup
        //
        if ((value is null) || (value is not int id) || (parameter is null) || (parameter is not PIDGroup group))
            return null;

        PIDGroup.PIDHeader? header;
        if (group.IsMultiVin)
        {
            // The preferences are read on each call. A group with no subgroup for them gives a
            // null header.
            var vin_group = group.FindVinGroup(Application.Current.GetPrefs());
            header = vin_group is null ? null : (from p in vin_group.Children.Values
                       from pp in p
                       where (from item in pp.AsParallel() where (item.Id == id) select item).Any()
                       select pp)?.FirstOrDefault((header) => header.Id == id);
        }
        else
        {
            // Flattens the header collections in Children. It keeps the headers that contain an
            // item with this id, then takes the first kept header whose own Id also equals it.
            // With no such header the result is null.
            header = (from p in @group.Children.Values
                       from pp in p
                       where (from item in pp.AsParallel() where (item.Id == id) select item).Any()
                       select pp)?.FirstOrDefault((header) => header.Id == id);
        }

        // A header whose Parameter is null also gives null.
        return header?.Parameter;


    }

    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        // No need to convert back
        throw new NotSupportedException();
    }

}
