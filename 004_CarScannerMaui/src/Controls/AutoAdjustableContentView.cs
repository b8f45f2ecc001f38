namespace CarScannerMaui.Controls;

/// <summary>
/// A view whose content layout can be held at its current height while sections around it are shown or hidden
/// (the item editor locks them before it changes section visibility), and released when the page appears again.
/// </summary>
public class AutoAdjustableContentView : ContentView
{
}

/// <summary>The content layout of an <see cref="AutoAdjustableContentView"/>.</summary>
public class AutoAdjustableContentLayout : VerticalStackLayout
{
    /// <summary>Keeps the layout at its present height until <see cref="Unlock"/>.</summary>
    public void Lock()
    {
        if (Height > 0)
            HeightRequest = Height;
    }

    /// <summary>Lets the layout size itself from its children again.</summary>
    public void Unlock() => HeightRequest = -1;

    /// <summary>Unlocks every layout under root.</summary>
    public static void UnlockAll(Element root)
    {
        if (root is AutoAdjustableContentLayout layout)
            layout.Unlock();
        foreach (var child in ((IElementController)root).LogicalChildren)
            UnlockAll(child);
    }
}

public static class ElementParentExtensions
{
    /// <summary>The nearest ancestor of type T, or null.</summary>
    public static T? GetParentOfType<T>(this Element element) where T : Element
    {
        for (var parent = element.Parent; parent != null; parent = parent.Parent)
            if (parent is T match)
                return match;
        return null;
    }
}
