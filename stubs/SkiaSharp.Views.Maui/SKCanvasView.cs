// Stand-in for SkiaSharp.Views.Maui.Controls.SKCanvasView: a MAUI View that paints through the
// served SkiaSharp onto a raster SKSurface of the view's size. There is no screen here, so
// InvalidateSurface repaints on the view's dispatcher while the view is in a window and visible,
// and Snapshot() paints afresh and hands back the picture (the headless host's `shot` saves it).
using Microsoft.Maui.Controls;
using Microsoft.Maui.Dispatching;

namespace SkiaSharp.Views.Maui.Controls;

public class SKCanvasView : View
{
    private const int DefaultWidth = 400;
    private const int DefaultHeight = 300;

    private readonly object _gate = new();
    private bool _paintPending;

    public event EventHandler<SKPaintSurfaceEventArgs>? PaintSurface;

    /// <summary>
    /// On a platform this keeps the native view alive when the element leaves the screen; with
    /// no native view here it is only remembered.
    /// </summary>
    public bool RemoveWhenDetached { get; set; } = true;

    /// <summary>Size in pixels of the surface the next paint gets (one pixel per unit here).</summary>
    public SKSize CanvasSize
    {
        get
        {
            var info = CurrentInfo();
            return new SKSize(info.Width, info.Height);
        }
    }

    /// <summary>Asks for a repaint; it runs on the dispatcher, once for any number of requests.</summary>
    public void InvalidateSurface()
    {
        if (Window == null || !IsVisible)
            return;
        var dispatcher = Dispatcher;
        if (dispatcher == null)
            return;
        lock (_gate)
        {
            if (_paintPending)
                return;
            _paintPending = true;
        }
        dispatcher.Dispatch(() =>
        {
            lock (_gate)
                _paintPending = false;
            if (Window != null && IsVisible)
                Paint().Dispose();
        });
    }

    /// <summary>Paints the view now and returns the picture it drew.</summary>
    public SKImage Snapshot() => Paint();

    protected virtual void OnPaintSurface(SKPaintSurfaceEventArgs e) => PaintSurface?.Invoke(this, e);

    private SKImage Paint()
    {
        var info = CurrentInfo();
        using var surface = SKSurface.Create(info)
            ?? throw new InvalidOperationException($"SkiaSharp could not make a {info.Width}x{info.Height} surface.");
        surface.Canvas.Clear(SKColors.Transparent);
        OnPaintSurface(new SKPaintSurfaceEventArgs(surface, info));
        surface.Canvas.Flush();
        return surface.Snapshot();
    }

    private SKImageInfo CurrentInfo()
    {
        int width = Measure(Width, WidthRequest, DefaultWidth);
        int height = Measure(Height, HeightRequest, DefaultHeight);
        return new SKImageInfo(width, height, SKImageInfo.PlatformColorType, SKAlphaType.Premul);
    }

    private static int Measure(double laidOut, double requested, int fallback)
    {
        if (laidOut > 0)
            return (int)Math.Ceiling(laidOut);
        if (requested > 0)
            return (int)Math.Ceiling(requested);
        return fallback;
    }
}
