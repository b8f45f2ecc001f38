/*
 * Adds a read-only value text to the settings row, copying Value and its font size, colour and
 * attributes into the XAML value label.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Graphics;

namespace CarScannerMaui.Controls;

public partial class SettingsLabel : SettingsItemBase
{
    public SettingsLabel()
    {
    }

    public string Value
    {
        set => SetValue(ValueProperty, value);
    }

    public double ValueFontSize
    {
        set => SetValue(ValueFontSizeProperty, value);
    }

    /// <summary>
    /// Writes ValueColorProperty, which ApplyValue copies to the label's TextColor.
    /// </summary>
    public Color ValueFontColor
    {
        set => SetValue(ValueColorProperty, value);
    }

    public FontAttributes ValueFontAttributes
    {
        set => SetValue(ValueFontAttributesProperty, value);
    }

    private static void OnValueChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is SettingsLabel label)
            label.ApplyValue();
    }

    private static void OnValueAppearanceChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is SettingsLabel label)
            label.ApplyValue();
    }

    /// <summary>
    /// Both callbacks land here and reapply all four properties; a null or empty value hides the
    /// label, e.g. Value = "" leaves only the title and description visible.
    /// </summary>
    private void ApplyValue()
    {
        if (ValueLabel is null)
            return;

        string value = (string)GetValue(ValueProperty);
        ValueLabel.Text = value;
        ValueLabel.FontSize = (double)GetValue(ValueFontSizeProperty);
        ValueLabel.TextColor = (Color)GetValue(ValueColorProperty);
        ValueLabel.FontAttributes = (FontAttributes)GetValue(ValueFontAttributesProperty);
        ValueLabel.IsVisible = !string.IsNullOrEmpty(value);
    }
}
