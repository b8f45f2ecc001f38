/*
 * Finds the header with the bound id in the PIDGroup parameter, searching the same way as
 * PID_IDToPIDConverter. It returns the DescriptionAttribute text of the field, on the header
 * Parameter's runtime type, whose name is that Parameter's ToString() text.
 */
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using CarScannerMaui.OBD2.Tables;

namespace CarScannerMaui.Common.XAMLConverters;

public class PID_IDToPIDNameConverter : IValueConverter
{

    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {

        // Parameter is a class OBD2Tables.PIDGroup
        //
        if ((value is null) || (value is not int id) || (parameter is null) || (parameter is not PIDGroup group))
            return null;

        PIDParameter? header;

        // For a multi-VIN group the search runs in the subgroup chosen from the current
        // preferences. No subgroup means no header and a null result.
        if (group.IsMultiVin)
        {
            var vin_group = group.FindVinGroup(Application.Current.GetPrefs());
            header = vin_group is null ? null : (from p in vin_group.Children.Values
                      from pp in p
                      where (from item in pp.AsParallel() where (item.Id == id) select item).Any()
                      select pp)?.FirstOrDefault((header) => header.Id == id)?.Parameter;
        }
        else
        {
            // Flattens the header collections in Children and keeps those that contain an item
            // with this id. It takes the first kept header whose own Id matches, then moves on to
            // its Parameter.
            header = (from p in @group.Children.Values
                       from pp in p
                       where (from item in pp.AsParallel() where (item.Id == id) select item).Any()
                       select pp)?.FirstOrDefault((header) => header.Id == id)?.Parameter;
        }


        if (header is not null)
        {
            // A field without a DescriptionAttribute makes SingleOrDefault return null, so the
            // result is null.
            var description =
                ((DescriptionAttribute?)header.GetType().GetRuntimeField(header.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false)
                       .SingleOrDefault())?.Description;
            return description;
        } 
        // Null is also the result when no header is found or its Parameter is null.
        return null;


    }
    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        // No need to convert back
        throw new NotSupportedException();
    }

}
