namespace CarScannerMaui.Controls;

/// <summary>The check box row's bindable properties and its two views.</summary>
public partial class CheckBoxWithLabel
{
    /// <summary>
    /// Two-way by default, so the user's check flows back to a bound source. OnIsCheckedChanged
    /// runs on every change.
    /// </summary>
    public static readonly BindableProperty IsCheckedProperty =
        BindableProperty.Create(nameof(IsChecked), typeof(bool), typeof(CheckBoxWithLabel), false, BindingMode.TwoWay, propertyChanged: OnIsCheckedChanged);

    public static readonly BindableProperty CheckboxColorProperty =
        BindableProperty.Create(nameof(CheckboxColor), typeof(Color), typeof(CheckBoxWithLabel), Color.FromArgb("#4DA9F6"));

    public static readonly BindableProperty CheckboxVerticalAlignmentProperty =
        BindableProperty.Create(nameof(CheckboxVerticalAlignment), typeof(LayoutOptions), typeof(CheckBoxWithLabel), LayoutOptions.Center);

    /// <summary>
    /// Registered under the names LabelText and FormattedText. Bindings and styles use those names,
    /// not the fields' names.
    /// </summary>
    public static readonly BindableProperty TextObjectBindableProperty =
        BindableProperty.Create(nameof(LabelText), typeof(string), typeof(CheckBoxWithLabel), null);

    public static readonly BindableProperty FormattedTextObjectBindableProperty =
        BindableProperty.Create(nameof(FormattedText), typeof(FormattedString), typeof(CheckBoxWithLabel), null);

    /// <summary>
    /// The registered names are LabelTextColor, LabelFontSize and LabelFontAttributes. The defaults
    /// are black, 14 and no attributes.
    /// </summary>
    public static readonly BindableProperty TextColorProperty =
        BindableProperty.Create(nameof(LabelTextColor), typeof(Color), typeof(CheckBoxWithLabel), Colors.Black);

    public static readonly BindableProperty FontSizeProperty =
        BindableProperty.Create(nameof(LabelFontSize), typeof(double), typeof(CheckBoxWithLabel), 14d);

    public static readonly BindableProperty FontAttributesProperty =
        BindableProperty.Create(nameof(LabelFontAttributes), typeof(FontAttributes), typeof(CheckBoxWithLabel), FontAttributes.None);

    private readonly CheckBox checkbox;
    private readonly Label label;
}

static class ViewArrangeExtensions
{
    /// <summary>Asks the layout pass to arrange the view again (MAUI's IView.InvalidateArrange).</summary>
    public static void InvalidateArrange(this View view) => ((IView)view).InvalidateArrange();
}
