/*
 * Settings row that acts as a plain action. The inherited arrow label is hidden, and ArrowColor
 * and ArrowFontSize are pushed onto that label whenever either one changes.
 */
using Microsoft.Maui.Graphics;

namespace CarScannerMaui.Controls
{
    public class SettingsAction : SettingsItemBase
    {
        public SettingsAction() : base()
        {
            ArrowLabel.IsVisible = false;
        }

        // Bindable properties
        public static readonly BindableProperty ArrowColorProperty =
            BindableProperty.Create(
                nameof(ArrowColor),
                typeof(Color),
                typeof(SettingsAction),
                Colors.LightGray,
                propertyChanged: OnArrowStyleChanged);

        public static readonly BindableProperty ArrowFontSizeProperty =
            BindableProperty.Create(
                nameof(ArrowFontSize),
                typeof(double),
                typeof(SettingsAction),
                14d,
                propertyChanged: OnArrowStyleChanged);

        public Color ArrowColor
        {
            set => SetValue(ArrowColorProperty, value);
        }

        public double ArrowFontSize
        {
            set => SetValue(ArrowFontSizeProperty, value);
        }

        private static void OnArrowStyleChanged(
            BindableObject bindable,
            object oldValue,
            object newValue)
        {
            ((SettingsAction)bindable).ApplyArrowStyle();
        }

        /// <summary>
        /// Re-reads both bindable values each time, so changing one property never resets the
        /// other. Nothing runs until one of them is set away from its default, so until then the
        /// label keeps its own style.
        /// </summary>
        private void ApplyArrowStyle()
        {
            ArrowLabel.FontSize = (double)GetValue(ArrowFontSizeProperty);
            ArrowLabel.TextColor = (Color)GetValue(ArrowColorProperty);
        }
    }
}
