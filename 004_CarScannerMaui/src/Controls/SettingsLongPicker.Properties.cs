namespace CarScannerMaui.Controls;

/// <summary>The long picker's bindable properties and its sync state.</summary>
public partial class SettingsLongPicker
{
    /// <summary>
    /// Only a new ItemsSource reaches OnItemsSourceChanged.
    /// </summary>
    public static readonly BindableProperty ItemsSourceProperty =
        BindableProperty.Create(nameof(ItemsSource), typeof(System.Collections.IEnumerable), typeof(SettingsLongPicker), null, propertyChanged: OnItemsSourceChanged);

    /// <summary>
    /// The four display properties share one handler, so a change to any of them re-renders the
    /// items the same way.
    /// </summary>
    public static readonly BindableProperty ItemDisplayBindingProperty =
        BindableProperty.Create(nameof(ItemDisplayBinding), typeof(BindingBase), typeof(SettingsLongPicker), null, propertyChanged: OnItemPresentationChanged);

    public static readonly BindableProperty ItemDisplayPropertyProperty =
        BindableProperty.Create(nameof(ItemDisplayProperty), typeof(string), typeof(SettingsLongPicker), null, propertyChanged: OnItemPresentationChanged);

    public static readonly BindableProperty ItemDisplayConverterProperty =
        BindableProperty.Create(nameof(ItemDisplayConverter), typeof(IValueConverter), typeof(SettingsLongPicker), null, propertyChanged: OnItemPresentationChanged);

    public static readonly BindableProperty ItemStringFormatProperty =
        BindableProperty.Create(nameof(ItemStringFormat), typeof(string), typeof(SettingsLongPicker), null, propertyChanged: OnItemPresentationChanged);

    /// <summary>
    /// Value binds TwoWay by default, so a plain XAML binding carries the user's pick back to the
    /// source.
    /// </summary>
    public static readonly BindableProperty ValueProperty =
        BindableProperty.Create(nameof(Value), typeof(object), typeof(SettingsLongPicker), null, BindingMode.TwoWay, propertyChanged: OnValueChanged);

    /// <summary>
    /// Here -1 means nothing is selected. The property is also TwoWay by default, like Value.
    /// </summary>
    public static readonly BindableProperty SelectedIndexProperty =
        BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(SettingsLongPicker), -1, BindingMode.TwoWay, propertyChanged: OnSelectedIndexChanged);

    /// <summary>
    /// The value's font size, attributes and colour share OnValueStyleChanged. The arrow and the
    /// underline each have a handler of their own.
    /// </summary>
    public static readonly BindableProperty ValueFontSizeProperty =
        BindableProperty.Create(nameof(ValueFontSize), typeof(double), typeof(SettingsLongPicker), 15d, propertyChanged: OnValueStyleChanged);

    public static readonly BindableProperty ValueFontAttributesProperty =
        BindableProperty.Create(nameof(ValueFontAttributes), typeof(FontAttributes), typeof(SettingsLongPicker), FontAttributes.None, propertyChanged: OnValueStyleChanged);

    public static readonly BindableProperty ValueTextColorProperty =
        BindableProperty.Create(nameof(ValueTextColor), typeof(Color), typeof(SettingsLongPicker), Colors.LightGray, propertyChanged: OnValueStyleChanged);

    public static readonly BindableProperty ArrowColorProperty =
        BindableProperty.Create(nameof(ArrowColor), typeof(Color), typeof(SettingsLongPicker), Colors.LightGray, propertyChanged: OnArrowStyleChanged);

    public static readonly BindableProperty UnderlineColorProperty =
        BindableProperty.Create(nameof(UnderlineColor), typeof(Color), typeof(SettingsLongPicker), Colors.LightGray, propertyChanged: OnUnderlineStyleChanged);

    /// <summary>The hidden platform picker, made on the first tap.</summary>
    private Picker? _mainPicker;

    /// <summary>Set while Value and SelectedIndex are being matched to each other.</summary>
    private bool _isSyncing;
}
