namespace CarScannerMaui.Controls;

public partial class ContentPagePlus
{
    public static readonly BindableProperty SafeMarginProperty =
        BindableProperty.Create(nameof(SafeMargin), typeof(Thickness), typeof(ContentPagePlus), default(Thickness));

    /// <summary>The screen's insets (notch, system bars) the page's content keeps clear of; zero where the platform reports none.</summary>
    public Thickness SafeMargin
    {
        get => (Thickness)GetValue(SafeMarginProperty);
        set => SetValue(SafeMarginProperty, value);
    }
}

/// <summary>Keeps only the bottom side of a Thickness (the other sides become zero).</summary>
public sealed class BottomThicknessConverter : IValueConverter
{
    public static BottomThicknessConverter Instance { get; } = new();

    public object Convert(object? value, Type targetType, object? parameter, System.Globalization.CultureInfo culture) =>
        value is Thickness thickness ? new Thickness(0, 0, 0, thickness.Bottom) : new Thickness(0);

    public object ConvertBack(object? value, Type targetType, object? parameter, System.Globalization.CultureInfo culture) =>
        throw new NotSupportedException();
}
