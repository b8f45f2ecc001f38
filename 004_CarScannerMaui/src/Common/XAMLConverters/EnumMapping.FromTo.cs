/*
 * An entry pair whose From value and To string are kept in bindable properties, so either can be
 * bound.
 */
namespace CarScannerMaui.Common.XAMLConverters;

public partial class EnumMapping : BindableObject
{
    public object? From
    {
        set => SetValue(FromProperty, value);
    }

    public string? To
    {
        set => SetValue(ToProperty, value);
    }
}
