namespace CarScannerMaui.Controls;

/// <summary>The animation clock of the Skia controls: a ~30 fps ticker on the view's dispatcher.</summary>
public static class FrameTickerExtensions
{
    public static IFrameTicker CreateFrameTicker(this VisualElement view, Action<double> onTick)
    {
        var ticker = new DispatcherTicker(view.Dispatcher);
        ticker.Tick += onTick;
        return ticker;
    }

    /// <summary>Starts or stops the ticker.</summary>
    public static void SetEnabled(this IFrameTicker ticker, bool enabled)
    {
        if (enabled) ticker.Start();
        else ticker.Stop();
    }
}
