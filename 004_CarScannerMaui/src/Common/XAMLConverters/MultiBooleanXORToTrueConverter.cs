/*
 * Multi-binding converter that gives true when an odd number of the bound bools are true.
 */
using System.Globalization;
using System.Linq;

namespace CarScannerMaui.Common.XAMLConverters;

internal class MultiBooleanXORToTrueConverter : IMultiValueConverter
{

    public object? Convert(object?[]? values, Type targetType, object? parameter, CultureInfo culture)
    {
        // A null or empty array, or any value that is not a bool, gives false.
        if ((values is null) || (values.Length < 1) || !values.All(item => item is not null && item is bool))
            return false;

        var length = values.Count(item => item is not null && item is bool needtest && needtest);
        // Example: true, false, true counts 2 and gives false, while true, true, true counts 3 and
        // gives true.
        if ((length % 2) == 1)
            return true;
        return false;
    }

    public object[]? ConvertBack(object? value, Type[] targetTypes, object? parameter, CultureInfo culture)
    {
        // No need to convert back
        throw new NotSupportedException();
    }

}
