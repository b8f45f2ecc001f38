// Stand-in for SkiaSharp.Views.Maui: the arguments of SKCanvasView.PaintSurface.
namespace SkiaSharp.Views.Maui;

public class SKPaintSurfaceEventArgs : EventArgs
{
    public SKPaintSurfaceEventArgs(SKSurface surface, SKImageInfo info)
    {
        Surface = surface;
        Info = info;
    }

    /// <summary>The surface to draw on; its Canvas is what the handlers paint.</summary>
    public SKSurface Surface { get; }

    /// <summary>Size and pixel format of the surface.</summary>
    public SKImageInfo Info { get; }
}
