/*
 * Shows a numeric setting as a label and edits it in an editor that is visible only while focused.
 * Each Value change is stored in _lastValue, formatted for the label, and copied into the editor
 * and _pendingText. OnTextChanged parses every edit and either reverts it or writes the number
 * back to Value. Completed clamps and commits, and OnUnfocused then hides the editor and shows the
 * current-culture preview. The virtual hooks let SettingsNumericSlider join the same flow.
 */
using System.Globalization;

namespace CarScannerMaui.Controls;

public partial class SettingsNumericEntry : SettingsEntryItemBase
{
    /// <summary>
    /// Last Value seen by OnValueChanged, and null until Value is first set. It feeds the label,
    /// the unfocused preview and the text restored after bad input. Its type is also the target
    /// when a parsed or clamped number is written back.
    /// </summary>
    private object? _lastValue;
    /// <summary>
    /// Strings are kept as given and formattable values in current culture, as the editor shows
    /// them. HandleCompleted commits only when the editor text equals this.
    /// </summary>
    private string _pendingText = string.Empty;
    /// <summary>
    /// Re-entry guard. While it is true, OnTextChanged ignores edits and OnValueChanged does not
    /// write the editor, so code that changes the editor or Value does not start another parse or
    /// overwrite the typed text.
    /// </summary>
    private bool _isFormatting;

    /// <summary>
    /// ApplyEntryAppearance runs here because property-changed callbacks fire only when a value
    /// differs from its default, so default colors and font would otherwise never be applied.
    /// </summary>
    public SettingsNumericEntry()
    {
        if (ValueEditor is not null)
        {
            ValueEditor.TextChanged += OnTextChanged;
            ValueEditor.Completed += HandleCompleted;
            ValueEditor.Focused += HandleFocused;
            ValueEditor.Unfocused += HandleUnfocused;
        }

        ApplyEntryAppearance();
    }

    #region 属性定义

    /// <summary>
    /// Typed as object so the bound source keeps its own numeric type or a string; TwoWay carries
    /// parsed and clamped numbers back to it.
    /// </summary>
    public static readonly BindableProperty ValueProperty =
        BindableProperty.Create(
            nameof(Value),
            typeof(object),
            typeof(SettingsNumericEntry),
            null,
            BindingMode.TwoWay,
            propertyChanged: OnValuePropertyChanged);

    /// <summary>
    /// Backs the DecimalPlaces setter. A change here only refreshes the label in this class;
    /// SettingsNumericSlider also reads it for rounding, limits and step.
    /// </summary>
    public static readonly BindableProperty NumericConfigurationProperty =
        BindableProperty.Create(
            nameof(DecimalPlaces),
            typeof(int?),
            typeof(SettingsNumericEntry),
            null,
            propertyChanged: OnNumericConfigurationChanged);

    /// <summary>
    /// Either bound may be null. Changing either one reruns OnRangeChanged, which can rewrite
    /// Value.
    /// </summary>
    public static readonly BindableProperty MinimumProperty =
        BindableProperty.Create(
            nameof(Minimum),
            typeof(decimal?),
            typeof(SettingsNumericEntry),
            null,
            propertyChanged: OnRangePropertyChanged);

    public static readonly BindableProperty MaximumProperty =
        BindableProperty.Create(
            nameof(Maximum),
            typeof(decimal?),
            typeof(SettingsNumericEntry),
            null,
            propertyChanged: OnRangePropertyChanged);

    public static readonly BindableProperty EntryTextColorProperty =
        BindableProperty.Create(
            nameof(EntryTextColor),
            typeof(Color),
            typeof(SettingsNumericEntry),
            Color.FromArgb("#707070"),
            propertyChanged: OnEntryAppearanceChanged);

    public static readonly BindableProperty EntryFontSizeProperty =
        BindableProperty.Create(
            nameof(EntryFontSize),
            typeof(double),
            typeof(SettingsNumericEntry),
            14d,
            propertyChanged: OnEntryAppearanceChanged);

