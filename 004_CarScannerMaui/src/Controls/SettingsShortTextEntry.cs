/*
 * A settings row that shows its value as a label and turns into a text entry when tapped. A tap
 * calls FocusEntry, which hides the label, shows the entry with the cursor at the end, and focuses
 * it. Losing focus reverses this through ReleaseEntry. Each keystroke writes Value into
 * ValueProperty. OnValueChanged copies an outside value into the entry only while the entry isn't
 * focused, so it never overwrites what the user is typing. Blank text makes the label show the
 * placeholder in the placeholder colour.
 */
namespace CarScannerMaui.Controls
{
    public partial class SettingsShortTextEntry : SettingsEntryItemBase
    {
        public string Value
        {
            set => SetEntryText(value);
        }

        public string Placeholder
        {
            set => EntryControl.Placeholder = value;
        }

        public Color PlaceholderColor
        {
            set => EntryControl.PlaceholderColor = value;
        }

        public Color EntryTextColor
        {
            set => EntryControl.TextColor = value;
        }

        public double EntryMinWidth
        {
            set => EntryControl.MinimumWidthRequest = value;
        }

        public double EntryFontSize
        {
            set => EntryControl.FontSize = value;
        }

        public FontAttributes EntryFontAttributes
        {
            set => EntryControl.FontAttributes = value;
        }

        public Keyboard KeyboardType
        {
            set => EntryControl.Keyboard = value;
        }

        public Color EntryUnderlineColor
        {
            set => EntryUnderlineView.Color = value;
        }

        public SettingsShortTextEntry()
        {
            EntryControl.TextChanged += HandleTextChanged;
            EntryControl.Unfocused += HandleUnfocused;
        }

        protected override void OnTapped()
        {
            FocusEntry();
        }

        private void FocusEntry()
        {
            IsEntryFocused = true;
            ValueLabel.IsVisible = false;
            EntryArea.IsVisible = true;
            // Puts the cursor after the last character. If the text is null, the cursor goes to 0.
            EntryControl.CursorPosition = EntryControl.Text?.Length ?? 0;
            // While editing, the underline takes the text colour; ReleaseEntry sets it back to the
            // placeholder colour.
            EntryUnderlineView.Color = EntryControl.TextColor;
            EntryControl.Focus();
        }

        private void HandleTextChanged(object? sender, TextChangedEventArgs e)
        {
            // Typed text goes back through SetEntryText into ValueProperty, so bindings on Value
            // see every edit.
            Value = e.NewTextValue;
        }

        private void HandleUnfocused(object? sender, FocusEventArgs e)
        {
            ReleaseEntry();
        }

        private void ReleaseEntry()
        {
            IsEntryFocused = false;
            EntryArea.IsVisible = false;
            ValueLabel.IsVisible = true;
            EntryUnderlineView.Color = EntryControl.PlaceholderColor;
            RefreshValueLabel();
        }

        private static void OnValueChanged(BindableObject bindable, object? oldValue, object? newValue)
        {
            var control = (SettingsShortTextEntry)bindable;
            var value = newValue as string ?? string.Empty;

            // Example: if the value becomes "abc" while the user is typing "ab", the entry keeps
            // "ab". The label still refreshes from the entry's own text.
            if (!control.EntryControl.IsFocused &&
                control.EntryControl.Text != value)
            {
                control.EntryControl.Text = value;
            }

            control.RefreshValueLabel();
        }

        private static void OnAppearanceChanged(BindableObject bindable, object? oldValue, object? newValue)
        {
            ((SettingsShortTextEntry)bindable).ApplyAppearance();
        }

        private void SetEntryText(string? text)
        {
            // A null value is stored as an empty string, so the label falls back to the
            // placeholder.
            text ??= string.Empty;
            SetValue(ValueProperty, text);
        }

        private void RefreshValueLabel()
        {
            // Example: if the entry text is "  ", it counts as blank, so the label shows the
            // placeholder rather than the spaces.
            ValueLabel.Text = string.IsNullOrWhiteSpace(EntryControl.Text) ? EntryControl.Placeholder : EntryControl.Text;
            ValueLabel.TextColor = string.IsNullOrWhiteSpace(EntryControl.Text) ? EntryControl.PlaceholderColor : EntryControl.TextColor;
        }

        private void ApplyAppearance()
        {
            RefreshValueLabel();
        }
    }
}
