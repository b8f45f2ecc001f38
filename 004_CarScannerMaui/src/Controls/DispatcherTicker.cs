/*
 * Raises Tick about every 33 ms from a dispatcher timer, passing the seconds elapsed since the
 * previous tick or since Start.
 */
namespace CarScannerMaui.Controls;

internal sealed class DispatcherTicker : IFrameTicker, IDisposable
{
    public event Action<double>? Tick;

    private readonly IDispatcherTimer _timer;
    private DateTime _last;

    public bool IsRunning => _timer.IsRunning;

    public DispatcherTicker(IDispatcher dispatcher)
    {
        _timer = dispatcher.CreateTimer();
        _timer.Interval = TimeSpan.FromMilliseconds(33); // ~30 FPS
        _timer.Tick += (_, __) =>
        {
            var now = DateTime.UtcNow;
            // For example, with ticks 33 ms apart, dt is about 0.033.
            var dt = (now - _last).TotalSeconds;
            _last = now;
            Tick?.Invoke(dt);
        };
    }

    public void Start()
    {
        if (IsRunning) return;
        // Resetting here means the first tick measures from Start and not across a stopped period.
        _last = DateTime.UtcNow;
        _timer.Start();
    }

    public void Stop()
    {
        if (!IsRunning) return;
        _timer.Stop();
    }

    public void Dispose()
    {
        Stop();
        // No explicit dispose on IDispatcherTimer… just stop and let GC collect it.
    }
}
