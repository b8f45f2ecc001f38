/*
 * Lets a settings row pick one item from ItemsSource, using a hidden inner Picker that a tap fills
 * and opens. Value, SelectedIndex and the inner picker's index are kept in step. A Value change
 * searches the items for its index in SyncFromValue. An index change looks up the matching item in
 * SyncFromIndex. Both paths end in RefreshValueText, which formats the row's label.
 * SelectedIndexChanged fires on each SelectedIndex property change, and SelectedChanged fires only
 * when the user picks in the inner picker.
 */
using System.Globalization;
using Microsoft.Maui.Layouts;

namespace CarScannerMaui.Controls;

public class SettingsPicker : SettingsItemBase
{
    /// <summary>
    /// Applies the default font, colors and arrow color, because defaults never trigger their
    /// property-changed callbacks.
    /// </summary>
    public SettingsPicker()
    {
        ApplyValueStyle();
        ApplyArrowStyle();
    }

    #region 属性定义

    /// <summary>
    /// A source that is not an IList is copied into a new list before it is given to the inner
    /// picker. That copy is fixed at the time it is made.
    /// </summary>
    public static readonly BindableProperty ItemsSourceProperty =
        BindableProperty.Create(
            nameof(ItemsSource),
            typeof(System.Collections.IEnumerable),
            typeof(SettingsPicker),
            null,
            propertyChanged: OnItemsSourceChanged);

    /// <summary>
    /// A change to any of these four display settings only reformats the label. The inner picker
    /// gets the new display binding on the next OpenPicker.
    /// </summary>
    public static readonly BindableProperty ItemDisplayBindingProperty =
        BindableProperty.Create(
            nameof(ItemDisplayBinding),
            typeof(BindingBase),
            typeof(SettingsPicker),
            null,
            propertyChanged: OnItemPresentationChanged);

    public static readonly BindableProperty ItemDisplayPropertyProperty =
        BindableProperty.Create(
            nameof(ItemDisplayProperty),
            typeof(string),
            typeof(SettingsPicker),
            null,
            propertyChanged: OnItemPresentationChanged);

    public static readonly BindableProperty ItemDisplayConverterProperty =
        BindableProperty.Create(
            nameof(ItemDisplayConverter),
            typeof(IValueConverter),
            typeof(SettingsPicker),
            null,
            propertyChanged: OnItemPresentationChanged);

    public static readonly BindableProperty ItemStringFormatProperty =
        BindableProperty.Create(
            nameof(ItemStringFormat),
            typeof(string),
            typeof(SettingsPicker),
            null,
            propertyChanged: OnItemPresentationChanged);

    /// <summary>
    /// Matched to an item by reference or Equals. A value found in no item gives SelectedIndex -1
    /// but stays as Value, so the label still shows it.
    /// </summary>
    public static readonly BindableProperty ValueProperty =
        BindableProperty.Create(
            nameof(Value),
            typeof(object),
            typeof(SettingsPicker),
            null,
            BindingMode.TwoWay,
            propertyChanged: OnValueChanged);

    public static readonly BindableProperty ValueFontSizeProperty =
        BindableProperty.Create(
            nameof(ValueFontSize),
            typeof(double),
            typeof(SettingsPicker),
            14d,
            propertyChanged: OnValueStyleChanged);

    public static readonly BindableProperty ValueFontAttributesProperty =
        BindableProperty.Create(
            nameof(ValueFontAttributes),
            typeof(FontAttributes),
            typeof(SettingsPicker),
            FontAttributes.None,
            propertyChanged: OnValueStyleChanged);

    public static readonly BindableProperty ValueTextColorProperty =
        BindableProperty.Create(
            nameof(ValueTextColor),
            typeof(Color),
            typeof(SettingsPicker),
            Color.FromArgb("#24292E"),
            propertyChanged: OnValueStyleChanged);

    public static readonly BindableProperty ArrowColorProperty =
        BindableProperty.Create(
            nameof(ArrowColor),
            typeof(Color),
            typeof(SettingsPicker),
            Color.FromArgb("#24292E"),
            propertyChanged: OnArrowStyleChanged);

