using Microsoft.Maui.Handlers;

namespace CarScannerMaui.Controls;

public class SettingsLongTextEntry : SettingsVerticalItemBase
{
    public SettingsLongTextEntry()
    {
        if (ValueEditor is not null)
        {
            ValueEditor.TextChanged += HandleTextChanged;
            ValueEditor.Unfocused += HandleUnfocused;
        }

        ApplyAppearance();
        RefreshValueLabel();
    }

    #region 属性定义

    public static readonly BindableProperty ValueProperty =
        BindableProperty.Create(nameof(Value), typeof(string), typeof(SettingsLongTextEntry), string.Empty,
            BindingMode.TwoWay, propertyChanged: OnValueChanged);

    public static readonly BindableProperty EntryPlaceholderProperty =
        BindableProperty.Create(nameof(EntryPlaceholder), typeof(string), typeof(SettingsLongTextEntry), string.Empty);

    public static readonly BindableProperty EntryPlaceholderColorProperty =
        BindableProperty.Create(nameof(EntryPlaceholderColor), typeof(Color), typeof(SettingsLongTextEntry), Color.FromArgb("#707070"),
            propertyChanged: OnAppearanceChanged);

    public static readonly BindableProperty EntryTextColorProperty =
        BindableProperty.Create(nameof(EntryTextColor), typeof(Color), typeof(SettingsLongTextEntry), Color.FromArgb("#707070"),
            propertyChanged: OnAppearanceChanged);

    public static readonly BindableProperty EntryFontSizeProperty =
        BindableProperty.Create(nameof(EntryFontSize), typeof(double), typeof(SettingsLongTextEntry), 14d,
            propertyChanged: OnAppearanceChanged);

    public static readonly BindableProperty EntryFontAttributesProperty =
        BindableProperty.Create(nameof(EntryFontAttributes), typeof(FontAttributes), typeof(SettingsLongTextEntry), FontAttributes.None,
            propertyChanged: OnAppearanceChanged);

    public static readonly BindableProperty EntryUnderlineColorProperty =
        BindableProperty.Create(nameof(EntryUnderlineColor), typeof(Color), typeof(SettingsLongTextEntry), Colors.Transparent,
            propertyChanged: OnAppearanceChanged);

    #endregion

    #region 方法定义

    public string Value { set => SetValue(ValueProperty, value); }

    public string EntryPlaceholder { set => SetValue(EntryPlaceholderProperty, value); }

    public Color EntryPlaceholderColor { set => SetValue(EntryPlaceholderColorProperty, value); }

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

    #endregion

    #region 私有方法

    private void FocusEntry()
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

    private void HandleTextChanged(object? sender, TextChangedEventArgs e)
    {
        var updatedValue = ValueEditor?.Text ?? string.Empty;
        if (!string.Equals((string)GetValue(ValueProperty), updatedValue, StringComparison.Ordinal))
        {
            Value = updatedValue;
        }
    }

    private void HandleUnfocused(object? sender, FocusEventArgs e)
    {
        ReleaseEntry();
    }

    private void ReleaseEntry()
    {
        if (ValueEditor is not null)
        {
            ValueEditor.IsVisible = false;
            ValueEditor.IsEnabled = false;
        }
    }

    private static void OnValueChanged(BindableObject bindable, object? oldValue, object? newValue)
    {
        if (bindable is SettingsLongTextEntry item)
        {
            item.RefreshValueLabel();
        }
    }

    private static void OnAppearanceChanged(BindableObject bindable, object? oldValue, object? newValue)
    {
        if (bindable is SettingsLongTextEntry item)
        {
            item.ApplyAppearance();
        }
    }

    private void SetEntryText(string text)
    {
        if (ValueEditor is null)
        {
            return;
        }

        if (!string.Equals(ValueEditor.Text, text, StringComparison.Ordinal))
        {
            ValueEditor.Text = text;

            var length = ValueEditor.Text?.Length ?? 0;
            TryApplyPlatformCursor(length);
        }
    }

    private void RefreshValueLabel()
    {
        SetEntryText((string)GetValue(ValueProperty) ?? string.Empty);
    }

    private void ApplyAppearance()
    {
        if (ValueLabel is not null)
        {
            ValueLabel.TextColor = (Color)GetValue(EntryTextColorProperty) ?? ValueLabel.TextColor;
            ValueLabel.FontSize = (double)GetValue(EntryFontSizeProperty);
            ValueLabel.FontAttributes = (FontAttributes)GetValue(EntryFontAttributesProperty);
            ValueLabel.VerticalTextAlignment = TextAlignment.Center;
        }

        if (ValueEditor is not null)
        {
            ValueEditor.Placeholder = (string)GetValue(EntryPlaceholderProperty) ?? string.Empty;
            ValueEditor.PlaceholderColor = (Color)GetValue(EntryPlaceholderColorProperty) ?? ValueEditor.PlaceholderColor;
            ValueEditor.TextColor = (Color)GetValue(EntryTextColorProperty) ?? ValueEditor.TextColor;
            ValueEditor.FontSize = (double)GetValue(EntryFontSizeProperty);
            ValueEditor.FontAttributes = (FontAttributes)GetValue(EntryFontAttributesProperty);
            ValueEditor.HorizontalTextAlignment = TextAlignment.Start;
            ValueEditor.VerticalTextAlignment = TextAlignment.Start;
            ValueEditor.Background = Colors.Transparent;
            ValueEditor.HasBorder = false;
            ValueEditor.AutoSize = EditorAutoSizeOption.Disabled;
            ValueEditor.Margin = new Thickness(0, 0);
            ValueEditor.CursorPosition = ValueEditor.Text?.Length ?? 0;
            ValueEditor.SelectionLength = 0;

#if ANDROID
            ConfigureAndroidEditor();
#endif
        }

        if (BottomDivider is not null)
        {
            BottomDivider.BackgroundColor = (Color)GetValue(EntryUnderlineColorProperty) ?? BottomDivider.BackgroundColor;
        }
    }

    #endregion
}
