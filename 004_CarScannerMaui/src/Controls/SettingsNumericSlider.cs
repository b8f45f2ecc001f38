#if ANDROID
using Microsoft.Maui.Platform;
#endif

namespace CarScannerMaui.Controls;

public class SettingsNumericSlider : SettingsNumericEntry
{
    public SettingsNumericSlider()
    {
        if (SliderControl is not null)
        {
            SliderControl.ValueChanged += HandleSliderValueChanged;
        }
    }

    #region 属性定义

    public static readonly BindableProperty SliderStepProperty =
        BindableProperty.Create(
            nameof(SliderStep),
            typeof(double?),
            typeof(SettingsNumericSlider),
            null,
            propertyChanged: OnSliderAppearanceChanged);

    public static readonly BindableProperty SliderMinimumTrackColorProperty =
        BindableProperty.Create(
            nameof(SliderMinimumTrackColor),
            typeof(Color),
            typeof(SettingsNumericSlider),
            Colors.Transparent,
            propertyChanged: OnSliderAppearanceChanged);

    public static readonly BindableProperty SliderMaximumTrackColorProperty =
        BindableProperty.Create(
            nameof(SliderMaximumTrackColor),
            typeof(Color),
            typeof(SettingsNumericSlider),
            Color.FromArgb("#24292E"),
            propertyChanged: OnSliderAppearanceChanged);

    public static readonly BindableProperty SliderThumbColorProperty =
        BindableProperty.Create(
            nameof(SliderThumbColor),
            typeof(Color),
            typeof(SettingsNumericSlider),
            Color.FromArgb("#24292E"),
            propertyChanged: OnSliderAppearanceChanged);

    #endregion

    #region 方法定义

    public double? SliderStep { set => SetValue(SliderStepProperty, value); }

    public Color SliderMinimumTrackColor { set => SetValue(SliderMinimumTrackColorProperty, value); }

    public Color SliderMaximumTrackColor { set => SetValue(SliderMaximumTrackColorProperty, value); }

    public Color SliderThumbColor { set => SetValue(SliderThumbColorProperty, value); }

    #endregion

    #region 事件回调

    protected override void OnTapped()
    {
        base.OnTapped();
        ShowSlider();
    }

    protected override void OnEntryFocused(object? sender, FocusEventArgs e)
    {
        base.OnEntryFocused(sender, e);
        ShowSlider();
    }

    protected override void OnUnfocused()
    {
        base.OnUnfocused();
        HideSlider();
    }

    protected override void OnValueChanged(object? oldValue, object? newValue)
    {
        base.OnValueChanged(oldValue, newValue);
        UpdateSliderValue();
    }

    protected override void OnRangeChanged()
    {
        base.OnRangeChanged();
        UpdateSliderLimits();
    }

    protected override void OnDecimalPlacesChanged()
    {
        base.OnDecimalPlacesChanged();
        UpdateSliderLimits();
    }

    protected override void OnParentSet()
    {
        base.OnParentSet();
        ApplySliderAppearance();
    }

    #endregion

    #region 私有方法

    private void ShowSlider()
    {
        if (SliderControl is null)
        {
            return;
        }

        SliderControl.IsVisible = true;
        SliderControl.IsEnabled = true;
        UpdateSliderValue();
    }

    private void HideSlider()
    {
        if (SliderControl is null)
        {
            return;
        }

        SliderControl.IsVisible = false;
        SliderControl.IsEnabled = false;
    }

    private void HandleSliderValueChanged(object? sender, ValueChangedEventArgs e)
    {
        if (DeviceInfo.Platform == DevicePlatform.WinUI)
        {
            return;
        }

        CommitSliderValue();
    }

    private void CommitSliderValue()
    {
        if (SliderControl is null)
        {
            return;
        }

        var decimals = Math.Max((int?)GetValue(NumericConfigurationProperty) ?? 0, 0);
        var value = Math.Round(SliderControl.Value, decimals, MidpointRounding.AwayFromZero);

        decimal retVal = (decimal)value;
        var minimum = (decimal?)GetValue(MinimumProperty);
        var maximum = (decimal?)GetValue(MaximumProperty);
        
        if (retVal < minimum)       
            retVal = minimum.Value;
        if (retVal > maximum)      
            retVal = maximum.Value;

        Value = retVal;

    }

    private void UpdateSliderValue()
    {
        if (SliderControl is null)
        {
            return;
        }

        var current = GetValue(ValueProperty);
        var numeric = 0.0;
        if (current is decimal decimalValue)
        {
            numeric = (double)decimalValue;
        }
        else if (current is double doubleValue)
        {
            numeric = doubleValue;
        }
        else if (current is int intValue)
        {
            numeric = intValue;
        }
        else if (current is string stringValue && double.TryParse(stringValue, out var parsed))
        {
            numeric = parsed;
        }

        var clamped = Math.Min(SliderControl.Maximum, Math.Max(SliderControl.Minimum, numeric));
        if (Math.Abs(SliderControl.Value - clamped) > double.Epsilon)
        {
            SliderControl.Value = clamped;
        }
    }

    private void UpdateSliderLimits()
    {
        if (SliderControl is null)
        {
            return;
        }

        var minimum = (double?)(decimal?)GetValue(MinimumProperty) ?? 0d;
        var maximum = (double?)(decimal?)GetValue(MaximumProperty) ?? 1d;

        if (maximum < minimum)
        {
            (minimum, maximum) = (maximum, minimum);
        }

        SliderControl.Minimum = minimum;
        SliderControl.Maximum = maximum;
    }
    private static void OnSliderAppearanceChanged(BindableObject bindable, object? oldValue, object? newValue)
    {
        if (bindable is SettingsNumericSlider item)
        {
            item.ApplySliderAppearance();
        }
    }

    private void ApplySliderAppearance()
    {
        if (SliderControl is null)
        {
            return;
        }

        if (!SliderControl.IsInitialized)
        {
            SliderControl.Loaded += async (s, e) =>
            {
                await Task.Yield();
                ApplySliderAppearance();
            };
            return;
        }

        UpdateSliderLimits();
        UpdateSliderValue();
        var step = (double?)GetValue(SliderStepProperty);
        if (step is null)
        {
            var decimals = Math.Max((int?)GetValue(NumericConfigurationProperty) ?? 0, 0);
            step = decimals > 0 ? Math.Pow(10, -decimals) : 1d;
        }

        SliderControl.StepFrequency = Math.Max(step.Value, double.Epsilon);
        SliderControl.MinimumTrackColor = (Color)GetValue(SliderMinimumTrackColorProperty) ?? SliderControl.MinimumTrackColor;
        SliderControl.MaximumTrackColor = (Color)GetValue(SliderMaximumTrackColorProperty) ?? SliderControl.MaximumTrackColor;
        SliderControl.ThumbColor = (Color)GetValue(SliderThumbColorProperty) ?? SliderControl.ThumbColor;
        SliderControl.BackgroundColor = Colors.Transparent;

#if ANDROID
        var thumb = SliderControl.Handler?.PlatformView as AndroidX.AppCompat.Widget.AppCompatSeekBar;
        if (thumb is not null)
        {
            thumb.ThumbDrawable?.SetColorFilter(((Color)GetValue(SliderThumbColorProperty))?.ToPlatform() ?? Colors.LightGray.ToPlatform(), Android.Graphics.PorterDuff.Mode.SrcAtop);
            thumb.SetPadding(0, 0, 0, 0);
            thumb.SetMinimumHeight(0);
        }
#endif
    }

    #endregion
}
