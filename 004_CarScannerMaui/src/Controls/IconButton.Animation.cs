namespace CarScannerMaui.Controls;

public partial class IconButton
{
    /// <summary>Shows the current icon; with animation on, the new icon fades in.</summary>
    private void ApplyAnimation()
    {
        IconImage.Source = CurrentIconSource;
        if ((bool)GetValue(IsAnimationEnabledProperty))
        {
            IconImage.Opacity = 0;
            _ = IconImage.FadeToAsync(1, 150);
        }
    }
}
