/*
 * Sorts a float angle into seven bands and returns the band number as a value of the binding's
 * target enum type.
 */
using System;
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters;

    public class FloatItemToLineBreakModeConverter : IValueConverter
    {
        public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
        {

            if (value is not null)
            {
                // Only a float with an enum target type is handled. Anything else, a double
                // included, gives null.
                if ((value is float floatitem) && targetType is not null && targetType.IsEnum)
                {
                    // The tests run in order, so -5 to 5 gives 0 before the wider ranges are
                    // checked. For example, 30 gives 1 and -30 gives 2.
                    if (floatitem <= 5 && floatitem >= -5)
                        return Enum.ToObject(targetType, 0);
                    if (floatitem > 0 && floatitem < 90)
                        return Enum.ToObject(targetType, 1);
                    if (floatitem < 0 && floatitem > -90)
                        return Enum.ToObject(targetType, 2);
                    // Exactly 90 gives 3 and exactly -90 gives 4.
                    if (floatitem == 90)
                        return Enum.ToObject(targetType, 3);
                    if (floatitem == -90)
                        return Enum.ToObject(targetType, 4);
                    // Above 90 gives 5 and below -90 gives 6. NaN matches no test and falls
                    // through to null.
                    if (floatitem > 90)
                        return Enum.ToObject(targetType, 5);
                    if (floatitem < -90)
                        return Enum.ToObject(targetType, 6);
                  
                }

            }
            return null;


        }

        public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture)
        {
            // No need to convert back
            throw new NotSupportedException();
        }

    }
