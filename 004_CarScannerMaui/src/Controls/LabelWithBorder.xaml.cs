/*
 * A ContentView that shows text, carries a string Tag and relays taps as its own Tapped event. It
 * hides itself entirely when its Text is null, empty or whitespace.
 */
namespace CarScannerMaui.Controls;

public partial class LabelWithBorder : ContentView
{
    public event EventHandler Tapped;

    public LabelWithBorder()
    {
        InitializeComponent();
    }

    public static readonly BindableProperty TextProperty =
        BindableProperty.Create(
            nameof(Text),
            typeof(string),
            typeof(LabelWithBorder),
            null,
            propertyChanged: TextPropertyChanged);

    public static readonly BindableProperty TagProperty =
        BindableProperty.Create(
            nameof(Tag),
            typeof(string),
            typeof(LabelWithBorder),
            null);

    /// <summary>
    /// Casts to ContentView, so IsVisible is set on the whole control rather than on an inner
    /// label.
    /// </summary>
    private static void TextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is ContentView button)
        {
            if (string.IsNullOrWhiteSpace((string)newValue))
            {
                button.IsVisible = false;
            }
            else
            {
                button.IsVisible = true;
            }
        }
    }

    public string Text
    {
        set => SetValue(TextProperty, value);
    }

    public string Tag
    {
        set => SetValue(TagProperty, value);
    }

    /// <summary>
    /// Passes on the recognizer's own EventArgs, with this control as the sender.
    /// </summary>
    private void OnTapGestureRecognizerTapped(object sender, EventArgs args)
    {
        this.Tapped?.Invoke(this, args);
    }
}
