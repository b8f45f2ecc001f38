/*
 * A tappable ContentView that shows an icon and a text label inside MainBorder and MainLayout,
 * with separate appearance values for the enabled and disabled states. Bindable properties hold
 * the settings, and property-changed callbacks plus the OnPropertyChanged override copy them onto
 * the named child elements, so layout and border values reach the visuals only when they change.
 * UpdateVisualState picks the enabled or disabled set from IsEnabled. Assigning CurrentIconSource
 * there raises a change that the override answers by calling ApplyAnimation. A single
 * TapGestureRecognizer sends taps to OnTapped, which raises Tapped and runs Command when enabled,
 * or raises DisabledTapped otherwise.
 */
using Microsoft.Maui.Controls.Shapes;
using System.Timers;

namespace CarScannerMaui.Controls;

public partial class IconButton : ContentView
{
    // -------------------------------------------------------------
    // 1. Bindable Properties
    // -------------------------------------------------------------
    public static readonly BindableProperty IconSourceProperty =
        BindableProperty.Create(
            nameof(IconSource),
            typeof(ImageSource),
            typeof(IconButton),
            null,
            propertyChanged: OnIconSourceChanged);

    /// <summary>
    /// This CLR wrapper is write-only, so code reads the value back through
    /// GetValue(IconSourceProperty). A change reaches OnIconSourceChanged, which recomputes
    /// CurrentIconSource.
    /// </summary>
    public ImageSource IconSource
    {
        set => SetValue(IconSourceProperty, value);
    }

    /// <summary>
    /// This property has no change callback. A new value is picked up through the
    /// nameof(DisabledIconSource) case in OnPropertyChanged, and it only matters while IsEnabled is
    /// false.
    /// </summary>
    public static readonly BindableProperty DisabledIconSourceProperty =
        BindableProperty.Create(
            nameof(DisabledIconSource),
            typeof(ImageSource),
            typeof(IconButton),
            null);

    public ImageSource DisabledIconSource
    {
        set => SetValue(DisabledIconSourceProperty, value);
    }

    /// <summary>
    /// The OnTextChanged callback only toggles Label.IsVisible.
    /// </summary>
    public static readonly BindableProperty TextProperty =
        BindableProperty.Create(
            nameof(Text),
            typeof(string),
            typeof(IconButton),
            null,
            propertyChanged: OnTextChanged);

    public string Text
    {
        get => (string)GetValue(TextProperty);
        set => SetValue(TextProperty, value);
    }

    /// <summary>
    /// The default is null. In the enabled state UpdateVisualState assigns it directly to
    /// Label.TextColor, so leaving it unset passes a null color there. The disabled state instead
    /// falls back to Colors.Gray when DisabledTextColor is null.
    /// </summary>
    public static readonly BindableProperty TextColorProperty =
       BindableProperty.Create(
            nameof(TextColor),
            typeof(Color),
            typeof(IconButton),
            null);

    public Color TextColor
    {
        set => SetValue(TextColorProperty, value);
    }

    public static readonly BindableProperty DisabledTextColorProperty =
       BindableProperty.Create(
            nameof(DisabledTextColor),
            typeof(Color),
            typeof(IconButton),
            null);

    public Color DisabledTextColor
    {
        set => SetValue(DisabledTextColorProperty, value);
    }

    /// <summary>
    /// Both font sizes default to 14 and, like the two attribute properties below, have no callback
    /// and no case in OnPropertyChanged. This code copies them to Label only inside
    /// UpdateVisualState, so a change shows at the next IsEnabled, icon or text-color change.
    /// </summary>
    public static readonly BindableProperty TextFontSizeProperty =
        BindableProperty.Create(
            nameof(TextFontSize),
            typeof(double),
            typeof(IconButton),
            14.0);

    public double TextFontSize
    {
        set => SetValue(TextFontSizeProperty, value);
    }

    public static readonly BindableProperty DisabledTextFontSizeProperty =
        BindableProperty.Create(
            nameof(DisabledTextFontSize),
            typeof(double),
            typeof(IconButton),
            14.0);

    public double DisabledTextFontSize
    {
        set => SetValue(DisabledTextFontSizeProperty, value);
    }

