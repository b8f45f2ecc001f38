/*
 * Wraps a framed overlay (a border holding a label, a colored indicator and an optional button) so
 * that pages can style it and react to its button through bindable properties. Each property's
 * change callback copies the new value straight onto one named child, so the bindable values are
 * the only way to restyle the overlay from outside. The constructor must run InitializeComponent
 * before assigning any property, because the callbacks reach into those children. A button click
 * is relayed through ButtonTapped, and callers can reset the texts or detach every handler.
 */
using CarScannerMaui.Dashboard;

namespace CarScannerMaui.Controls;


// Control that has a frame, label, indicator and an optional button


[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ActivityFrame : ContentView
{

    public ActivityFrame()
    {
        InitializeComponent();

        // Set default values for the frame and its button
        this.ButtonColor = Colors.Red;
        // Each assignment fires its callback only when it differs from the declared default. For
        // example, FrameWidth goes from 300 to 500, so OverlayBorder.WidthRequest becomes 500.
        // Values equal to their defaults, like ButtonColor here, leave the children as the XAML
        // declares them.
        this.ButtonTextColor = Colors.White;
        // This overrides the declared Black default of OverlayBackgroundColor, so the border
        // starts white.
        this.OverlayBackgroundColor = Colors.White;
        this.FrameBackgroundColor = Colors.White;
        this.FrameWidth = 500;
        this.FrameHeight = 300;
        // This replaces the declared Center default with Start for the label.
        this.TextHorizontalAlignment = TextAlignment.Start;

    }

    /// <summary>
    /// This only forwards to the base class, so property change notification is unchanged.
    /// </summary>
    protected override void OnPropertyChanged(string? propertyName = null)
    {
        base.OnPropertyChanged(propertyName);
    }

    #region Bindable Properties

    // Text
    public static readonly BindableProperty TextProperty =
        BindableProperty.Create(
            nameof(Text),
            typeof(string),
            typeof(ActivityFrame),
            Localization.Resource["lblActivityFrameDefault"],
            propertyChanged: (b, o, n) => ((ActivityFrame)b).OverlayLabel.Text = (string)n);

    /// <summary>
    /// This is a set-only wrapper, like the other properties here; reading the value needs
    /// GetValue(TextProperty).
    /// </summary>
    public string Text
    {
        set => SetValue(TextProperty, value);
    }

    // Button Text
    public static readonly BindableProperty ButtonTextProperty =
        BindableProperty.Create(
            nameof(ButtonText),
            typeof(string),
            typeof(ActivityFrame),
            Localization.Resource["lblButtonClose"],
            propertyChanged: (b, o, n) => ((ActivityFrame)b).OverlayButton.Text = (string)n);

    public string ButtonText
    {
        set => SetValue(ButtonTextProperty, value);
    }

    // Button Visible
    public static readonly BindableProperty IsButtonVisibleProperty =
        BindableProperty.Create(
            nameof(IsButtonVisible),
            typeof(bool),
            typeof(ActivityFrame),
            false,
            propertyChanged: (b, o, n) => ((ActivityFrame)b).OverlayButton.IsVisible = (bool)n);

    /// <summary>
    /// The false default is never pushed to OverlayButton, because callbacks only run on change.
    /// The button keeps its XAML visibility until a different value is set.
    /// </summary>
    public bool IsButtonVisible
    {
        set => SetValue(IsButtonVisibleProperty, value);
    }

    // TextColor
    public static readonly BindableProperty TextColorProperty =
        BindableProperty.Create(
            nameof(TextColor),
            typeof(Color),
            typeof(ActivityFrame),
            Colors.Red,
            propertyChanged: (b, o, n) => ((ActivityFrame)b).OverlayLabel.TextColor = (Color)n);

    public Color TextColor
    {
        set => SetValue(TextColorProperty, value);
    }

    // TextFontSize
    public static readonly BindableProperty TextFontSizeProperty =
        BindableProperty.Create(
            nameof(TextFontSize),
            typeof(double),
            typeof(ActivityFrame),
            30.0,
            propertyChanged: (b, o, n) => ((ActivityFrame)b).OverlayLabel.FontSize = (double)n);

    public double TextFontSize
    {
        set => SetValue(TextFontSizeProperty, value);
    }

    /// <summary>
    /// FontAttributes.Bold is the declared default, but like the other defaults it only affects the
    /// label once a differing value is set.
    /// </summary>
    public static readonly BindableProperty TextFontAttributesProperty =
        BindableProperty.Create(
            nameof(TextFontAttributes),
            typeof(FontAttributes),
            typeof(ActivityFrame),
            FontAttributes.Bold,
            propertyChanged: (b, o, n) => ((ActivityFrame)b).OverlayLabel.FontAttributes = (FontAttributes)n);

    public FontAttributes TextFontAttributes
    {
        set => SetValue(TextFontAttributesProperty, value);
    }

    // ButtonColor
    public static readonly BindableProperty ButtonColorProperty =
        BindableProperty.Create(
            nameof(ButtonColor),
            typeof(Color),
            typeof(ActivityFrame),
            Colors.Red,
            propertyChanged: (b, o, n) => ((ActivityFrame)b).OverlayButton.BackgroundColor = (Color)n);

    public Color ButtonColor
    {
        set => SetValue(ButtonColorProperty, value);
    }

    // ButtonTextColor
    public static readonly BindableProperty ButtonTextColorProperty =
        BindableProperty.Create(
            nameof(ButtonTextColor),
            typeof(Color),
            typeof(ActivityFrame),
            Colors.White,
            propertyChanged: (b, o, n) => ((ActivityFrame)b).OverlayButton.TextColor = (Color)n);

    public Color ButtonTextColor
    {
        set => SetValue(ButtonTextColorProperty, value);
    }

    // OverlayBackgroundColor
    public static readonly BindableProperty OverlayBackgroundColorProperty =
        BindableProperty.Create(
            nameof(OverlayBackgroundColor),
            typeof(Color),
            typeof(ActivityFrame),
            Colors.Black,
            propertyChanged: (b, o, n) => ((ActivityFrame)b).OverlayBorder.BackgroundColor = (Color)n);

    /// <summary>
    /// This colors OverlayBorder, whereas FrameBackgroundColor colors Root.
    /// </summary>
    public Color OverlayBackgroundColor
    {
        set => SetValue(OverlayBackgroundColorProperty, value);
    }

    // Frame BackgroundColor
    public static readonly BindableProperty FrameBackgroundColorProperty =
        BindableProperty.Create(
            nameof(FrameBackgroundColor),
            typeof(Color),
            typeof(ActivityFrame),
            Colors.White,
            propertyChanged: (b, o, n) => ((ActivityFrame)b).Root.BackgroundColor = (Color)n);

    public Color FrameBackgroundColor
    {
        set => SetValue(FrameBackgroundColorProperty, value);
    }

    // Frame Width
    public static readonly BindableProperty FrameWidthProperty =
        BindableProperty.Create(
            nameof(FrameWidth),
            typeof(double),
            typeof(ActivityFrame),
            300.0,
            propertyChanged: (b, o, n) => ((ActivityFrame)b).OverlayBorder.WidthRequest = (double)n);

    /// <summary>
    /// The width and height apply as size requests on OverlayBorder, not on this view itself.
    /// </summary>
    public double FrameWidth
    {
        set => SetValue(FrameWidthProperty, value);
    }

    // Frame height
    public static readonly BindableProperty FrameHeightProperty =
        BindableProperty.Create(
            nameof(FrameHeight),
            typeof(double),
            typeof(ActivityFrame),
            200.0,
            propertyChanged: (b, o, n) => ((ActivityFrame)b).OverlayBorder.HeightRequest = (double)n);

    public double FrameHeight
    {
        set => SetValue(FrameHeightProperty, value);
    }

    // Horizontal Text Alignment
    public static readonly BindableProperty TextHorizontalAlignmentProperty =
        BindableProperty.Create(
            nameof(TextHorizontalAlignment),
            typeof(TextAlignment),
            typeof(ActivityFrame),
            TextAlignment.Center,
            propertyChanged: (b, o, n) => ((ActivityFrame)b).OverlayLabel.HorizontalTextAlignment = (TextAlignment)n);

    public TextAlignment TextHorizontalAlignment
    {
        set => SetValue(TextHorizontalAlignmentProperty, value);
    }

    // Indicator Color
    public static readonly BindableProperty IndicatorColorProperty =
        BindableProperty.Create(
            nameof(IndicatorColor),
            typeof(Color),
            typeof(ActivityFrame),
            Colors.Red,
            propertyChanged: (b, o, n) => ((ActivityFrame)b).OverlayIndicator.BackgroundColor = (Color)n);
    /// <summary>
    /// This sets the indicator's BackgroundColor, not a foreground color.
    /// </summary>
    public Color IndicatorColor
    {
        set => SetValue(IndicatorColorProperty, value);
    }




    #endregion


    // Raise tapped event when cancel button is clicked to notify the subscribers, that
    // the itemValue is gone, and they shouldn't request another redraw of the activity frame,
    // as the frame was just closed
    public event EventHandler? ButtonTapped;
    /// <summary>
    /// This is the button's click handler; it relays the tap with this control as sender rather
    /// than the inner button.
    /// </summary>
    private void OnButtonClicked(object? sender, EventArgs e)
    {
        // The null-conditional call means a tap with no subscribers does nothing.
        ButtonTapped?.Invoke(this, e);
    }


    // Resets the text of the activity frame to default string
    internal void ResetTextToDefault()
    {
        // This reads the resource again at call time instead of reusing the value captured once in
        // TextProperty's default. If Text already holds that string, no callback fires and the
        // label is left as it is.
        this.Text = Localization.Resource["lblActivityFrameDefault"];
    }

    // Resets the button text to the default string
    internal void ResetButtonTextToDefault()
    {

        // This mirrors ResetTextToDefault for the button. The callback updates OverlayButton.Text
        // only if the value actually changes.
        this.ButtonText = Localization.Resource["lblButtonClose"];
    }


    internal void ClearButtonHandlers()
    {
        // Assigning null drops every subscriber at once, so a later tap reaches only handlers
        // attached after this call.
        this.ButtonTapped = null;
    }


}
