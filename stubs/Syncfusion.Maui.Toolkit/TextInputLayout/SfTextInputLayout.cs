// Stand-in for Syncfusion.Maui.Toolkit: SfTextInputLayout, a frame around an input view (its
// Content) with a hint. The input keeps and raises its own value; the layout holds its settings.
namespace Syncfusion.Maui.Toolkit.TextInputLayout;

public class SfTextInputLayout : ContentView
{
    public static readonly BindableProperty HintProperty =
        BindableProperty.Create(nameof(Hint), typeof(string), typeof(SfTextInputLayout), string.Empty);

    public static readonly BindableProperty DurationProperty =
        BindableProperty.Create(nameof(Duration), typeof(int), typeof(SfTextInputLayout), 0);

    public static readonly BindableProperty FocusedColorProperty =
        BindableProperty.Create(nameof(FocusedColor), typeof(Color), typeof(SfTextInputLayout), null);

    public static readonly BindableProperty ReserveSpaceForErrorViewProperty =
        BindableProperty.Create(nameof(ReserveSpaceForErrorView), typeof(bool), typeof(SfTextInputLayout), true);

    public string Hint
    {
        get => (string)GetValue(HintProperty);
        set => SetValue(HintProperty, value);
    }

    /// <summary>Length of the hint's animation, in milliseconds.</summary>
    public int Duration
    {
        get => (int)GetValue(DurationProperty);
        set => SetValue(DurationProperty, value);
    }

    public Color FocusedColor
    {
        get => (Color)GetValue(FocusedColorProperty);
        set => SetValue(FocusedColorProperty, value);
    }

    public bool ReserveSpaceForErrorView
    {
        get => (bool)GetValue(ReserveSpaceForErrorViewProperty);
        set => SetValue(ReserveSpaceForErrorViewProperty, value);
    }
}
