using System.Windows.Input;

namespace CarScannerMaui.Controls;

/// <summary>The settings row's bindable properties and the state its derived rows read.</summary>
public partial class SettingsItemBase
{
    /// <summary>
    /// Command and CommandParameter are plain one-way properties, with no changed handler, so
    /// setting them never touches the row's views.
    /// </summary>
    public static readonly BindableProperty CommandProperty =
        BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(SettingsItemBase));

    public static readonly BindableProperty CommandParameterProperty =
        BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(SettingsItemBase));

    /// <summary>
    /// The long-press pair is kept apart from Command, so a row can have one action for a tap and
    /// another for a hold.
    /// </summary>
    public static readonly BindableProperty LongPressCommandProperty =
        BindableProperty.Create(nameof(LongPressCommand), typeof(ICommand), typeof(SettingsItemBase));

    public static readonly BindableProperty LongPressCommandParameterProperty =
        BindableProperty.Create(nameof(LongPressCommandParameter), typeof(object), typeof(SettingsItemBase));

    /// <summary>
    /// A Title change goes to OnTitleChanged, while its colour, size and attributes share
    /// OnTitleAppearanceChanged, so a change to any of the three restyles the title as a whole.
    /// </summary>
    public static readonly BindableProperty TitleProperty =
        BindableProperty.Create(nameof(Title), typeof(string), typeof(SettingsItemBase), null, propertyChanged: OnTitleChanged);

    public static readonly BindableProperty TitleColorProperty =
        BindableProperty.Create(nameof(TitleColor), typeof(Color), typeof(SettingsItemBase), Colors.White, propertyChanged: OnTitleAppearanceChanged);

    public static readonly BindableProperty TitleFontSizeProperty =
        BindableProperty.Create(nameof(TitleFontSize), typeof(double), typeof(SettingsItemBase), 16d, propertyChanged: OnTitleAppearanceChanged);

    public static readonly BindableProperty TitleFontAttributesProperty =
        BindableProperty.Create(nameof(TitleFontAttributes), typeof(FontAttributes), typeof(SettingsItemBase), FontAttributes.None, propertyChanged: OnTitleAppearanceChanged);

    /// <summary>
    /// Description follows the same split as Title: text to OnDescriptionChanged, look to
    /// OnDescriptionAppearanceChanged.
    /// </summary>
    public static readonly BindableProperty DescriptionProperty =
        BindableProperty.Create(nameof(Description), typeof(string), typeof(SettingsItemBase), null, propertyChanged: OnDescriptionChanged);

    public static readonly BindableProperty DescriptionColorProperty =
        BindableProperty.Create(nameof(DescriptionColor), typeof(Color), typeof(SettingsItemBase), Colors.Gray, propertyChanged: OnDescriptionAppearanceChanged);

    public static readonly BindableProperty DescriptionFontSizeProperty =
        BindableProperty.Create(nameof(DescriptionFontSize), typeof(double), typeof(SettingsItemBase), 13d, propertyChanged: OnDescriptionAppearanceChanged);

    public static readonly BindableProperty DescriptionFontAttributesProperty =
        BindableProperty.Create(nameof(DescriptionFontAttributes), typeof(FontAttributes), typeof(SettingsItemBase), FontAttributes.None, propertyChanged: OnDescriptionAppearanceChanged);

    /// <summary>
    /// A new IconSource goes to OnIconSourceChanged, while alignment, width and height share
    /// OnIconAppearanceChanged.
    /// </summary>
    public static readonly BindableProperty IconSourceProperty =
        BindableProperty.Create(nameof(IconSource), typeof(ImageSource), typeof(SettingsItemBase), null, propertyChanged: OnIconSourceChanged);

    public static readonly BindableProperty IconVerticalAlignmentProperty =
        BindableProperty.Create(nameof(IconVerticalAlignment), typeof(LayoutOptions), typeof(SettingsItemBase), LayoutOptions.Center, propertyChanged: OnIconAppearanceChanged);

    public static readonly BindableProperty IconWidthProperty =
        BindableProperty.Create(nameof(IconWidth), typeof(double), typeof(SettingsItemBase), 24d, propertyChanged: OnIconAppearanceChanged);

    public static readonly BindableProperty IconHeightProperty =
        BindableProperty.Create(nameof(IconHeight), typeof(double), typeof(SettingsItemBase), 24d, propertyChanged: OnIconAppearanceChanged);

    /// <summary>
    /// The handler writes straight to DescriptionLabel, so that label must already exist when a
    /// value other than Start is first set.
    /// </summary>
    public static readonly BindableProperty DescriptionAlignmentProperty =
        BindableProperty.Create(nameof(DescriptionAlignment), typeof(TextAlignment), typeof(SettingsItemBase), TextAlignment.Start,
            propertyChanged: (bindable, _, value) => ((SettingsItemBase)bindable).DescriptionLabel.HorizontalTextAlignment = (TextAlignment)value);

    /// <summary>
    /// The handler writes straight to EditorContentGrid, so the derived row must have built that
    /// grid before a non-default value is set.
    /// </summary>
    public static readonly BindableProperty ValueVerticalAlignmentProperty =
        BindableProperty.Create(nameof(ValueVerticalAlignment), typeof(LayoutOptions), typeof(SettingsItemBase), LayoutOptions.Center,
            propertyChanged: (bindable, _, value) => ((SettingsItemBase)bindable).EditorContentGrid.VerticalOptions = (LayoutOptions)value);

    /// <summary>The icon view BuildImage makes; it sits in the row's icon slot.</summary>
    protected SettingsItemImageView? EditorImage;

    /// <summary>A read-only row shows its value but ignores taps that would change it.</summary>
    public bool ReadOnly { get; set; }

    /// <summary>A disabled row is drawn greyed out (the check and radio marks read it).</summary>
    public bool IsDisabled => !IsEnabled;

    /// <summary>Text shown instead of the picked item's text, when set.</summary>
    public string? ManualValueText { get; set; }
}

/// <summary>The row's icon: an Image whose source and aspect are bindable on the view.</summary>
public class SettingsItemImageView : ContentView
{
    /// <summary>
    /// The handler copies each new source into the inner Image, and a null source empties it.
    /// </summary>
    public static readonly BindableProperty ImageSourceProperty =
        BindableProperty.Create(nameof(ImageSource), typeof(ImageSource), typeof(SettingsItemImageView), null,
            propertyChanged: (bindable, _, value) => ((SettingsItemImageView)bindable).image.Source = (ImageSource?)value);

    private readonly Image image = new();

    /// <summary>
    /// The Image is made once, with the field, and stays the view's whole content.
    /// </summary>
    public SettingsItemImageView() => Content = image;

    public ImageSource? ImageSource
    {
        get => (ImageSource?)GetValue(ImageSourceProperty);
        set => SetValue(ImageSourceProperty, value);
    }

    /// <summary>
    /// Aspect is a plain property passed through to the Image, so a style or binding cannot target
    /// it.
    /// </summary>
    public Aspect Aspect
    {
        get => image.Aspect;
        set => image.Aspect = value;
    }
}
