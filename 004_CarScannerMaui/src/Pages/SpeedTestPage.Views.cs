namespace CarScannerMaui.Pages;

/// <summary>The speed-test page's canvas: its measured size, a settable size, and a child raised over the others.</summary>
public class SpeedTestCanvas : AbsoluteLayout
{
    public double MetricWidth => Width > 0 ? Width : WidthRequest;
    public double MetricHeight => Height > 0 ? Height : HeightRequest;

    public new double Width
    {
        get => base.Width;
        set => WidthRequest = value;
    }

    public new double Height
    {
        get => base.Height;
        set => HeightRequest = value;
    }

    public void RaiseChild(View view)
    {
        if (Children.Remove(view))
            Children.Add(view);
    }
}

/// <summary>The speed-test page's grid, scaled on both axes at once.</summary>
public class SpeedTestGrid : MR.Gestures.Grid
{
    public new Size Scale
    {
        set => (ScaleX, ScaleY) = (value.Width, value.Height);
    }
}

public static class LayoutTreeExtensions
{
    /// <summary>The view and its ancestors, up to (not including) the first one the condition stops at.</summary>
    public static IEnumerable<View> SelectFirstSelfAndAncestorsUntil(this View view, Func<Element, bool> stop)
    {
        for (Element? e = view; e is View v && !stop(v); e = e.Parent)
            yield return v;
    }

    /// <summary>True when a child of the layout is placed in proportion to it (an absolute layout's proportional flags).</summary>
    public static bool HasRelativePositionedChild(this Layout layout) =>
        layout.Children.OfType<BindableObject>().Any(c => AbsoluteLayout.GetLayoutFlags(c) != Microsoft.Maui.Layouts.AbsoluteLayoutFlags.None);
}
