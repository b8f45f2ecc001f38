// Stand-in for the platform's UI thread (Android Looper / iOS run loop): one thread that runs
// posted work in order, with a SynchronizationContext, a MAUI dispatcher and dispatcher timers.
using Microsoft.Maui.Dispatching;

namespace HeadlessHost;

internal sealed class MainLoop
{
    private readonly Queue<Action> _work = new();
    private readonly object _gate = new();

    public MainLoop(Thread thread)
    {
        Thread = thread;
        Dispatcher = new LoopDispatcher(this);
    }

    public Thread Thread { get; }

    public LoopDispatcher Dispatcher { get; }

    public bool IsLoopThread => Thread.CurrentThread == Thread;

    public void Post(Action action)
    {
        lock (_gate)
        {
            _work.Enqueue(action);
            Monitor.PulseAll(_gate);
        }
    }

    /// <summary>Wakes a waiting loop without giving it work (a command arrived).</summary>
    public void Wake()
    {
        lock (_gate)
            Monitor.PulseAll(_gate);
    }

    /// <summary>Runs what is queued now; returns whether anything ran.</summary>
    public bool RunPending()
    {
        bool ran = false;
        while (true)
        {
            Action next;
            lock (_gate)
            {
                if (_work.Count == 0)
                    return ran;
                next = _work.Dequeue();
            }
            ran = true;
            Run(next);
        }
    }

    /// <summary>Waits up to the timeout for work or a wake-up.</summary>
    public void WaitForWork(TimeSpan timeout)
    {
        if (timeout <= TimeSpan.Zero)
            return;
        lock (_gate)
        {
            if (_work.Count == 0)
                Monitor.Wait(_gate, timeout);
        }
    }

    /// <summary>Pumps posted work for the given time.</summary>
    public void Pump(TimeSpan duration)
    {
        var end = DateTime.UtcNow + duration;
        while (true)
        {
            RunPending();
            var left = end - DateTime.UtcNow;
            if (left <= TimeSpan.Zero)
                return;
            WaitForWork(left);
        }
    }

    /// <summary>Pumps until nothing arrives for <paramref name="quiet"/>, or at most <paramref name="limit"/>.</summary>
    public void Settle(TimeSpan quiet, TimeSpan limit)
    {
        var end = DateTime.UtcNow + limit;
        while (DateTime.UtcNow < end)
        {
            if (RunPending())
                continue;
            var left = end - DateTime.UtcNow;
            WaitForWork(left < quiet ? left : quiet);
            if (!RunPending())
                return;
        }
    }

    /// <summary>
    /// An exception from posted work is logged and passed to Host.RaiseUnhandled, and the loop
    /// keeps running. On an Android or iOS UI thread, an unhandled exception ends the app instead.
    /// </summary>
    private static void Run(Action action)
    {
        try
        {
            action();
        }
        catch (Exception ex)
        {
            Console.Error.WriteLine("[unhandled] " + ex);
            Console.WriteLine("[unhandled] " + ex.GetType().Name + ": " + ex.Message);
            Host.RaiseUnhandled(ex);
        }
    }
}

internal sealed class LoopSynchronizationContext : SynchronizationContext
{
    private readonly MainLoop _loop;

    public LoopSynchronizationContext(MainLoop loop) => _loop = loop;

    public override void Post(SendOrPostCallback d, object? state) => _loop.Post(() => d(state));

    public override void Send(SendOrPostCallback d, object? state)
    {
        if (_loop.IsLoopThread)
        {
            d(state);
            return;
        }
        using var done = new ManualResetEventSlim();
        Exception? error = null;
        _loop.Post(() =>
        {
            try { d(state); }
            catch (Exception ex) { error = ex; }
            finally { done.Set(); }
        });
        done.Wait();
        if (error != null)
            throw error;
    }

    public override SynchronizationContext CreateCopy() => this;
}

internal sealed class LoopDispatcher : IDispatcher
{
    private readonly MainLoop _loop;

    public LoopDispatcher(MainLoop loop) => _loop = loop;

    public bool IsDispatchRequired => !_loop.IsLoopThread;

    public bool Dispatch(Action action)
    {
        _loop.Post(action);
        return true;
    }

    public bool DispatchDelayed(TimeSpan delay, Action action)
    {
        Timer? timer = null;
        timer = new Timer(_ =>
        {
            timer?.Dispose();
            _loop.Post(action);
        });
        timer.Change(delay < TimeSpan.Zero ? TimeSpan.Zero : delay, Timeout.InfiniteTimeSpan);
        return true;
    }

    public IDispatcherTimer CreateTimer() => new LoopDispatcherTimer(_loop);
}

internal sealed class LoopDispatcherProvider : IDispatcherProvider
{
    private readonly MainLoop _loop;

    public LoopDispatcherProvider(MainLoop loop) => _loop = loop;

    // Like a platform: only the UI thread has a dispatcher.
    public IDispatcher? GetForCurrentThread() => _loop.IsLoopThread ? _loop.Dispatcher : null;
}

internal sealed class LoopDispatcherTimer : IDispatcherTimer
{
    private readonly MainLoop _loop;
    private readonly object _gate = new();
    private Timer? _timer;
    private int _generation;

    public LoopDispatcherTimer(MainLoop loop) => _loop = loop;

    public TimeSpan Interval { get; set; }

    public bool IsRepeating { get; set; } = true;

    public bool IsRunning { get; private set; }

    public event EventHandler? Tick;

    public void Start()
    {
        lock (_gate)
        {
            if (IsRunning)
                return;
            IsRunning = true;
            Schedule(++_generation);
        }
    }

    public void Stop()
    {
        lock (_gate)
        {
            IsRunning = false;
            _generation++;
            _timer?.Dispose();
            _timer = null;
        }
    }

    // The next tick is timed from the end of the last one, so a slow handler cannot flood the loop.
    private void Schedule(int generation)
    {
        _timer?.Dispose();
        var due = Interval < TimeSpan.Zero ? TimeSpan.Zero : Interval;
        _timer = new Timer(_ => _loop.Post(() => Fire(generation)), null, due, Timeout.InfiniteTimeSpan);
    }

    private void Fire(int generation)
    {
        lock (_gate)
        {
            if (!IsRunning || generation != _generation)
                return;
            if (!IsRepeating)
                IsRunning = false;
        }
        Tick?.Invoke(this, EventArgs.Empty);
        lock (_gate)
        {
            if (IsRunning && generation == _generation)
                Schedule(generation);
        }
    }
}
