namespace CarScannerMaui.Controls;

/// <summary>
/// Keeps its place in the layout while its content is hidden: IsVisibleXY shows or hides the content only, and
/// the views around it follow that through the change of IsVisibleXY.
/// </summary>
public class AlwaysVisibleControl : ContentView
{
    public static readonly BindableProperty IsVisibleXYProperty = BindableProperty.Create(nameof(IsVisibleXY), typeof(bool), typeof(AlwaysVisibleControl), true,
        propertyChanged: (b, _, n) => ((AlwaysVisibleControl)b).ShowContent());

    public bool IsVisibleXY { get => (bool)GetValue(IsVisibleXYProperty); set => SetValue(IsVisibleXYProperty, value); }

    protected override void OnPropertyChanged(string? propertyName = null)
    {
        base.OnPropertyChanged(propertyName);
        if (propertyName == nameof(Content))
            ShowContent();
    }

    private void ShowContent()
    {
        if (Content != null)
            Content.IsVisible = IsVisibleXY;
    }
}
