/*
 * A tappable ContentView combining an icon image and a label inside MainBorder and MainLayout,
 * where the label also takes a tint color that differs between the enabled and disabled states.
 * Bindable properties store the settings, and callbacks plus the OnPropertyChanged override copy
 * the layout and border values to the children. UpdateVisualState sets the label colors and font
 * and the visibility of IconImage and Label. Once FontAutoScalingEnabled is changed, a SizeChanged
 * handler is attached that, for a control first laid out under 5 units tall, waits
 * ManagerClass.Delay1, zeroes the icon size and picks a smaller TextFontSize from
 * ManagerClass.GetAllFontSizes. Taps raise Tapped, flip IsChecked and run Command, or raise
 * DisabledTapped when the control is disabled.
 */
using System.Diagnostics;
using System.Reflection;

namespace CarScannerMaui.Controls;

public partial class IconTintButton : ContentView
{
    /// <summary>
    /// This flag is cleared inside the dispatched resize work, after the delay. SizeChanged events
    /// that arrive during that delay and still meet the height test therefore pass the check and
    /// can each queue their own pass.
    /// </summary>
    private bool FirstRun = true;

    // -------------------------------------------------------------
    // 1. Bindable Properties
    // -------------------------------------------------------------

    public static readonly BindableProperty FontAutoScalingEnabledProperty =
        BindableProperty.Create(
            nameof(FontAutoScalingEnabled),
            typeof(bool),
            typeof(IconTintButton),
            false,
            propertyChanged: OnFontAutoScalingEnabledChanged);

    /// <summary>
    /// Any change adds another SizeChanged subscription, whatever the new value. Setting it to
    /// false therefore does not detach the handler, and repeated changes make the handler run more
    /// than once per resize.
    /// </summary>
    public bool FontAutoScalingEnabled
    {
        set => SetValue(FontAutoScalingEnabledProperty, value);
    }

    private static void OnFontAutoScalingEnabledChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is IconTintButton button)
        {
            button.SizeChanged += button.IconTintButton_SizeChanged;
        }
    }

    /// <summary>
    /// A change runs UpdateVisualState, which shows IconImage only while this is non-null. The
    /// resize handler also tests it before zeroing the icon size.
    /// </summary>
    public static readonly BindableProperty IconSourceProperty =
        BindableProperty.Create(
            nameof(IconSource),
            typeof(ImageSource),
            typeof(IconTintButton),
            null,
            propertyChanged: OnIconSourceChanged);

    public ImageSource IconSource
    {
        get => (ImageSource)GetValue(IconSourceProperty);
        set => SetValue(IconSourceProperty, value);
    }

    /// <summary>
    /// A change runs UpdateVisualState, which hides Label for null, empty or whitespace text. Blank
    /// text also ends the font-size search in IconTintButton_SizeChanged before any size is chosen.
    /// </summary>
    public static readonly BindableProperty TextProperty =
        BindableProperty.Create(
            nameof(Text),
            typeof(string),
            typeof(IconTintButton),
            null,
            propertyChanged: OnTextChanged);

    public string Text
    {
        get => (string)GetValue(TextProperty);
        set => SetValue(TextProperty, value);
    }

    /// <summary>
    /// TextColor, DisabledTextColor and the two tint colors have no callback and no
    /// OnPropertyChanged case. This code applies them only in UpdateVisualState, which runs on
    /// IsEnabled, IconSource or Text changes. The disabled colors fall back to Colors.Gray when
    /// null, but the enabled ones do not.
    /// </summary>
    public static readonly BindableProperty TextColorProperty =
       BindableProperty.Create(
            nameof(TextColor),
            typeof(Color),
            typeof(IconTintButton),
            null);

    public Color TextColor
    {
        set => SetValue(TextColorProperty, value);
    }

    public static readonly BindableProperty DisabledTextColorProperty =
       BindableProperty.Create(
            nameof(DisabledTextColor),
            typeof(Color),
            typeof(IconTintButton),
            null);

    public Color DisabledTextColor
    {
        set => SetValue(DisabledTextColorProperty, value);
    }

    /// <summary>
    /// This is assigned to Label.Color in the enabled state, separately from Label.TextColor.
    /// </summary>
    public static readonly BindableProperty EnabledTintColorProperty =
       BindableProperty.Create(
            nameof(EnabledTintColor),
            typeof(Color),
            typeof(IconTintButton),
            null);

    public Color EnabledTintColor
    {
        set => SetValue(EnabledTintColorProperty, value);
    }

    public static readonly BindableProperty DisabledTintColorProperty =
       BindableProperty.Create(
            nameof(DisabledTintColor),
            typeof(Color),
            typeof(IconTintButton),
            null);

    public Color DisabledTintColor
    {
        set => SetValue(DisabledTintColorProperty, value);
    }

    /// <summary>
    /// The default is 14. This size is used in both states, since there is no disabled size here.
    /// It is also the upper bound of the auto-scaling search, which may lower it.
    /// </summary>
    public static readonly BindableProperty TextFontSizeProperty =
        BindableProperty.Create(
            nameof(TextFontSize),
            typeof(double),
            typeof(IconTintButton),
            14.0);

    public double TextFontSize
    {
        set => SetValue(TextFontSizeProperty, value);
    }

    /// <summary>
    /// Applied only while the control is enabled; the disabled state always uses
    /// FontAttributes.None.
    /// </summary>
    public static readonly BindableProperty TextFontAttributesProperty =
        BindableProperty.Create(
            nameof(TextFontAttributes),
            typeof(FontAttributes),
            typeof(IconTintButton),
            FontAttributes.None);

    public FontAttributes TextFontAttributes
    {
        set => SetValue(TextFontAttributesProperty, value);
    }

    public static readonly BindableProperty IsAnimationEnabledProperty =
        BindableProperty.Create(
            nameof(IsAnimationEnabled),
            typeof(bool),
            typeof(IconTintButton),
            false);

    public bool IsAnimationEnabled
    {
        set => SetValue(IsAnimationEnabledProperty, value);
    }

    /// <summary>
    /// The default is 24. The resize handler sets both icon dimensions to 0 when an icon is
    /// present.
    /// </summary>
    public static readonly BindableProperty IconWidthProperty =
            BindableProperty.Create(
            nameof(IconWidth),
            typeof(double),
            typeof(IconTintButton),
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
            typeof(IconTintButton),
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
            typeof(IconTintButton),
            StackOrientation.Vertical,
            propertyChanged: OnOrientationChanged);

    public StackOrientation Orientation
    {
        set => SetValue(OrientationProperty, value);
    }

    public static readonly BindableProperty SpacingProperty =
        BindableProperty.Create(
            nameof(Spacing),
            typeof(double),
            typeof(IconTintButton),
            5.0,
            propertyChanged: OnSpacingChanged);

    public double Spacing
    {
        set => SetValue(SpacingProperty, value);
    }

    /// <summary>
    /// default(ICommand) is null, like the other reference-type defaults, and OnTapped skips a null
    /// command.
    /// </summary>
    public static readonly BindableProperty CommandProperty =
        BindableProperty.Create(
            nameof(Command),
            typeof(System.Windows.Input.ICommand),
            typeof(IconTintButton),
            default(System.Windows.Input.ICommand));

    public System.Windows.Input.ICommand Command
    {
        set => SetValue(CommandProperty, value);
    }

    public static readonly BindableProperty CommandParameterProperty =
        BindableProperty.Create(
            nameof(CommandParameter),
            typeof(object),
            typeof(IconTintButton),
            null);

    public object CommandParameter
    {
        set => SetValue(CommandParameterProperty, value);
    }

    /// <summary>
    /// As in the callbacks below, the default Thickness(6) only reaches MainBorder after Padding
    /// changes. Both OnPaddingChanged and the Padding case of the override then assign the same
    /// value.
    /// </summary>
    public static readonly BindableProperty PaddingProperty =
        BindableProperty.Create(
            nameof(Padding),
            typeof(Thickness),
            typeof(IconTintButton),
            new Thickness(6),
            propertyChanged: OnPaddingChanged);

    public Thickness Padding
    {
        set => SetValue(PaddingProperty, value);
    }

    /// <summary>
    /// Shares OnBorderChanged with BorderThickness and CornerRadius, so any one of them rebuilds
    /// the full stroke.
    /// </summary>
    public static readonly BindableProperty BorderColorProperty =
        BindableProperty.Create(
            nameof(BorderColor),
            typeof(Color),
            typeof(IconTintButton),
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
            typeof(IconTintButton),
            1.0,
            propertyChanged: OnBorderChanged);

    public double BorderThickness
    {
        set => SetValue(BorderThicknessProperty, value);
    }

    public static readonly BindableProperty CornerRadiusProperty =
        BindableProperty.Create(
            nameof(CornerRadius),
            typeof(float),
            typeof(IconTintButton),
            8f,
            propertyChanged: OnBorderChanged);

    public float CornerRadius
    {
        set => SetValue(CornerRadiusProperty, value);
    }

    // -------------------------------------------------------------
    // 3. Event
    // -------------------------------------------------------------
    public event EventHandler Tapped;
    /// <summary>
    /// Raised instead of Tapped when the control is disabled; IsChecked is not toggled then.
    /// </summary>
    public event EventHandler DisabledTapped;

    // -------------------------------------------------------------
    // 4. Constructor and Event Wiring
    // -------------------------------------------------------------
    public IconTintButton()
    {
        // InitializeComponent runs before UpdateVisualState so that Label and IconImage, which it
        // writes to, already exist.
        InitializeComponent();

        // Wire the TapGestureRecognizer
        var tapGesture = new TapGestureRecognizer();
        tapGesture.Tapped += OnTapped;
        // The constructor does not attach the SizeChanged handler; only a change of
        // FontAutoScalingEnabled does.
        this.GestureRecognizers.Add(tapGesture);

        // Ensure the initial visual state is correct
        UpdateVisualState();
    }

    /// <summary>
    /// Handler to adjust font size based on button size.
    /// </summary>
    private void IconTintButton_SizeChanged(object sender, EventArgs e)
    {
        // The handler acts only on a first, very small layout: Height strictly between 0 and 5
        // while FirstRun is still set. Taller controls, a zero height and every resize after a
        // pass has finished leave everything untouched.
        if (this.Height > 0 && this.Height < 5 && FirstRun)
        {
            // The work is queued on the control's dispatcher and awaits ManagerClass.Delay1 before
            // anything else. Height is read again after that delay, so the values used below are
            // the ones from after the wait.
            this.Dispatcher.Dispatch(async () =>
            {
                await Task.Delay(ManagerClass.Delay1);
                // Zeroes both icon dimensions when an icon is set, and this happens even if the
                // text turns out to be blank.
                if (this.GetValue(IconSourceProperty) is not null)
                {
                    this.IconHeight = 0;
                    this.IconWidth = 0;
                }

                // The flag is cleared before the blank-text return, so a button with no text also
                // gets only one pass.
                FirstRun = false;
                if (string.IsNullOrWhiteSpace((string)this.GetValue(TextProperty)))
                    return;

                // Sets how many leading entries of the size list are skipped: 3 below height 2,
                // otherwise 1. For example, a Height of 1.5 skips indexes 0 to 2.
                int indexStart = this.Height < 2 ? 3 : 1;

                // The loop keeps entries from indexStart onward and stops at the first entry
                // larger than the current TextFontSize. The chosen size can therefore never exceed
                // the font size set before scaling.
                var fonts = ManagerClass.GetAllFontSizes();
                List<int> fontsFinal = new();

                for (int i = 0; i < fonts.Count; i++)
                {
                    if (i < indexStart)
                        continue;
                    if (fonts[i] > (double)this.GetValue(TextFontSizeProperty))
                        break;

                    fontsFinal.Add(fonts[i]);
                }

                // The smallest kept size is dropped when at least one size was kept.
                if (fontsFinal.Count > 0)
                    fontsFinal.RemoveAt(0);

                // Walks the kept sizes in order and keeps raising TextFontSize while Height is at
                // least 80% of the size, stopping at the first size that does not fit. Example
                // with a list 1,2,3,4,5,6,8, TextFontSize 14 and Height 3: indexStart 1 keeps
                // 2,3,4,5,6,8, and dropping the first leaves 3,4,5,6,8. Then 3 × 0.8 = 2.4 fits,
                // while 4 × 0.8 = 3.2 does not, so TextFontSize becomes 3. If no size fits,
                // TextFontSize stays as it was.
                foreach (var item in fontsFinal)
                {
                    if (this.Height >= item * 0.8)
                        this.TextFontSize = item;
                    else
                        break;
                }
            });
        }
    }

    /// <summary>
    /// This override handles IsEnabled, layout and border changes. Unlike in IconButton, appearance
    /// properties such as TextColor are not listed, and they reach the label only through
    /// UpdateVisualState.
    /// </summary>
    protected override void OnPropertyChanged(string propertyName = null)
    {
        base.OnPropertyChanged(propertyName);

        switch (propertyName)
        {
            case nameof(IsEnabled):
                UpdateVisualState();
                break;
            // nameof(MainLayout.Orientation) yields just "Orientation", the same name raised for
            // this control's Orientation property, so setting that property reaches this case. The
            // same holds for Spacing below.
            case nameof(MainLayout.Orientation):
                MainLayout.Orientation = (StackOrientation)GetValue(OrientationProperty);
                break;
            case nameof(MainLayout.Spacing):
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
                MainBorder.StrokeShape = new Microsoft.Maui.Controls.Shapes.RoundRectangle() { CornerRadius = (float)GetValue(CornerRadiusProperty) };
                break;
        }
    }

    /// <summary>
    /// An icon change re-evaluates IconImage visibility along with the rest of the visual state.
    /// </summary>
    private static void OnIconSourceChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is IconTintButton button)
        {
            button.UpdateVisualState();
        }
    }

    /// <summary>
    /// A text change re-runs the full UpdateVisualState, whose last step sets the label's
    /// visibility.
    /// </summary>
    private static void OnTextChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is IconTintButton button)
        {
            button.UpdateVisualState();
        }
    }

    /// <summary>
    /// Forwards to the override, whose Orientation case copies the value to MainLayout.
    /// </summary>
    private static void OnOrientationChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is IconTintButton button)
        {
            button.OnPropertyChanged();
        }
    }

    private static void OnSpacingChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is IconTintButton button)
        {
            button.OnPropertyChanged();
        }
    }

    /// <summary>
    /// The null check covers callbacks that run before MainBorder exists. The override's Padding
    /// case also assigns the same value.
    /// </summary>
    private static void OnPaddingChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is IconTintButton button && button.MainBorder != null)
        {
            button.MainBorder.Padding = (Thickness)newValue;
        }
    }

    /// <summary>
    /// Rebuilds the whole stroke from all three border properties, so a change to any one reapplies
    /// the others, with a new RoundRectangle for the radius.
    /// </summary>
    private static void OnBorderChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is IconTintButton button && button.MainBorder != null)
        {
            button.MainBorder.Stroke = (Color)button.GetValue(BorderColorProperty);
            button.MainBorder.StrokeThickness = (double)button.GetValue(BorderThicknessProperty);
            button.MainBorder.StrokeShape = new Microsoft.Maui.Controls.Shapes.RoundRectangle() { CornerRadius = (float)button.GetValue(CornerRadiusProperty) };
        }
    }

    /// <summary>
    /// Applies one of two appearance sets according to IsEnabled. In both states it then shows
    /// IconImage only when IconSource is non-null and Label only for non-blank Text. Example: a
    /// disabled control with no disabled colors set gets gray text and a gray tint, TextFontSize,
    /// no font attributes and 50% opacity.
    /// </summary>
    private void UpdateVisualState()
    {
        if (!IsEnabled)
        {
            Label.TextColor = (Color)GetValue(DisabledTextColorProperty) ?? Colors.Gray; // Example color for disabled state
            // The tint falls back to Colors.Gray, like the text color above.
            Label.Color = (Color)GetValue(DisabledTintColorProperty) ?? Colors.Gray;
            Label.FontSize = (double)GetValue(TextFontSizeProperty);
            Label.FontAttributes = FontAttributes.None;
            this.Opacity = 0.5;

            // GetValue returns object, so comparing it with default tests for a null icon source.
            if (GetValue(IconSourceProperty) == default)
            {
                IconImage.IsVisible = false;
            }
            else
            {
                IconImage.IsVisible = true;
            }
        }
        else
        {
            Label.TextColor = (Color)GetValue(TextColorProperty);
            Label.Color = (Color)GetValue(EnabledTintColorProperty);
            Label.FontSize = (double)GetValue(TextFontSizeProperty);
            Label.FontAttributes = (FontAttributes)GetValue(TextFontAttributesProperty);
            this.Opacity = 1.0;

            if (GetValue(IconSourceProperty) == default)
            {
                IconImage.IsVisible = false;
            }
            else
            {
                IconImage.IsVisible = true;
            }
        }

        // This runs after either branch, so label visibility depends only on Text and not on
        // IsEnabled.
        if (string.IsNullOrWhiteSpace((string)this.GetValue(TextProperty)))
        {
            Label.IsVisible = false;
        }
        else
        {
            Label.IsVisible = true;
        }
    }

    /// <summary>
    /// Tapped handlers run before IsChecked flips, so they see the old value, and Command.Execute
    /// runs after the flip. Only IsEnabled gates this path, and CanExecute is not queried here.
    /// </summary>
    private void OnTapped(object sender, EventArgs e)
    {
        if (this.IsEnabled)
        {
            this.Tapped?.Invoke(this, EventArgs.Empty);
            IsChecked = !IsChecked;
            ((System.Windows.Input.ICommand)this.GetValue(CommandProperty))?.Execute(this.GetValue(CommandParameterProperty));
        }
        else
        {
            this.DisabledTapped?.Invoke(this, EventArgs.Empty);
        }
    }
}
