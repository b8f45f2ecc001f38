/*
 * A XAML value converter whose TrueValue and FalseValue strings are kept in bindable properties,
 * so bindings can set them.
 */
namespace CarScannerMaui.Common.XAMLConverters;

internal partial class BoolToStringsVariantsConverter : BindableObject, IValueConverter
{
    public string TrueValue
    {
        set => SetValue(TrueValueProperty, value);
    }

    public string FalseValue
    {
        set => SetValue(FalseValueProperty, value);
    }
}
