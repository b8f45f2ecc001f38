/*
 * Maps an OBD2Service.CycleItem to the int of its OBD2Service.CycleItemTypes entry: PID, CustomPID
 * or SpecialFunction. Null, and anything that is not a CycleItem, gives null.
 */
using System.Globalization;
using CarScannerMaui.OBD2;
using CarScannerMaui.OBD2.Tables;
using CarScannerMauiResources;
using static CarScannerMaui.OBD2.OBD2Constants;

namespace CarScannerMaui.Common.XAMLConverters;

public class ItemTypeToIndexConverter : IValueConverter
{
    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        // value is type of class OBD2Service.CycleItem
        if ((value is null) || (value is not OBD2Service.CycleItem))
            return null;

        // The cases are tested in order, so if CustomPIDItem or PIDspecialFunction derives from
        // PIDItem, the PIDItem case wins. Any other CycleItem subtype is reported as PID.
        switch (value)
        {
            case PIDItem:
                return (int)OBD2Service.CycleItemTypes.PID;

            case CustomPIDItem:
                return (int)OBD2Service.CycleItemTypes.CustomPID;

            case PIDspecialFunction:
                return (int)OBD2Service.CycleItemTypes.SpecialFunction;

            case null:
            default:
                return (int)OBD2Service.CycleItemTypes.PID;

        }


        

    }

    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {
        // No need to convert back
        throw new NotSupportedException();
    }

}
