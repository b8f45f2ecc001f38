/*
 * Settings row whose value is a color chosen in a picker dialog. Tapping a row that is not
 * read-only opens ColorPickerDialog seeded with the current color. A non-null result is converted
 * to a MAUI Color and stored in Value. Any change to Value, ValueFontSize or ValueFontAttributes
 * reapplies all three to the inherited ValueLabel, whose text color shows the chosen color.
 */
using ColorPicker;
using System;

namespace CarScannerMaui.Controls
{
    public class SettingsColorPicker : SettingsItemBase
    {
        public SettingsColorPicker() : base()
        {

        }

        #region Properties

        /// <summary>
        /// Defaults to Transparent, so the value label's text is invisible until a color is set.
        /// </summary>
        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create(
                nameof(Value),
                typeof(Color),
                typeof(SettingsColorPicker),
                Colors.Transparent,
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: OnValueChanged);

        public static readonly BindableProperty ValueFontSizeProperty =
            BindableProperty.Create(
                nameof(ValueFontSize),
                typeof(double),
                typeof(SettingsColorPicker),
                14d,
                propertyChanged: OnValueAppearanceChanged);

        public static readonly BindableProperty ValueFontAttributesProperty =
            BindableProperty.Create(
                nameof(ValueFontAttributes),
                typeof(FontAttributes),
                typeof(SettingsColorPicker),
                FontAttributes.Bold,
                propertyChanged: OnValueAppearanceChanged);

        public Color Value { set => SetValue(ValueProperty, value); }
        public double ValueFontSize { set => SetValue(ValueFontSizeProperty, value); }
        public FontAttributes ValueFontAttributes { set => SetValue(ValueFontAttributesProperty, value); }
        #endregion

        #region Methods
        /// <summary>
        /// Declared async void because it overrides a void hook. The base Tapped event fires before
        /// the dialog opens.
        /// </summary>
        protected override async void OnTapped()
        {
            if (ReadOnly)
                return;
            base.OnTapped();

            var nativeColor = await ColorPickerDialog.OpenAsync((Color)GetValue(ValueProperty));
            // A null result leaves Value unchanged. The components are cast to float channels for
            // the Color constructor.
            if (nativeColor != null)
                ApplyValue(new Color((float)nativeColor.R, (float)nativeColor.G, (float)nativeColor.B, (float)nativeColor.A));
        }

        private static void OnValueChanged(
            BindableObject bindable,
            object oldValue,
            object newValue)
        {
            SettingsColorPicker source = (SettingsColorPicker)bindable;
            source.ApplyValueAppearance();
        }

        private static void OnValueAppearanceChanged(
            BindableObject bindable,
            object oldValue,
            object newValue)
        {
            ((SettingsColorPicker)bindable).ApplyValueAppearance();
        }

        private void ApplyValue(Color color)
        {
            Value = color;
            // Raised explicitly because SetValue reports no change when the picked color equals
            // the current one.
            OnPropertyChanged(nameof(Value));
        }

        private void ApplyValueAppearance()
        {
            ValueLabel.FontSize = (double)GetValue(ValueFontSizeProperty);
            ValueLabel.FontAttributes = (FontAttributes)GetValue(ValueFontAttributesProperty);
            ValueLabel.TextColor = (Color)GetValue(ValueProperty);
        }
        #endregion
    }
}
