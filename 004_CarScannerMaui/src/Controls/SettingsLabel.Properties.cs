namespace CarScannerMaui.Controls;

/// <summary>The label row's value properties.</summary>
public partial class SettingsLabel
{
    /// <summary>
    /// Value starts as null, and every change goes to OnValueChanged.
    /// </summary>
    public static readonly BindableProperty ValueProperty =
        BindableProperty.Create(nameof(Value), typeof(string), typeof(SettingsLabel), null, propertyChanged: OnValueChanged);

    public static readonly BindableProperty ValueFontSizeProperty =
        BindableProperty.Create(nameof(ValueFontSize), typeof(double), typeof(SettingsLabel), 15d, propertyChanged: OnValueAppearanceChanged);

    /// <summary>
    /// This field is registered as ValueFontColor, so XAML and bindings must use the name
    /// ValueFontColor.
    /// </summary>
    public static readonly BindableProperty ValueColorProperty =
        BindableProperty.Create(nameof(ValueFontColor), typeof(Color), typeof(SettingsLabel), Colors.LightGray, propertyChanged: OnValueAppearanceChanged);

    public static readonly BindableProperty ValueFontAttributesProperty =
        BindableProperty.Create(nameof(ValueFontAttributes), typeof(FontAttributes), typeof(SettingsLabel), FontAttributes.None, propertyChanged: OnValueAppearanceChanged);
}
