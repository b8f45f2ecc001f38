/*
 * Follows pairs of PIDs that report, for each monitored test, whether the test is supported and
 * whether it is complete, and copies the results into ECUTest objects. Start subscribes to both
 * PIDs of every pair. Each value change updates its pair under _sync and then raises DataChanged
 * outside the lock. Tracking stops once every pair has received both values, or as soon as a value
 * of -51 arrives. Dispose stops tracking and empties the pair and binding lists.
 */
using CarScannerMaui.OBD2;
using CarScannerMaui.OBD2.PIDS;
using System.Collections.ObjectModel;

namespace CarScannerMaui.Pages;

internal sealed class EcoTest22F501Adapter : IDisposable
{
    private const string Command = "22F501";
    private const int GeneratedIdsOffset = 500000;

    /// <summary>
    /// Each tuple gives a supported id followed by a complete id, in the order of the trailing
    /// labels.
    /// </summary>
    private static readonly (int supported, int complete)[] TestIds =
    [
        (500031513, 500031514), // cat1
        (500031525, 500031526), // cat2
        (500031537, 500031538), // hcat1
        (500031549, 500031550), // hcat2
    ];

    private readonly object _sync = new();
    private readonly List<TestPair> _pairs;
    /// <summary>
    /// Maps each PID to its pair and records whether that PID is the support one or the ready one.
    /// </summary>
    private readonly Dictionary<PID, (TestPair Pair, bool IsSupportPid)> _bindings = [];
    private bool _started;
    private bool _disposed;

    public PID RequestPid { get; }

    public event EventHandler? DataChanged;

    private EcoTest22F501Adapter(List<TestPair> pairs)
    {
        _pairs = pairs;
    }

    /// <summary>
    /// This runs without the lock, and a second call, or a call after Dispose, returns without
    /// doing anything.
    /// </summary>
    public void Start()
    {
        if (_disposed || _started)
        {
            return;
        }

        _started = true;

        foreach (TestPair pair in _pairs)
        {
            _bindings[pair.SupportedPid] = (pair, true);
            _bindings[pair.ReadyPid] = (pair, false);
            pair.SupportedPid.ValueChanged += Pid_ValueChanged;
            pair.ReadyPid.ValueChanged += Pid_ValueChanged;
        }
    }

    public void Stop()
    {
        lock (_sync)
        {
            _started = false;

            foreach (TestPair pair in _pairs)
            {
                pair.SupportedPid.ValueChanged -= Pid_ValueChanged;
                pair.ReadyPid.ValueChanged -= Pid_ValueChanged;
            }
        }
    }

    /// <summary>
    /// The handler is read inside the lock and invoked after it, so subscribers never run while
    /// _sync is held.
    /// </summary>
    private void Pid_ValueChanged(object? sender, PID e)
    {
        EventHandler? handler;

        lock (_sync)
        {
            if (!_started || _disposed || !_bindings.TryGetValue(e, out var binding))
            {
                return;
            }

            TestPair pair = binding.Pair;
            // Uses the formatted Value when UnsignedMaxValue is above 1; otherwise it uses
            // RawValue cast to int.
            float rawValue = e.UnsignedMaxValue > 1
                ? e.Value
                : (int)e.RawValue;

            // A Value of -51 (within 0.0001) stops tracking and raises DataChanged without
            // updating any pair. Stop re-enters _sync, which is allowed because C# locks are
            // reentrant.
            if (Math.Abs(e.Value + 51) < 0.0001f)
            {
                Stop();
                handler = DataChanged;
            }
            else
            {
                if (binding.IsSupportPid)
                {
                    pair.Supported = Convert.ToInt32(rawValue) == 1;
                    pair.SupportedReceived = true;
                }
                else
                {
                    // A raw 0 means complete, so a raw 1 leaves Complete false.
                    pair.Complete = Convert.ToInt32(rawValue) == 0;
                    pair.ReadyReceived = true;
                }

                // Support is written on every update, but ready is only written once both PIDs of
                // the pair have reported.
                pair.Test.ServiceSixSupport = pair.Supported;

                if (pair.SupportedReceived && pair.ReadyReceived)
                {
                    pair.Test.ServiceSixReady = pair.Complete;
                }

                if (_pairs.All(p => p.SupportedReceived && p.ReadyReceived))
                {
                    Stop();
                }

                handler = DataChanged;
            }
        }

        handler?.Invoke(this, EventArgs.Empty);
    }

    public void ApplyTo(ObservableCollection<ECUTest> group)
    {
        foreach (ECUTest definition in ECUTestDefinitions22F501.All)
        {
            ECUTest target = MazdaEcoTests.FindTest(group, definition.TestName);
            target.EmissionSystems = definition.EmissionSystems;
            target.EmissionSystemsInfo = definition.EmissionSystemsInfo;
        }
    }

    /// <summary>
    /// Stop runs before _disposed is set. The check at the top is made outside the lock.
    /// </summary>
    public void Dispose()
    {
        if (_disposed)
        {
            return;
        }

        Stop();

        lock (_sync)
        {
            _disposed = true;
            _bindings.Clear();
            _pairs.Clear();
        }
    }

    private sealed class TestPair
    {
        public required PIDWithFloatValueFormula SupportedPid { get; init; }
        public required PIDWithFloatValueFormula ReadyPid { get; init; }
        public bool SupportedReceived;
        public bool ReadyReceived;
        public bool Supported;
        public bool Complete;
        /// <summary>
        /// This must be assigned before values arrive, because each update writes through it.
        /// </summary>
        public ECUTest Test = null!;
    }
}