    public static readonly BindableProperty TextFontAttributesProperty =
        BindableProperty.Create(
            nameof(TextFontAttributes),
            typeof(FontAttributes),
            typeof(IconButton),
            FontAttributes.None);

    public FontAttributes TextFontAttributes
    {
        set => SetValue(TextFontAttributesProperty, value);
    }

    public static readonly BindableProperty DisabledTextFontAttributesProperty =
        BindableProperty.Create(
            nameof(DisabledTextFontAttributes),
            typeof(FontAttributes),
            typeof(IconButton),
            FontAttributes.None);

    public FontAttributes DisabledTextFontAttributes
    {
        set => SetValue(DisabledTextFontAttributesProperty, value);
    }

    public static readonly BindableProperty IsAnimationEnabledProperty =
        BindableProperty.Create(
            nameof(IsAnimationEnabled),
            typeof(bool),
            typeof(IconButton),
            false);

    public bool IsAnimationEnabled
    {
        set => SetValue(IsAnimationEnabledProperty, value);
    }

    public static readonly BindableProperty IconWidthProperty =
            BindableProperty.Create(
            nameof(IconWidth),
            typeof(double),
            typeof(IconButton),
            24.0);

    public double IconWidth
    {
        get => (double)GetValue(IconWidthProperty);
        set => SetValue(IconWidthProperty, value);
    }

    public static readonly BindableProperty IconHeightProperty =
            BindableProperty.Create(
            nameof(IconHeight),
            typeof(double),
            typeof(IconButton),
            24.0);

    public double IconHeight
    {
        get => (double)GetValue(IconHeightProperty);
        set => SetValue(IconHeightProperty, value);
    }

    // -------------------------------------------------------------
    // 2. Layout Properties (Relayout your StackLayout)
    // -------------------------------------------------------------
    public static readonly BindableProperty OrientationProperty =
        BindableProperty.Create(
            nameof(Orientation),
            typeof(StackOrientation),
            typeof(IconButton),
            StackOrientation.Vertical,
            propertyChanged: OnOrientationChanged);

    /// <summary>
    /// Setting this runs OnOrientationChanged and, through the base change notification, the
    /// Orientation case of OnPropertyChanged, which copies the value to MainLayout.Orientation.
    /// Because callbacks fire only on change, this code does not copy the default Vertical to
    /// MainLayout unless the property is set.
    /// </summary>
    public StackOrientation Orientation
    {
        set => SetValue(OrientationProperty, value);
    }

    public static readonly BindableProperty SpacingProperty =
        BindableProperty.Create(
            nameof(Spacing),
            typeof(double),
            typeof(IconButton),
            5.0,
            propertyChanged: OnSpacingChanged);

    /// <summary>
    /// This follows the same route as Orientation and ends in MainLayout.Spacing. The default 5.0
    /// is likewise only copied after a change.
    /// </summary>
    public double Spacing
    {
        set => SetValue(SpacingProperty, value);
    }

    public static readonly BindableProperty CommandProperty =
           BindableProperty.Create(
               nameof(Command),
               typeof(System.Windows.Input.ICommand),
               typeof(IconButton),
               null);

    /// <summary>
    /// OnTapped reads this back through GetValue, and the ?. call skips a null command.
    /// </summary>
    public System.Windows.Input.ICommand Command
    {
        set => SetValue(CommandProperty, value);
    }

    public static readonly BindableProperty CommandParameterProperty =
        BindableProperty.Create(
            nameof(CommandParameter),
            typeof(object),
            typeof(IconButton),
            null);

    public object CommandParameter
    {
        set => SetValue(CommandParameterProperty, value);
    }

    /// <summary>
    /// The default Thickness(6) is not applied to MainBorder until Padding changes. On a change,
    /// both OnPaddingChanged and the Padding case of OnPropertyChanged assign the same value, and
    /// only the callback checks MainBorder for null.
    /// </summary>
    public static readonly BindableProperty PaddingProperty =
        BindableProperty.Create(
            nameof(Padding),
            typeof(Thickness),
            typeof(IconButton),
            new Thickness(6),
            propertyChanged: OnPaddingChanged);

    public Thickness Padding
    {
        set => SetValue(PaddingProperty, value);
    }