    public static readonly BindableProperty EntryFontAttributesProperty =
        BindableProperty.Create(
            nameof(EntryFontAttributes),
            typeof(FontAttributes),
            typeof(SettingsNumericEntry),
            FontAttributes.None,
            propertyChanged: OnEntryAppearanceChanged);

    public static readonly BindableProperty EntryUnderlineColorProperty =
        BindableProperty.Create(
            nameof(EntryUnderlineColor),
            typeof(Color),
            typeof(SettingsNumericEntry),
            Colors.Transparent,
            propertyChanged: OnEntryAppearanceChanged);

    #endregion

    #region 方法定义

    public object? Value { set => SetValue(ValueProperty, value); }

    public int? DecimalPlaces { set => SetValue(NumericConfigurationProperty, value); }

    public decimal? Minimum { set => SetValue(MinimumProperty, value); }

    public decimal? Maximum { set => SetValue(MaximumProperty, value); }

    public Color EntryTextColor { set => SetValue(EntryTextColorProperty, value); }

    public double EntryFontSize { set => SetValue(EntryFontSizeProperty, value); }

    public FontAttributes EntryFontAttributes { set => SetValue(EntryFontAttributesProperty, value); }

    public Color EntryUnderlineColor { set => SetValue(EntryUnderlineColorProperty, value); }

    #endregion

    #region 事件回调

    protected override void OnTapped()
    {
        base.OnTapped();
        FocusEntry();
    }
    /// <summary>
    /// OnUnfocused leaves the editor hidden and disabled, so it is shown and enabled again before
    /// focus is requested.
    /// </summary>
    protected void FocusEntry()
    {
        if (ValueEditor is null)
        {
            return;
        }

        if (!ValueEditor.IsVisible)
        {
            ValueEditor.IsVisible = true;
        }

        if (!ValueEditor.IsEnabled)
        {
            ValueEditor.IsEnabled = true;
        }

        ValueEditor.Focus();
    }

    public void ShowKeyboard()
    {
        FocusEntry();
    }

    #endregion

    #region 虚函数
    protected virtual void OnEntryFocused(object? sender, FocusEventArgs e)
    {
        if (ValueEditor is not null)
        {
            ValueEditor.IsEnabled = true;
        }
    }

    protected virtual void OnUnfocused()
    {
        // Return field to preview mode
        if (ValueEditor is not null)
        {
            ValueEditor.IsEnabled = false;
            ValueEditor.IsVisible = false;
        }

        // The preview is _lastValue in current culture, or empty for null. FormatEntry then copies
        // it into _pendingText so the next Completed check compares against the text that is
        // shown; 42 gives "42" in both.
        SetEntryPreview(Convert.ToString(_lastValue, CultureInfo.CurrentCulture) ?? string.Empty);
        FormatEntry();
    }

    /// <summary>
    /// Runs on every Value change. Null and values that are neither strings nor IFormattable update
    /// _lastValue and the label, but leave _pendingText and the editor as they were.
    /// </summary>
    protected virtual void OnValueChanged(object? oldValue, object? newValue)
    {
        _lastValue = newValue;
        RefreshValueLabel();

        // Strings are not reformatted, and the editor is written only when no commit or revert is
        // in progress.
        if (newValue is string text)
        {
            _pendingText = text;
            if (!_isFormatting && ValueEditor is not null)
            {
                ValueEditor.Text = text;
            }

            return;
        }

        if (newValue is IFormattable formattable)
        {
            // The pending text and the editor both get current-culture text. For 1.5m under
            // de-DE, both are "1,5".
            _pendingText = formattable.ToString(null, CultureInfo.CurrentCulture);
            if (!_isFormatting && ValueEditor is not null)
            {
                ValueEditor.Text = formattable.ToString(null, CultureInfo.CurrentCulture);
            }
        }
    }   

