using System.Diagnostics;

namespace CarScannerMaui;

/// <summary>
/// Each line shows the milliseconds since Reset, or since the first call, and also since the
/// previous line.
/// </summary>
public static class DebugTime
{
    private static readonly object Sync = new();
    private static Stopwatch? _totalStopwatch;
    private static long _previousElapsedMilliseconds;

    public static void Reset()
    {
        // The lock keeps the stopwatch and the previous total in step across threads.
        lock (Sync)
        {
            _totalStopwatch = Stopwatch.StartNew();
            _previousElapsedMilliseconds = 0;
        }
    }

    public static void WriteLine(string input)
    {
        lock (Sync)
        {
            // Without an earlier Reset the clock starts here, so the first line shows a total and
            // delta near 0ms.
            _totalStopwatch ??= Stopwatch.StartNew();
            long totalElapsedMilliseconds = _totalStopwatch.ElapsedMilliseconds;
            long deltaMilliseconds = totalElapsedMilliseconds - _previousElapsedMilliseconds;

            Debug.WriteLine($"{input}: total {totalElapsedMilliseconds}ms, delta {deltaMilliseconds}ms");

            _previousElapsedMilliseconds = totalElapsedMilliseconds;
        }
    }
}