    /// <summary>
    /// BorderColor, BorderThickness and CornerRadius share OnBorderChanged, which rebuilds the
    /// whole stroke from all three current values, so changing any one reapplies the other two.
    /// Their defaults are Transparent, 1.0 and 8.
    /// </summary>
    public static readonly BindableProperty BorderColorProperty =
        BindableProperty.Create(
            nameof(BorderColor),
            typeof(Color),
            typeof(IconButton),
            Colors.Transparent,
            propertyChanged: OnBorderChanged);

    public Color BorderColor
    {
        set => SetValue(BorderColorProperty, value);
    }

    public static readonly BindableProperty BorderThicknessProperty =
        BindableProperty.Create(
            nameof(BorderThickness),
            typeof(double),
            typeof(IconButton),
            1.0,
            propertyChanged: OnBorderChanged);

    // Assign to the StrokeThickness of the Border
    public double BorderThickness
    {
        set => SetValue(BorderThicknessProperty, value);
    }

    public static readonly BindableProperty CornerRadiusProperty =
        BindableProperty.Create(
            nameof(CornerRadius),
            typeof(float),
            typeof(IconButton),
            8f,
            propertyChanged: OnBorderChanged);

    // Assign to the StrokeShape of the Border
    public float CornerRadius
    {
        set => SetValue(CornerRadiusProperty, value);
    }

    /// <summary>
    /// This property uses the C# field keyword for its backing store. The setter raises a change on
    /// every assignment with no equality check, so each UpdateVisualState run ends in
    /// ApplyAnimation via OnPropertyChanged, even when the icon is unchanged.
    /// </summary>
    public ImageSource CurrentIconSource
    {
        get;
        private set
        {
            field = value;
            OnPropertyChanged(nameof(CurrentIconSource));
        }
    }

    // -------------------------------------------------------------
    // 3. Event
    // -------------------------------------------------------------
    public event EventHandler Tapped;
    /// <summary>
    /// OnTapped raises this instead of Tapped when IsEnabled is false, and Command is not executed
    /// in that case.
    /// </summary>
    public event EventHandler DisabledTapped;

    // -------------------------------------------------------------
    // 4. Constructor and Event Wiring
    // -------------------------------------------------------------
    public IconButton()
    {
        // InitializeComponent runs before UpdateVisualState so that Label and the other named
        // children it writes to already exist.
        InitializeComponent();
        // Wire the TapGestureRecognizer
        var tapGesture = new TapGestureRecognizer();
        tapGesture.Tapped += OnTapped;
        // The recognizer is attached to the control itself, so a tap anywhere on it reaches
        // OnTapped.
        this.GestureRecognizers.Add(tapGesture);

        // Ensure the initial visual state is correct
        UpdateVisualState();
    }

