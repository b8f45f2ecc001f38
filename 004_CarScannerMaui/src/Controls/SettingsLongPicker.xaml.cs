/*
 * Shows the chosen item of a list in a settings row and lets the user pick another through a
 * hidden Picker, which a tap creates and focuses. Value, SelectedIndex and the picker's own
 * selection are kept in step by SyncFromValue and SyncFromIndex. _isSyncing stops the
 * SelectedIndex update made in SyncFromValue from re-entering the index path. The displayed text
 * comes from ToString of the item at SelectedIndex and is refreshed on handler, items-source and
 * selection changes. SelectedIndexChanged and SelectedChanged report selection changes to
 * listeners.
 */
using System;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;

namespace CarScannerMaui.Controls;

public partial class SettingsLongPicker : SettingsVerticalItemBase
{
    #region Static Style Methods

    private static void OnValueStyleChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is SettingsLongPicker picker)
            picker.ApplyValueStyle();
    }

    private static void OnArrowStyleChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is SettingsLongPicker picker)
            picker.ApplyArrowStyle();
    }

    private static void OnUnderlineStyleChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is SettingsLongPicker picker)
            picker.ApplyUnderlineStyle();
    }

    #endregion

    #region Constructor

    public SettingsLongPicker()
    {
        InitializeComponent();
        // Re-renders the value text whenever the platform handler changes.
        HandlerChanged += (_, _) => RefreshValueText();
    }

    #endregion

    #region Bindable Properties

    public System.Collections.IEnumerable ItemsSource
    {
        set => SetValue(ItemsSourceProperty, value);
    }

    public BindingBase ItemDisplayBinding
    {
        set => SetValue(ItemDisplayBindingProperty, value);
    }

    public string ItemDisplayProperty
    {
        set => SetValue(ItemDisplayPropertyProperty, value);
    }

    public IValueConverter ItemDisplayConverter
    {
        set => SetValue(ItemDisplayConverterProperty, value);
    }

    public string ItemStringFormat
    {
        set => SetValue(ItemStringFormatProperty, value);
    }

    public object Value
    {
        set => SetValue(ValueProperty, value);
    }

    public int SelectedIndex
    {
        set => SetValue(SelectedIndexProperty, value);
    }

    public double ValueFontSize
    {
        set => SetValue(ValueFontSizeProperty, value);
    }

    public FontAttributes ValueFontAttributes
    {
        set => SetValue(ValueFontAttributesProperty, value);
    }

    public Color ValueTextColor
    {
        set => SetValue(ValueTextColorProperty, value);
    }

    public Color ArrowColor
    {
        set => SetValue(ArrowColorProperty, value);
    }

    public Color UnderlineColor
    {
        set => SetValue(UnderlineColorProperty, value);
    }

    #endregion

    #region Events

    public event EventHandler? SelectedChanged;
    public event EventHandler? SelectedIndexChanged;

    #endregion

    #region Gesture Handling

    protected override void OnTapped()
    {
        OpenPicker();
    }

    #endregion

    #region Picker Sheet

    private void OpenPicker()
    {
        // The picker is created on the first tap and reused afterwards; it is added to the
        // parent's children only when the parent is a Layout, and otherwise it is not added
        // anywhere.
        if (_mainPicker is null)
        {
            // Create a hidden Picker on demand
            _mainPicker = new Picker
            {
                IsVisible = false,
                VerticalOptions = LayoutOptions.Start,
                TitleColor = (Color)GetValue(ValueTextColorProperty),
                TextColor = (Color)GetValue(ValueTextColorProperty),
            };
            SemanticProperties.SetDescription(_mainPicker, "Open Picker");

            _mainPicker.Loaded += HandlePickerLoaded;
            _mainPicker.SelectedIndexChanged += HandlePickerSelectedIndexChanged;

            if (Parent is Layout layout)
                layout.Children.Add(_mainPicker);
        }

        // Sync state before showing
        _mainPicker.ItemsSource = GetValue(ItemsSourceProperty) as System.Collections.IList;
        // The picker receives the items only when ItemsSource is an IList, because the as-cast
        // gives null otherwise; it then starts at the row's SelectedIndex.
        _mainPicker.SelectedIndex = (int)GetValue(SelectedIndexProperty);

        _mainPicker.Focus();
    }

    private void HandlePickerLoaded(object? sender, EventArgs e)
    {
        // On first open, Focus runs right after the picker is added; this handler repeats it 10 ms
        // after the picker has loaded.
        Dispatcher.DispatchDelayed(TimeSpan.FromMilliseconds(10), () =>
        {
            _mainPicker?.Focus();
        });
    }

    #endregion

    #region Bindable Property Handlers

    private static void OnItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is SettingsLongPicker pickerItem)
            pickerItem.RefreshValueText();
    }

    private static void OnItemPresentationChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is SettingsLongPicker pickerItem)
            pickerItem.RefreshValueText();
    }

    private static void OnValueChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is SettingsLongPicker pickerItem)
            pickerItem.SyncFromValue();
    }

    private static void OnSelectedIndexChanged(BindableObject bindable, object oldValue, object newValue)
    {
        // Non-int values are ignored; otherwise the new index also writes Value.
        if (bindable is SettingsLongPicker pickerItem && newValue is int index)
            pickerItem.SyncFromIndex(index, updateValue: true);
    }

    private void HandlePickerSelectedIndexChanged(object? sender, EventArgs e)
    {
        // Only selections coming from this row's own picker are handled.
        if (_mainPicker is null || ReferenceEquals(sender, _mainPicker) is false)
            return;

        // The picker's index reaches the row through Value: SyncFromIndex sets Value, and
        // SyncFromValue then moves SelectedIndex to that item's position.
        SyncFromIndex(_mainPicker.SelectedIndex, updateValue: true);
    }

    #endregion

    #region State Sync

    private void SyncFromValue()
    {
        // Gives the position of Value in the items, or -1 when the items are not an IList or do
        // not contain it; with duplicates, IndexOf gives the first match. Example: items [A, B, C]
        // with Value B give 1.
        int idx = GetValue(ItemsSourceProperty) is System.Collections.IList items
            ? items.IndexOf(GetValue(ValueProperty))
            : -1;
        if (idx != (int)GetValue(SelectedIndexProperty))
        {
            // The flag makes the SelectedIndex callback return early in SyncFromIndex, so this
            // change does not loop back into Value, and SelectedIndexChanged is not raised on this
            // path.
            _isSyncing = true;
            try { SelectedIndex = idx; }
            finally { _isSyncing = false; }
        }
        RefreshValueText();

        SelectedChanged?.Invoke(this, EventArgs.Empty);
    }

    private void SyncFromIndex(int index, bool updateValue)
    {
        if (_isSyncing)
            return;

        _isSyncing = true;
        try
        {
            // An index outside 0..Count-1, or items that are not an IList, leave Value and the
            // text untouched, yet both events below still fire.
            if (index >= 0 && GetValue(ItemsSourceProperty) is System.Collections.IList items && index < items.Count)
            {
                // When Value actually changes, OnValueChanged re-enters SyncFromValue, which finds
                // SelectedIndex already at the item's position unless the item also appears
                // earlier in the list.
                if (updateValue)
                    Value = items[index];
                RefreshValueText();
            }

            SelectedIndexChanged?.Invoke(this, EventArgs.Empty);

            SelectedChanged?.Invoke(this, EventArgs.Empty);
        }
        finally { _isSyncing = false; }
    }

    #endregion

    #region Appearance

    private void RefreshValueText()
    {
        if (ValueLabel is null) return;

        int index = (int)GetValue(SelectedIndexProperty);
        object? item = (index >= 0 && GetValue(ItemsSourceProperty) is System.Collections.IList list && index < list.Count)
            ? list[index]
            : null;

        // An out-of-range index, a missing item list or a null item shows no text.
        ValueLabel.Text = item?.ToString();
        ValueLabel.TextColor = (Color)GetValue(ValueTextColorProperty);
    }

    private void ApplyValueStyle()
    {
        if (ValueLabel is null)
            return;

        ValueLabel.FontAttributes = (FontAttributes)GetValue(ValueFontAttributesProperty);
        ValueLabel.FontSize = (double)GetValue(ValueFontSizeProperty);
        ValueLabel.TextColor = (Color)GetValue(ValueTextColorProperty);
    }

    private void ApplyArrowStyle()
    {
        if (ArrowImage is null)
            return;
    }

    private void ApplyUnderlineStyle()
    {
        if (UnderlineView is null)
            return;
    }

    #endregion
}
