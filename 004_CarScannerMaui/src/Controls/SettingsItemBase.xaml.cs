/*
 * Builds the shared layout for a settings row on top of the gesture grid: a title, a description,
 * an optional icon and a content slot. Each part is pushed into a XAML-named view when its
 * bindable property changes. The constructor loads the XAML, creates the icon view and binds it to
 * the icon properties, then wires the tap and long-press actions. A tap runs Command, then the
 * Tapped event, then the OnTapped override; a long press does the same with LongPressCommand,
 * LongPressed and OnLongPressed. The public properties are write-only, and values are read back
 * through GetValue.
 */
using Microsoft.Maui.Graphics;
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace CarScannerMaui.Controls;

public partial class SettingsItemBase : SettingsGestureGrid
{
    #region Event

    /// <summary>
    /// Explicit backing delegates let the long-press predicate test whether anyone subscribed.
    /// </summary>
    private EventHandler? _tappedEventHandler;
    private EventHandler? _longPressedEventHandler;

    public event EventHandler? Tapped
    {
        add => _tappedEventHandler += value;
        remove => _tappedEventHandler -= value;
    }

    public event EventHandler? LongPressed
    {
        add => _longPressedEventHandler += value;
        remove => _longPressedEventHandler -= value;
    }

    #endregion

    #region Constructor

    public SettingsItemBase()
    {
        // Must run before BuildImage, which puts the icon into IconSlot, a view created by the
        // XAML.
        InitializeComponent();

        BuildImage();

        // The predicate enables long press when a LongPressed handler or LongPressCommand is set,
        // and also when no tap or long-press handler or command is set at all. Example: with only
        // Tapped subscribed it gives false; with nothing set it gives true, and a long press then
        // only reaches OnLongPressed.
        ConfigureGesture(
            tapAction: InvokeTapped,
            hasLongPressAction: () => _longPressedEventHandler is not null
                                 || GetValue(LongPressCommandProperty) is not null
                                 || (_longPressedEventHandler is null && GetValue(LongPressCommandProperty) is null
                                     && _tappedEventHandler is null && GetValue(CommandProperty) is null),
            longPressAction: InvokeLongPressed
        );
    }

    #endregion

    #region Methods

    protected void BuildImage()
    {
        // The icon starts hidden; ApplyIcon shows it once IconSource is non-null.
        EditorImage = new SettingsItemImageView
        {
            VerticalOptions = LayoutOptions.Start,
            IsVisible = false,
            Aspect = Aspect.AspectFit
        };
        IconSlot.Content = EditorImage;

        // Source, alignment and size follow the row's icon properties through bindings whose
        // source is this row, so once the binding applies, the bound alignment takes over from the
        // Start set above.
        EditorImage.SetBinding(SettingsItemImageView.ImageSourceProperty,
            new Binding(nameof(IconSource), source: this));
        EditorImage.SetBinding(View.VerticalOptionsProperty,
            new Binding(nameof(IconVerticalAlignment), source: this));
        EditorImage.SetBinding(VisualElement.WidthRequestProperty,
            new Binding(nameof(IconWidth), source: this));
        EditorImage.SetBinding(VisualElement.HeightRequestProperty,
            new Binding(nameof(IconHeight), source: this));
    }

    /// <summary>
    /// Subclasses place their editor view into the XAML content control through this.
    /// </summary>
    protected void SetContent(View view)
    {
        EditorContentControl.Content = view;
    }

    #endregion

    #region Gestude Helpers

    protected virtual void OnTapped() { }

    protected virtual void OnLongPressed() { }

    /// <summary>
    /// Marked async but awaits nothing, so it runs to completion synchronously and returns a
    /// finished task to the release handler.
    /// </summary>
    private async Task InvokeTapped()
    {
        // Invoke the command with its parameter
        if (GetValue(CommandProperty) is ICommand command)
        {
            object parameter = GetValue(CommandParameterProperty);
            // The command is skipped when CanExecute is false, but the event and OnTapped still
            // run.
            if (command.CanExecute(parameter))
                command.Execute(parameter);
        }

        // Also raise the event
        _tappedEventHandler?.Invoke(this, EventArgs.Empty);

        OnTapped();
    }

    /// <summary>
    /// Mirrors InvokeTapped, using the long-press command, its parameter and the LongPressed event.
    /// </summary>
    private async Task InvokeLongPressed()
    {
        // Invoke the command with its parameter
        if (GetValue(LongPressCommandProperty) is ICommand command)
        {
            object parameter = GetValue(LongPressCommandParameterProperty);
            if (command.CanExecute(parameter))
                command.Execute(parameter);
        }

        // Also raise the event
        _longPressedEventHandler?.Invoke(this, EventArgs.Empty);

        OnLongPressed();
    }

    #endregion

    #region Bindable Properties

    #region Commands

    /// <summary>
    /// Command to execute when tapped, with CommandParameter as its parameter.
    /// </summary>
    public ICommand Command
    {
        set => SetValue(CommandProperty, value);
    }