    /// <summary>
    /// This recomputes CurrentIconSource and the label styling whenever IconSource changes. The
    /// override also lists IconSource, so one change can run UpdateVisualState twice.
    /// </summary>
    private static void OnIconSourceChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is IconButton button)
        {
            button.UpdateVisualState();
        }
    }

    /// <summary>
    /// This raises OnPropertyChanged without an explicit name. The actual copy to
    /// MainLayout.Orientation is done by the Orientation case of the override.
    /// </summary>
    private static void OnOrientationChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is IconButton button)
        {
            button.OnPropertyChanged();
        }
    }

    /// <summary>
    /// Same pattern as OnOrientationChanged, for MainLayout.Spacing.
    /// </summary>
    private static void OnSpacingChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is IconButton button)
        {
            button.OnPropertyChanged();
        }
    }

    /// <summary>
    /// newValue is cast straight to Thickness. The null check covers calls made before MainBorder
    /// exists.
    /// </summary>
    private static void OnPaddingChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is IconButton button && button.MainBorder != null)
        {
            button.MainBorder.Padding = (Thickness)newValue;
        }
    }

    /// <summary>
    /// This reads all three border properties rather than newValue, because it serves all three. A
    /// fresh RoundRectangle is built each time because the corner radius lives in the shape object.
    /// </summary>
    private static void OnBorderChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is IconButton button && button.MainBorder != null)
        {
            button.MainBorder.Stroke = (Color)button.GetValue(BorderColorProperty);
            button.MainBorder.StrokeThickness = (double)button.GetValue(BorderThicknessProperty);
            button.MainBorder.StrokeShape = new RoundRectangle() { CornerRadius = (float)button.GetValue(CornerRadiusProperty) };
        }
    }

    /// <summary>
    /// This runs for every property change, including the bindable ones, after the base
    /// notification. Each case reads the new value back through GetValue, which already holds it at
    /// this point.
    /// </summary>
    protected override void OnPropertyChanged(string propertyName = null)
    {
        base.OnPropertyChanged(propertyName);
        switch (propertyName)
        {
            // An IsEnabled flip or any of these icon or text-color changes re-derives the whole
            // visual state, not only the changed part.
            case nameof(IsEnabled):
            case nameof(IconSource):
            case nameof(DisabledIconSource):
            case nameof(TextColor):
            case nameof(DisabledTextColor):
                UpdateVisualState();
                break;
            // This is reached from the CurrentIconSource setter, which UpdateVisualState assigns
            // on every run.
            case nameof(CurrentIconSource):
                ApplyAnimation();
                break;
            case nameof(Orientation):
                MainLayout.Orientation = (StackOrientation)GetValue(OrientationProperty);
                break;
            case nameof(Spacing):
                MainLayout.Spacing = (double)GetValue(SpacingProperty);
                break;
            case nameof(Padding):
                MainBorder.Padding = (Thickness)GetValue(PaddingProperty);
                break;
            case nameof(BorderColor):
            case nameof(BorderThickness):
            case nameof(CornerRadius):
                MainBorder.Stroke = (Color)GetValue(BorderColorProperty);
                MainBorder.StrokeThickness = (double)GetValue(BorderThicknessProperty);
                MainBorder.StrokeShape = new RoundRectangle() { CornerRadius = (float)GetValue(CornerRadiusProperty) };
                break;
        }
    }

    /// <summary>
    /// Chooses one of two complete appearance sets from IsEnabled and applies it to
    /// CurrentIconSource, Label and the control's Opacity. Example: a disabled button with only
    /// IconSource and TextColor set gets the normal icon, Colors.Gray text, the disabled font size
    /// (14 by default), no font attributes and 50% opacity.
    /// </summary>
    private void UpdateVisualState()
    {
        if (!IsEnabled)
        {
            // Falls back to the enabled icon when no disabled icon is set, so a disabled button
            // keeps showing its normal image.
            CurrentIconSource = (ImageSource)GetValue(DisabledIconSourceProperty) ?? (ImageSource)GetValue(IconSourceProperty);
            Label.TextColor = (Color)GetValue(DisabledTextColorProperty) ?? Colors.Gray; // Example color for disabled state
            Label.FontSize = (double)GetValue(DisabledTextFontSizeProperty);
            Label.FontAttributes = (FontAttributes)GetValue(DisabledTextFontAttributesProperty);
            // Opacity applies to the whole ContentView, dimming the icon, the text and the border
            // together.
            this.Opacity = 0.5;
        }
        else
        {
            CurrentIconSource = (ImageSource)GetValue(IconSourceProperty);
            // There is no fallback here, so a null TextColor is passed straight to the label.
            Label.TextColor = (Color)GetValue(TextColorProperty);
            Label.FontSize = (double)GetValue(TextFontSizeProperty);
            Label.FontAttributes = (FontAttributes)GetValue(TextFontAttributesProperty);
            this.Opacity = 1.0;
        }
    }

    /// <summary>
    /// Only IsEnabled gates the action, and the command's CanExecute is not queried here. Tapped
    /// handlers run before Command.Execute, which receives the current CommandParameter value.
    /// </summary>
    private void OnTapped(object sender, EventArgs e)
    {
        if (this.IsEnabled)
        {
            this.Tapped?.Invoke(this, EventArgs.Empty);
            ((System.Windows.Input.ICommand)this.GetValue(CommandProperty))?.Execute(this.GetValue(CommandParameterProperty));
        }
        else
        {
            this.DisabledTapped?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Controls only Label.IsVisible: null, empty or whitespace-only text hides the label, and
    /// anything else shows it.
    /// </summary>
    private static void OnTextChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is IconButton button)
        {
            if (string.IsNullOrWhiteSpace((string)newValue))
                button.Label.IsVisible = false;
            else
                button.Label.IsVisible = true;
        }
    }
}
