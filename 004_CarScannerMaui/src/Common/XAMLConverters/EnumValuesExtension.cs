/*
 * XAML markup extension that yields every value of the enum type given as its content, for use as
 * an items source.
 */
using System.Collections;
using System.Collections.Generic;
using Microsoft.Maui.Controls.Xaml;

namespace CarScannerMaui.Common.XAMLConverters;

[ContentProperty(nameof(EnumType))]
public class EnumValuesExtension : IMarkupExtension<IEnumerable>
{
    private Type? _enumType;
    /// <summary>
    /// One list per extension instance is cleared and refilled by each ProvideValue call, so a list
    /// handed out earlier shows the newest contents.
    /// </summary>
    readonly IList<object> _enumValues = new List<object>();
    
    public Type EnumType
    {
        set => _enumType = value;
    }

    public IList<object> Values => _enumValues;

    public IEnumerable ProvideValue(IServiceProvider serviceProvider)
    {
        _enumValues.Clear();
        // A null type, or one that is not an enum, leaves the list empty.
        if ((_enumType is not null) && _enumType.IsEnum)
            foreach (var item in Enum.GetValues(_enumType))
                _enumValues.Add(item);
        return _enumValues;
    }

    object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ProvideValue(serviceProvider);

}