    /// <summary>
    /// Only a value that TryParseValue reads and ClampValue changes is rewritten, converted to
    /// _lastValue's type, or to decimal when there is none.
    /// </summary>
    protected virtual void OnRangeChanged()
    {
        // Clamp current value against the new range if needed
        if (TryParseValue(out var numeric))
        {
            var clamped = ClampValue(numeric);
            if (!numeric.Equals(clamped))
            {
                Value = Convert.ChangeType(clamped, _lastValue?.GetType() ?? typeof(decimal));
            }
        }
    }

    protected virtual void OnDecimalPlacesChanged()
    {
        RefreshValueLabel();
    }

    /// <summary>
    /// Runs on every edit. Rejected text is replaced by _lastValue.ToString() under the guard, so
    /// that write does not come back here. Accepted text is converted to GetValueType(_lastValue)
    /// and stored in Value, which runs OnValueChanged.
    /// </summary>
    protected virtual void OnTextChanged(object? sender, TextChangedEventArgs e)
    {
        if (_isFormatting)
        {
            return;
        }

        if (!TryParseInput(e.NewTextValue, out var numeric))
        {
            // Reject invalid input
            _isFormatting = true;
            ValueEditor!.Text = _lastValue?.ToString() ?? string.Empty;
            _isFormatting = false;
            return;
        }

        Value = Convert.ChangeType(numeric, GetValueType(_lastValue));
    }
 
    /// <summary>
    /// While focused the editor shows the pending text; otherwise it shows the current-culture
    /// preview of _lastValue. Text is written only on an ordinal difference, since each write
    /// raises TextChanged.
    /// </summary>
    protected virtual void UpdateEntryText()
    {
        if (ValueEditor is null)
        {
            return;
        }

        if (ValueEditor.IsFocused)
        {
            if (!string.Equals(ValueEditor.Text, _pendingText, StringComparison.Ordinal))
            {
                ValueEditor.Text = _pendingText;
            }
            return;
        }

        var preview = Convert.ToString(_lastValue, CultureInfo.CurrentCulture) ?? string.Empty;
        if (!string.Equals(ValueEditor.Text, preview, StringComparison.Ordinal))
        {
            ValueEditor.Text = preview;
        }
    }

    protected void SetEntryPreview(string text)
    {
        if (ValueEditor is null)
        {
            return;
        }

        if (!string.Equals(ValueEditor.Text, text, StringComparison.Ordinal))
        {
            ValueEditor.Text = text;
        }
    }

    /// <summary>
    /// Puts the editor's placeholder, or empty when it has none, into its text.
    /// </summary>
    protected void SetEntryPreview(double value)
    {
        if (ValueEditor is null)
        {
            return;
        }

        var placeholder = ValueEditor.Placeholder ?? string.Empty;
        if (!string.Equals(ValueEditor.Text, placeholder, StringComparison.Ordinal))
        {
            ValueEditor.Text = placeholder;
        }
    }

    protected void FormatEntry()
    {
        if (ValueEditor is null)
        {
            return;
        }

        var text = ValueEditor.Text ?? string.Empty;
        if (!string.Equals(text, _pendingText, StringComparison.Ordinal))
        {
            _pendingText = text;
        }
    }


    #endregion

    #region 私有方法

    /// <summary>
    /// If the editor text differs from _pendingText, Completed returns early and the editor stays
    /// open.
    /// </summary>
    private void HandleCompleted(object? sender, EventArgs e)
    {
        // Commit current input and restore preview appearance
        var formatted = ValueEditor?.Text ?? string.Empty;
        if (!string.Equals(formatted, _pendingText, StringComparison.Ordinal))
        {
            return;
        }

        if (TryParsePending(out var numeric))
        {
            // With the guard set, storing the clamped number does not push its text into the
            // editor. ReleaseEntry then runs OnUnfocused, which replaces the text with the
            // preview.
            _isFormatting = true;
            try
            {
                var clamped = ClampValue(numeric);

                Value = clamped;

                ReleaseEntry();
            }
            finally
            {
                _isFormatting = false;
            }
        }

        // This second pass re-reads the stored value, writes it back and releases again. It also
        // runs when the pending text did not parse.
        if (ValueEditor is not null)
        {
            if (TryParseValue(out var normalized))
            {
                Value = normalized;
            }
        }

        ReleaseEntry();
    }

