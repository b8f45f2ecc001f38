/*
 * The base for a settings row with title and description labels above a content area. Taps and
 * long presses on the row go through ConfigureGesture to OnTapped and OnLongPressed. These forward
 * to Main, which also holds the Tapped and LongPressed events and both commands. ContentTouch
 * hides the default gesture layer, so touches reach the content and the row's own actions are
 * skipped. Subclasses put their view in the row with SetMainContent and can override the tap and
 * long-press handlers.
 */
using System.Windows.Input;

namespace CarScannerMaui.Controls;

public partial class SettingsVerticalItemBase : SettingsGestureGrid
{
    /// <summary>
    /// Write-only here. Later code reads the current state from DefaultGestures.IsVisible, as the
    /// gesture lambdas do.
    /// </summary>
    protected bool ContentTouch
    {
        set => DefaultGestures.IsVisible = !value;
    }

    public SettingsVerticalItemBase()
    {
        InitializeComponent();
        // The row's taps pass only while the default gesture layer is shown (ContentTouch false).
        ConfigureGesture(
            tapAction: () => { if (DefaultGestures.IsVisible) OnTapped(); return Task.CompletedTask; },
            longPressAction: () => { if (DefaultGestures.IsVisible) OnLongPressed(); return Task.CompletedTask; });
    }

    /// <summary>
    /// Add and remove go straight to Main, so handlers are stored on Main. Removing a handler needs
    /// the same delegate that was added.
    /// </summary>
    public event EventHandler Tapped
    {
        add
        {
            Main.Tapped += value;
        }
        remove
        {
            Main.Tapped -= value;
        }
    }

    public event EventHandler LongPressed
    {
        add
        {
            Main.LongPressed += value;
        }
        remove
        {
            Main.LongPressed -= value;
        }
    }

    /// <summary>
    /// Each call appends another child to Content01; nothing is replaced.
    /// </summary>
    protected void SetMainContent(View view) => Content01.Children.Add(view);

    public ICommand Command
    {
        set => Main.Command = value;
    }

    public object CommandParameter
    {
        set => Main.CommandParameter = value;
    }

    public string Title
    {
        set => TitleLabel.Text = value;
    }

    public Color TitleColor
    {
        set => TitleLabel.TextColor = value;
    }

    public double TitleFontSize
    {
        set => TitleLabel.FontSize = value;
    }

    public FontAttributes TitleFontAttributes
    {
        set => TitleLabel.FontAttributes= value;
    }

    public TextAlignment TitleAlignment
    {
        set => TitleLabel.HorizontalTextAlignment = value;
    }

    public string Description
    {
        set => DescriptionLabel.Text = value;
    }

    public Color DescriptionColor
    {
        set => DescriptionLabel.TextColor = value;
    }

    public double DescriptionFontSize
    {
        set => DescriptionLabel.FontSize = value;
    }

    public FontAttributes DescriptionFontAttributes
    {
        set => DescriptionLabel.FontAttributes = value;
    }

    public TextAlignment DescriptionAlignment
    {
        set => DescriptionLabel.HorizontalTextAlignment = value;
    }

    public ICommand LongPressCommand
    {
        set => Main.LongPressCommand = value;
    }

    public object LongPressCommandParameter
    {
        set => Main.LongPressCommandParameter = value;
    }

    /// <summary>
    /// An override that doesn't call base skips Main.OnTapped.
    /// </summary>
    protected virtual void OnTapped() => Main.OnTapped();

    protected virtual void OnLongPressed() => Main.OnLongPressed();

    /// <summary>
    /// The title and title-appearance callbacks both end in ApplyTitle, and the description ones
    /// end in ApplyDescription.
    /// </summary>
    private static void OnTitleChanged(BindableObject bindable, object? oldValue, object? newValue)
    {
        ((SettingsVerticalItemBase)bindable).ApplyTitle();
    }

    private static void OnTitleAppearanceChanged(BindableObject bindable, object? oldValue, object? newValue)
    {
        ((SettingsVerticalItemBase)bindable).ApplyTitle();
    }
    private static void OnDescriptionChanged(BindableObject bindable, object? oldValue, object? newValue)
    {
        ((SettingsVerticalItemBase)bindable).ApplyDescription();
    }

    private static void OnDescriptionAppearanceChanged(BindableObject bindable, object? oldValue, object? newValue)
    {
        ((SettingsVerticalItemBase)bindable).ApplyDescription();
    }

    private void ApplyTitle()
    {
    }

    private void ApplyDescription()
    {
    }
}
