namespace CarScannerMaui.Dashboard.Views;

/// <summary>Attached flags telling a tile view to show its resize frame or its swap frame (edit mode).</summary>
public static class DeepSwapHelper
{
    public static readonly BindableProperty ShowResizingFrameProperty =
        BindableProperty.CreateAttached("ShowResizingFrame", typeof(bool), typeof(DeepSwapHelper), false);

    public static readonly BindableProperty ShowSwipingFrameProperty =
        BindableProperty.CreateAttached("ShowSwipingFrame", typeof(bool), typeof(DeepSwapHelper), false);

    public static bool GetShowResizingFrame(BindableObject view) => (bool)view.GetValue(ShowResizingFrameProperty);
    public static void SetShowResizingFrame(BindableObject view, bool value) => view.SetValue(ShowResizingFrameProperty, value);
    public static bool GetShowSwipingFrame(BindableObject view) => (bool)view.GetValue(ShowSwipingFrameProperty);
    public static void SetShowSwipingFrame(BindableObject view, bool value) => view.SetValue(ShowSwipingFrameProperty, value);
}

internal static class DashboardItemViewExtensions
{
    /// <summary>A resource's value as T (a colour resource read as a brush becomes a solid brush).</summary>
    public static T Resolve<T>(this object resource) => resource switch
    {
        T value => value,
        Color color when typeof(T) == typeof(Brush) => (T)(object)new SolidColorBrush(color),
        SolidColorBrush brush when typeof(T) == typeof(Color) => (T)(object)brush.Color,
        _ => default!,
    };

    /// <summary>Lets go of the presenter's content view, so its drawings stop following their view model.</summary>
    public static void ClearResources(this ContentView presenter)
    {
        if (presenter.Content is { } content)
        {
            content.BindingContext = null;
            presenter.Content = null;
        }
    }
}
