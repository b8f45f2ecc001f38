using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters;

/// <summary>Shows TrueValue for true and FalseValue for anything else.</summary>
internal partial class BoolToStringsVariantsConverter
{
    public static readonly BindableProperty TrueValueProperty =
        BindableProperty.Create(nameof(TrueValue), typeof(string), typeof(BoolToStringsVariantsConverter), string.Empty);

    public static readonly BindableProperty FalseValueProperty =
        BindableProperty.Create(nameof(FalseValue), typeof(string), typeof(BoolToStringsVariantsConverter), string.Empty);

    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        value is true ? (string)GetValue(TrueValueProperty) : (string)GetValue(FalseValueProperty);

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        value is string text && text == (string)GetValue(TrueValueProperty);
}

/// <summary>One From → To pair of an enum mapping declared in XAML.</summary>
public partial class EnumMapping
{
    public static readonly BindableProperty FromProperty =
        BindableProperty.Create(nameof(From), typeof(object), typeof(EnumMapping));

    public static readonly BindableProperty ToProperty =
        BindableProperty.Create(nameof(To), typeof(string), typeof(EnumMapping));
}

/// <summary>An enum value carried with the text shown for it (pickers list these).</summary>
public static class FormattedEnumMicrocodes
{
    public sealed class FormatttedObject
    {
        public FormatttedObject(object content, string text)
        {
            Content = content;
            Text = text;
        }

        public object Content { get; }

        public string Text { get; }

        public override string ToString() => Text;
    }
}
