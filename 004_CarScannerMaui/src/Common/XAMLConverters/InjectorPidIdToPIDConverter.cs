/*
 * Finds the entry in InjectorPIDs.VAGPIDs whose Id equals the bound int. Values that are not ints
 * give null.
 */
using CarScannerMaui.Injectors;
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters;

public class InjectorPidIdToPIDConverter : IValueConverter
{
    public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
    {

        if ((value is null) || (value is not int id))
            return null;

        // First throws when no entry has that Id, so the bound id must come from that table.
        return InjectorPIDs.VAGPIDs.First(item => item.Id == id);
    }

    public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture) => throw new NotSupportedException();
}