    /// <summary>
    /// -1 means no selection. TwoWay lets a bound source follow the user's pick.
    /// </summary>
    public static readonly BindableProperty SelectedIndexProperty =
        BindableProperty.Create(
            nameof(SelectedIndex),
            typeof(int),
            typeof(SettingsPicker),
            -1,
            BindingMode.TwoWay,
            propertyChanged: OnSelectedIndexChanged);

    #endregion

    #region 方法定义

    public System.Collections.IEnumerable? ItemsSource { set => SetValue(ItemsSourceProperty, value); }

    public BindingBase? ItemDisplayBinding { set => SetValue(ItemDisplayBindingProperty, value); }

    public string? ItemDisplayProperty { set => SetValue(ItemDisplayPropertyProperty, value); }

    public IValueConverter? ItemDisplayConverter { set => SetValue(ItemDisplayConverterProperty, value); }

    public string? ItemStringFormat { set => SetValue(ItemStringFormatProperty, value); }

    public object? Value { set => SetValue(ValueProperty, value); }

    public double ValueFontSize { set => SetValue(ValueFontSizeProperty, value); }

    public FontAttributes ValueFontAttributes { set => SetValue(ValueFontAttributesProperty, value); }

    public Color ValueTextColor { set => SetValue(ValueTextColorProperty, value); }

    public Color ArrowColor { set => SetValue(ArrowColorProperty, value); }

    public int SelectedIndex { set => SetValue(SelectedIndexProperty, value); }

    #endregion

    #region 事件定义

    public event EventHandler? SelectedChanged;

    public event EventHandler? SelectedIndexChanged;

    #endregion

    #region 事件回调

    protected override void OnTapped()
    {
        base.OnTapped();
        OpenPicker();
    }

    #endregion

    #region 私有方法

    private void OpenPicker()
    {
        if (InnerPicker is null)
        {
            return;
        }

        var itemsSource = GetValue(ItemsSourceProperty) as System.Collections.IEnumerable;
        var itemDisplayBinding = GetValue(ItemDisplayBindingProperty) as BindingBase;
        var itemDisplayProperty = GetValue(ItemDisplayPropertyProperty) as string;

        // ItemsSource is reassigned only when the reference differs, since a new source resets the
        // picker's items. A copied list never matches the source reference, so a non-list source
        // is copied again on every open.
        if (!ReferenceEquals(InnerPicker.ItemsSource, itemsSource))
        {
            InnerPicker.ItemsSource = itemsSource as System.Collections.IList ?? (itemsSource == null ? null : itemsSource.Cast<object>().ToList());
        }

        // ItemDisplayBinding takes precedence. ItemDisplayProperty builds a binding from the path,
        // converter and string format. With neither set, the inner picker keeps whatever binding
        // it already had.
        if (itemDisplayBinding is not null)
        {
            InnerPicker.ItemDisplayBinding = itemDisplayBinding;
        }
        else if (!string.IsNullOrWhiteSpace(itemDisplayProperty))
        {
            InnerPicker.ItemDisplayBinding = new Binding
            {
                Path = itemDisplayProperty,
                Converter = GetValue(ItemDisplayConverterProperty) as IValueConverter,
                StringFormat = GetValue(ItemStringFormatProperty) as string
            };
        }

        // The index is applied before the picker is shown, so it opens on the current selection.
        InnerPicker.SelectedIndex = (int)GetValue(SelectedIndexProperty);
        InnerPicker.IsVisible = true;
        InnerPicker.IsEnabled = true;
        InnerPicker.Focus();
        // Handlers are removed before they are added, so repeated taps do not attach them more
        // than once.
        InnerPicker.Loaded -= HandlePickerLoaded;
        InnerPicker.Loaded += HandlePickerLoaded;
        InnerPicker.SelectedIndexChanged -= HandlePickerSelectedIndexChanged;
        InnerPicker.SelectedIndexChanged += HandlePickerSelectedIndexChanged;

        // Toggles the open state now. If the picker has not loaded yet, HandlePickerLoaded toggles
        // it once more when it does.
        InnerPicker.IsOpen = !InnerPicker.IsOpen;

    }

