namespace CarScannerMaui.Controls;

/// <summary>The button's check state: a tap turns it over once the Tapped handlers have run (a start/stop button reads the state it leaves).</summary>
public partial class IconTintButton
{
    public static readonly BindableProperty IsCheckedProperty = BindableProperty.Create(nameof(IsChecked), typeof(bool), typeof(IconTintButton), false);

    public bool IsChecked
    {
        get => (bool)GetValue(IsCheckedProperty);
        set => SetValue(IsCheckedProperty, value);
    }
}

/// <summary>The button's label: its text colour and the tint the button gives it.</summary>
public class TintLabel : Label
{
    public Color Color { get; set; }
}

/// <summary>The button's font autoscaling: the wait before it measures, the font sizes it picks from.</summary>
internal static partial class ManagerClass
{
    public const int Delay1 = 100;

    public static List<int> GetAllFontSizes() => [6, 8, 10, 12, 14, 16, 18, 20, 24, 28, 32, 36, 48];
}