    private void HandleFocused(object? sender, FocusEventArgs e)
    {
        OnEntryFocused(sender, e);
    }

    private void HandleUnfocused(object? sender, FocusEventArgs e)
    {
        OnUnfocused();
    }

    /// <summary>
    /// Goes through the virtual OnUnfocused, so an override such as the slider hiding itself runs
    /// on commit as well as on focus loss.
    /// </summary>
    private void ReleaseEntry()
    {
        OnUnfocused();
    }

    private static void OnValuePropertyChanged(BindableObject bindable, object? oldValue, object? newValue)
    {
        if (bindable is SettingsNumericEntry item)
        {
            item.OnValueChanged(oldValue, newValue);
        }
    }

    private static void OnNumericConfigurationChanged(BindableObject bindable, object? oldValue, object? newValue)
    {
        if (bindable is SettingsNumericEntry item)
        {
            item.OnDecimalPlacesChanged();
        }
    }

    private static void OnRangePropertyChanged(BindableObject bindable, object? oldValue, object? newValue)
    {
        if (bindable is SettingsNumericEntry item)
        {
            item.OnRangeChanged();
        }
    }

    private static void OnEntryAppearanceChanged(BindableObject bindable, object? oldValue, object? newValue)
    {
        if (bindable is SettingsNumericEntry item)
        {
            item.ApplyEntryAppearance();
        }
    }

    /// <summary>
    /// Label text by type: null gives empty and strings pass through. IFormattable uses current
    /// culture, so 1234.5 under fr-FR gives "1234,5". Any other object uses invariant
    /// Convert.ToString.
    /// </summary>
    private void RefreshValueLabel()
    {
        if (_lastValue is null)
        {
            ManualValueText = string.Empty;
            return;
        }

        if (_lastValue is string text)
        {
            ManualValueText = text;
            return;
        }

        if (_lastValue is IFormattable formattable)
        {
            ManualValueText = formattable.ToString(null, CultureInfo.CurrentCulture);
            return;
        }

        ManualValueText = Convert.ToString(_lastValue, CultureInfo.InvariantCulture) ?? string.Empty;
    }

    /// <summary>
    /// Null colors keep the control's current color. Editor text is end-aligned and vertically
    /// centered, and the divider takes the underline color, which is transparent by default.
    /// </summary>
    private void ApplyEntryAppearance()
    {
        if (ValueLabel is not null)
        {
            ValueLabel.TextColor = (Color)GetValue(EntryTextColorProperty) ?? ValueLabel.TextColor;
            ValueLabel.FontSize = (double)GetValue(EntryFontSizeProperty);
            ValueLabel.FontAttributes = (FontAttributes)GetValue(EntryFontAttributesProperty);
        }

        if (ValueEditor is not null)
        {
            ValueEditor.TextColor = (Color)GetValue(EntryTextColorProperty) ?? ValueEditor.TextColor;
            ValueEditor.FontSize = (double)GetValue(EntryFontSizeProperty);
            ValueEditor.FontAttributes = (FontAttributes)GetValue(EntryFontAttributesProperty);
            ValueEditor.HorizontalTextAlignment = TextAlignment.End;
            ValueEditor.VerticalTextAlignment = TextAlignment.Center;
        }

        if (BottomDivider is not null)
        {
            BottomDivider.BackgroundColor = (Color)GetValue(EntryUnderlineColorProperty) ?? BottomDivider.BackgroundColor;
        }
    }

    #endregion
}