    /// <summary>
    /// Detaches itself first, so the toggle happens only on the first Loaded after an open request.
    /// </summary>
    private void HandlePickerLoaded(object? sender, EventArgs e)
    {
        if (sender is Picker picker)
        {
            picker.Loaded -= HandlePickerLoaded;
            picker.IsOpen = !picker.IsOpen;
        }
    }

    private static void OnItemsSourceChanged(BindableObject bindable, object? oldValue, object? newValue)
    {
        if (bindable is not SettingsPicker item)
        {
            return;
        }

        // Without an inner picker the change returns here, so SyncFromValue and the label refresh
        // are skipped.
        if (item.InnerPicker is null)
        {
            return;
        }

        item.InnerPicker.ItemsSource = newValue as System.Collections.IList
            ?? (newValue == null ? null : ((System.Collections.IEnumerable)newValue).Cast<object>().ToList());
        item.SyncFromValue();
    }

    private static void OnItemPresentationChanged(BindableObject bindable, object? oldValue, object? newValue)
    {
        if (bindable is not SettingsPicker item)
        {
            return;
        }

        item.SyncFromValue();
    }

    private static void OnValueChanged(BindableObject bindable, object? oldValue, object? newValue)
    {
        if (bindable is not SettingsPicker item)
        {
            return;
        }

        item.SyncFromValue();
    }

    /// <summary>
    /// Runs whenever SelectedIndex changes, including changes made during syncing. It mirrors the
    /// index into the inner picker, writes Value from the matching item and raises
    /// SelectedIndexChanged.
    /// </summary>
    private static void OnSelectedIndexChanged(BindableObject bindable, object? oldValue, object? newValue)
    {
        if (bindable is not SettingsPicker item)
        {
            return;
        }

        if (item.InnerPicker is not null && item.InnerPicker.SelectedIndex != (int)newValue!)
        {
            item.InnerPicker.SelectedIndex = (int)newValue!;
        }

        item.SyncFromIndex((int)newValue!);
        item.SelectedIndexChanged?.Invoke(item, EventArgs.Empty);
    }

