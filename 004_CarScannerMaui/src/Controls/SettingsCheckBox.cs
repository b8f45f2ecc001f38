/*
 * Settings row with a drawn check box. A bool Value, bound two-way by default, is toggled by taps
 * and rendered by a private IDrawable on the inherited CheckboxView. Changing Value or
 * CheckboxColor only invalidates that view, and the drawable reads both back from the bindable
 * store during Draw. A tap on a row that is not read-only flips Value and then raises
 * CheckedChanged with the new state.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace CarScannerMaui.Controls
{
    public class SettingsCheckBox : SettingsItemBase
    {
        public SettingsCheckBox() : base()
        {
            ArrowLabel.IsVisible = false;
            CheckboxView.IsVisible = true;
            CheckboxView.Drawable = new CheckBoxDrawable(this);
            // Forces a first draw so the unchecked box appears before any value is set.
            UpdateVisualState();
        }

        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create(
                nameof(Value),
                typeof(bool),
                typeof(SettingsCheckBox),
                false,
                BindingMode.TwoWay,
                propertyChanged: OnValueChanged);

        public static readonly BindableProperty CheckboxColorProperty =
            BindableProperty.Create(
                nameof(CheckboxColor),
                typeof(Color),
                typeof(SettingsCheckBox),
                Color.FromArgb("#4CAF50"),
                propertyChanged: OnCheckboxColorChanged);

        public bool Value { set => SetValue(ValueProperty, value); }

        /// <summary>
        /// IsChecked and Color alias Value and CheckboxColor, giving getters over the same bindable
        /// stores.
        /// </summary>
        public bool IsChecked { get => (bool)GetValue(ValueProperty); set => Value = value; }

        public Color Color { get => (Color)GetValue(CheckboxColorProperty); set => CheckboxColor = value; }

        public event EventHandler<CheckedChangedEventArgs> CheckedChanged;

        public Color CheckboxColor
        {
            set => SetValue(CheckboxColorProperty, value);
        }
        protected override void OnTapped()
        {
            // A read-only row neither toggles nor raises CheckedChanged. base.OnTapped is skipped
            // too, so the Tapped event is not raised either.
            if (ReadOnly)
                return;
            base.OnTapped();
            bool newValue = !(bool)GetValue(ValueProperty);
            Value = newValue;
            // Raised after Value is stored, so handlers that read IsChecked see the new state.
            CheckedChanged?.Invoke(this, new(newValue));
        }

        private static void OnValueChanged(
            BindableObject bindable,
            object oldValue,
            object newValue)
        {
            ((SettingsCheckBox)bindable).UpdateVisualState();
        }

        private static void OnCheckboxColorChanged(
            BindableObject bindable,
            object oldValue,
            object newValue)
        {
            ((SettingsCheckBox)bindable).CheckboxView.Invalidate();
        }

        private void UpdateVisualState()
        {
            CheckboxView.Invalidate();
        }

        private sealed class CheckBoxDrawable : IDrawable
        {
            public CheckBoxDrawable(SettingsCheckBox owner)
            {
                _owner = owner;
            }

            public void Draw(ICanvas canvas, RectF dirtyRect)
            {
                // Draws a square centred in the area. For a 40 by 24 rect at the origin, size is
                // 24, x is 8 and y is 0.
                float size = Math.Min(dirtyRect.Width, dirtyRect.Height);
                float x = dirtyRect.X + (dirtyRect.Width - size) / 2;
                float y = dirtyRect.Y + (dirtyRect.Height - size) / 2;

                // A disabled row is drawn grey regardless of CheckboxColor.
                canvas.FillColor = _owner.IsDisabled
                    ? Colors.LightGray
                    : (Color)_owner.GetValue(CheckboxColorProperty);

                canvas.FillRectangle(x, y, size, size);

                canvas.StrokeColor = Colors.White;
                canvas.StrokeSize = 2;

                if ((bool)_owner.GetValue(ValueProperty))
                {
                    // The tick is two white strokes placed as fractions of size, so it scales with
                    // the square.
                    canvas.DrawLine(x + size * 0.25f, y + size * 0.55f, x + size * 0.45f, y + size * 0.7f);
                    canvas.DrawLine(x + size * 0.45f, y + size * 0.7f, x + size * 0.75f, y + size * 0.3f);
                }
            }

            private readonly SettingsCheckBox _owner;
        }
    }
}
