namespace CarScannerMaui.Controls;

/// <summary>The long text editor's bindable properties (as SettingsLongTextEntry's) and its sync state.</summary>
public partial class SettingsLongTextEditor
{
    /// <summary>
    /// Value starts as an empty string, not null, and binds TwoWay so typed text flows back.
    /// </summary>
    public static readonly BindableProperty ValueProperty =
        BindableProperty.Create(nameof(Value), typeof(string), typeof(SettingsLongTextEditor), string.Empty, BindingMode.TwoWay, propertyChanged: OnValueChanged);

    /// <summary>
    /// Every look property of the editor goes to the one OnAppearanceChanged handler.
    /// </summary>
    public static readonly BindableProperty EntryPlaceholderProperty =
        BindableProperty.Create(nameof(EntryPlaceholder), typeof(string), typeof(SettingsLongTextEditor), string.Empty, propertyChanged: OnAppearanceChanged);

    /// <summary>
    /// The placeholder and the typed text default to the same grey, so they look alike until one of
    /// them is set.
    /// </summary>
    public static readonly BindableProperty EntryPlaceholderColorProperty =
        BindableProperty.Create(nameof(EntryPlaceholderColor), typeof(Color), typeof(SettingsLongTextEditor), Color.FromArgb("#707070"), propertyChanged: OnAppearanceChanged);

    public static readonly BindableProperty EntryTextColorProperty =
        BindableProperty.Create(nameof(EntryTextColor), typeof(Color), typeof(SettingsLongTextEditor), Color.FromArgb("#707070"), propertyChanged: OnAppearanceChanged);

    public static readonly BindableProperty EntryFontSizeProperty =
        BindableProperty.Create(nameof(EntryFontSize), typeof(double), typeof(SettingsLongTextEditor), 14d, propertyChanged: OnAppearanceChanged);

    public static readonly BindableProperty EntryFontAttributesProperty =
        BindableProperty.Create(nameof(EntryFontAttributes), typeof(FontAttributes), typeof(SettingsLongTextEditor), FontAttributes.None, propertyChanged: OnAppearanceChanged);

    /// <summary>
    /// Because the underline defaults to Transparent, none shows unless a colour is given.
    /// </summary>
    public static readonly BindableProperty EntryUnderlineColorProperty =
        BindableProperty.Create(nameof(EntryUnderlineColor), typeof(Color), typeof(SettingsLongTextEditor), Colors.Transparent, propertyChanged: OnAppearanceChanged);

    /// <summary>Set while typed text is copied into Value, or Value into the entry.</summary>
    private bool _isSyncing;
}