    /// <summary>
    /// The user's pick. Setting SelectedIndex runs OnSelectedIndexChanged only if the index
    /// differs. The explicit SyncFromIndex after it still updates Value and the label when the
    /// index is the same.
    /// </summary>
    private void HandlePickerSelectedIndexChanged(object? sender, EventArgs e)
    {
        if (InnerPicker is null)
        {
            return;
        }

        SelectedIndex = InnerPicker.SelectedIndex;
        SyncFromIndex(InnerPicker.SelectedIndex);
        SelectedChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Linear search in which the first matching item wins. For items "A", "B", "C" and Value "B",
    /// the index becomes 1. The index is passed on without rewriting Value, so an equal but
    /// different object bound as Value is not replaced here. No match selects -1.
    /// </summary>
    private void SyncFromValue()
    {
        if (InnerPicker is null)
        {
            RefreshValueText();
            return;
        }

        var items = GetValue(ItemsSourceProperty) as System.Collections.IEnumerable;
        if (items is null)
        {
            RefreshValueText();
            return;
        }

        var value = GetValue(ValueProperty);
        var index = 0;
        foreach (var item in items)
        {
            if (ReferenceEquals(item, value) || Equals(item, value))
            {
                SyncFromIndex(index, false);
                return;
            }

            index++;
        }

        SyncFromIndex(-1, false);
    }

    /// <summary>
    /// Setting SelectedIndex below re-enters through OnSelectedIndexChanged. With updateValue, the
    /// items are walked to the index and the item found there becomes Value unless it is the same
    /// reference. An index of -1 or past the end finds no item and leaves Value unchanged.
    /// </summary>
    private void SyncFromIndex(int index, bool updateValue = true)
    {
        if (InnerPicker is not null && InnerPicker.SelectedIndex != index)
        {
            InnerPicker.SelectedIndex = index;
        }

        if ((int)GetValue(SelectedIndexProperty) != index)
        {
            SelectedIndex = index;
        }

        if (updateValue && GetValue(ItemsSourceProperty) is System.Collections.IEnumerable enumerable)
        {
            var i = 0;
            foreach (var item in enumerable)
            {
                if (i == index)
                {
                    if (!ReferenceEquals(GetValue(ValueProperty), item))
                    {
                        Value = item;
                    }
                    break;
                }
                i++;
            }
        }

        RefreshValueText();
    }

    private void RefreshValueText()
    {
        var items = GetValue(ItemsSourceProperty) as System.Collections.IEnumerable;
        var selectedIndex = (int)GetValue(SelectedIndexProperty);
        var value = GetValue(ValueProperty);
        var itemDisplayBinding = GetValue(ItemDisplayBindingProperty) as BindingBase;
        var itemDisplayProperty = GetValue(ItemDisplayPropertyProperty) as string;
        var itemDisplayConverter = GetValue(ItemDisplayConverterProperty) as IValueConverter;
        var itemStringFormat = GetValue(ItemStringFormatProperty) as string;

        // A valid index takes the item at that position. If there is no index or no items, Value
        // is shown. An index past the end gives null and also falls back to Value.
        var selectedItem = selectedIndex >= 0 && items is not null
            ? items.Cast<object>().ElementAtOrDefault(selectedIndex)
            : value;

        var displayValue = selectedItem;
        if (selectedIndex >= 0 && selectedItem is null)
        {
            displayValue = value;
        }

        string? formatted;
        // Only the binding's StringFormat is used here, applied to the whole item; the binding
        // path is not evaluated.
        if (itemDisplayBinding is not null)
        {
            formatted = itemDisplayBinding.StringFormat is null
                ? displayValue?.ToString()
                : string.Format(CultureInfo.CurrentCulture, itemDisplayBinding.StringFormat, displayValue);
        }
        else if (!string.IsNullOrWhiteSpace(itemDisplayProperty))
        {
            // Reads the named property by reflection. With ItemStringFormat "[{0}]" and a Name of
            // "Eco", the label is "[Eco]". A converter, when set, replaces that text with its
            // conversion of the raw property value.
            var property = displayValue?.GetType().GetProperty(itemDisplayProperty);
            var propertyValue = property?.GetValue(displayValue);
            formatted = string.IsNullOrWhiteSpace(itemStringFormat)
                ? propertyValue?.ToString()
                : string.Format(CultureInfo.CurrentCulture, itemStringFormat, propertyValue);

            if (itemDisplayConverter is not null)
            {
                formatted = itemDisplayConverter.Convert(propertyValue, typeof(string), null, CultureInfo.CurrentCulture)?.ToString();
            }
        }
        else if (itemDisplayConverter is not null)
        {
            formatted = itemDisplayConverter.Convert(displayValue, typeof(string), null, CultureInfo.CurrentCulture)?.ToString();
        }
        else
        {
            formatted = string.IsNullOrWhiteSpace(itemStringFormat)
                ? displayValue?.ToString()
                : string.Format(CultureInfo.CurrentCulture, itemStringFormat, displayValue);
        }

        // A null result from any branch shows as empty text.
        ManualValueText = formatted ?? string.Empty;
    }

    private static void OnValueStyleChanged(BindableObject bindable, object? oldValue, object? newValue)
    {
        if (bindable is not SettingsPicker item)
        {
            return;
        }

        item.ApplyValueStyle();
    }

    private static void OnArrowStyleChanged(BindableObject bindable, object? oldValue, object? newValue)
    {
        if (bindable is not SettingsPicker item)
        {
            return;
        }

        item.ApplyArrowStyle();
    }

    /// <summary>
    /// A null color keeps the label's current color, and the same holds for the arrow below.
    /// </summary>
    private void ApplyValueStyle()
    {
        if (ValueLabel is not null)
        {
            ValueLabel.FontSize = (double)GetValue(ValueFontSizeProperty);
            ValueLabel.FontAttributes = (FontAttributes)GetValue(ValueFontAttributesProperty);
            ValueLabel.TextColor = (Color)GetValue(ValueTextColorProperty) ?? ValueLabel.TextColor;
        }
    }

    private void ApplyArrowStyle()
    {
        if (Arrow is not null)
        {
            Arrow.TextColor = (Color)GetValue(ArrowColorProperty) ?? Arrow.TextColor;
        }
    }

    #endregion
}