    public object CommandParameter
    {
        set => SetValue(CommandParameterProperty, value);
    }

    public ICommand LongPressCommand
    {
        set => SetValue(LongPressCommandProperty, value);
    }

    public object LongPressCommandParameter
    {
        set => SetValue(LongPressCommandParameterProperty, value);
    }

    #endregion Commands

    #region Title

    public string Title
    {
        set => SetValue(TitleProperty, value);
    }

    public Color TitleColor
    {
        set => SetValue(TitleColorProperty, value);
    }

    public double TitleFontSize
    {
        set => SetValue(TitleFontSizeProperty, value);
    }

    public FontAttributes TitleFontAttributes
    {
        set => SetValue(TitleFontAttributesProperty, value);
    }

    private static void OnTitleChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is SettingsItemBase item)
            item.ApplyTitle();
    }

    /// <summary>
    /// Text changes and appearance changes both reapply every title property, so the label never
    /// keeps a stale colour or size.
    /// </summary>
    private static void OnTitleAppearanceChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is SettingsItemBase item)
            item.ApplyTitle();
    }

    #endregion Title

    #region Description

    public string Description
    {
        set => SetValue(DescriptionProperty, value);
    }

    public Color DescriptionColor
    {
        set => SetValue(DescriptionColorProperty, value);
    }

    public double DescriptionFontSize
    {
        set => SetValue(DescriptionFontSizeProperty, value);
    }

    public FontAttributes DescriptionFontAttributes
    {
        set => SetValue(DescriptionFontAttributesProperty, value);
    }

    private static void OnDescriptionChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is SettingsItemBase item)
            item.ApplyDescription();
    }

    private static void OnDescriptionAppearanceChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is SettingsItemBase item)
            item.ApplyDescription();
    }

    #endregion Desription

    /// <summary>
    /// Returns early while the XAML label does not exist. A null or empty title hides the label,
    /// e.g. Title = "" hides it while its colour and size are still copied.
    /// </summary>
    private void ApplyTitle()
    {
        if (TitleLabel is null)
            return;

        TitleLabel.Text = (string)GetValue(TitleProperty);
        TitleLabel.TextColor = (Color)GetValue(TitleColorProperty);
        TitleLabel.FontSize = (double)GetValue(TitleFontSizeProperty);
        TitleLabel.FontAttributes = (FontAttributes)GetValue(TitleFontAttributesProperty);

        bool hasTitle = !string.IsNullOrEmpty((string)GetValue(TitleProperty));
        TitleLabel.IsVisible = hasTitle;
    }

    /// <summary>
    /// Follows the same steps as ApplyTitle for the description label; an empty description hides
    /// it.
    /// </summary>
    private void ApplyDescription()
    {
        if (DescriptionLabel is null)
            return;

        DescriptionLabel.Text = (string)GetValue(DescriptionProperty);
        DescriptionLabel.TextColor = (Color)GetValue(DescriptionColorProperty);
        DescriptionLabel.FontSize = (double)GetValue(DescriptionFontSizeProperty);
        DescriptionLabel.FontAttributes = (FontAttributes)GetValue(DescriptionFontAttributesProperty);

        bool hasDescription = !string.IsNullOrEmpty((string)GetValue(DescriptionProperty));
        DescriptionLabel.IsVisible = hasDescription;
    }

    #region Icon

    public ImageSource IconSource
    {
        set => SetValue(IconSourceProperty, value);
    }

    public LayoutOptions IconVerticalAlignment
    {
        set => SetValue(IconVerticalAlignmentProperty, value);
    }

    public double IconWidth
    {
        set => SetValue(IconWidthProperty, value);
    }

    public double IconHeight
    {
        set => SetValue(IconHeightProperty, value);
    }

    private static void OnIconSourceChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is SettingsItemBase item)
            item.ApplyIcon();
    }

    private static void OnIconAppearanceChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is SettingsItemBase item)
            item.ApplyIcon();
    }

    /// <summary>
    /// Only visibility is handled here; the image's source and size arrive through the bindings set
    /// up in BuildImage.
    /// </summary>
    private void ApplyIcon()
    {
        if (EditorImage is null)
            return;

        bool hasIcon = GetValue(IconSourceProperty) is not null;
        EditorImage.IsVisible = hasIcon;
    }

    #endregion Icon

    /// <summary>
    /// Sets the label directly rather than through a bindable property and does no null check, so
    /// TitleLabel must already exist.
    /// </summary>
    public void SetTitleLineBrakeMode(LineBreakMode mode)
    {
        TitleLabel.LineBreakMode = mode;
    }

    /// <summary>
    /// Pads the inner XAML grid that holds the content, not the row itself.
    /// </summary>
    public void SetPadding(Thickness padding)
    {
        EditorContentGrid.Padding = padding;
    }

    public TextAlignment DescriptionAlignment
    {
        set => SetValue(DescriptionAlignmentProperty, value);
    }

    public LayoutOptions ValueVerticalAlignment
    {
        set => SetValue(ValueVerticalAlignmentProperty, value);
    }

    #endregion
}
