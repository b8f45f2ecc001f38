/*
 * Resolves an int id to the PIDGroup.PIDHeader that carries it in the PIDGroup given as the
 * parameter. Unlike PID_IDToPIDConverter, it returns the header itself rather than its Parameter.
 */
using System.Globalization;
using CarScannerMaui.OBD2.Tables;
using CarScannerMauiResources;

namespace CarScannerMaui.Common.XAMLConverters;

internal class PidIdToPidConverter : IValueConverter
{

    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {

        // Parameter is a class OBD2Tables.PIDGroup
        //
        if ((value is null) || (value is not int id) || (parameter is null) || (parameter is not PIDGroup group))
            return null;

        PIDGroup.PIDHeader? header;
        // For a multi-VIN group the search runs in the subgroup chosen from the current
        // preferences, which are read on each call. If there is no such subgroup the header is
        // null.
        if (group.IsMultiVin)
        {
            var vin_group = group.FindVinGroup(Application.Current.GetPrefs());
            header = vin_group is null ? null : (from p in vin_group.Children.Values
                      from pp in p
                      where (from item in pp.AsParallel() where (item.Id == id) select item).Any()
                      select pp)?.FirstOrDefault((header) => header.Id == id);
        }
        else
        {
            // Flattens the header collections in Children and keeps the headers that contain an
            // item with this id. It then takes the first whose own Id also equals it.
            header = (from p in @group.Children.Values
                       from pp in p
                       where (from item in pp.AsParallel() where (item.Id == id) select item).Any()
                       select pp)?.FirstOrDefault((header) => header.Id == id);
        }
     

        // The result is null when the id is not found, or when the value or the parameter has the
        // wrong type.
        return header;


    }

    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        // No need to convert back
        throw new NotSupportedException();
    }

}
