namespace CarScannerMaui.Controls
{
    /// <summary>The short text row's value property and editing state.</summary>
    public partial class SettingsShortTextEntry
    {
        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create(nameof(Value), typeof(string), typeof(SettingsShortTextEntry), string.Empty, BindingMode.TwoWay, propertyChanged: OnValueChanged);

        /// <summary>True while the entry is shown for editing.</summary>
        public bool IsEntryFocused { get; private set; }
    }
}
