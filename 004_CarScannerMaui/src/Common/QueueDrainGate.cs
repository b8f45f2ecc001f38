using System.Threading.Tasks;

#nullable enable

namespace CarScannerMaui.Common
{
    /// <summary>
    /// Allows waiting until asynchronously queued work has finished.
    /// <para/>
    /// Intended for sequential scenarios: after scheduling work through a
    /// queue/AddAsync path, call <see cref="NotifyWorkScheduled"/>. The
    /// processor worker calls <see cref="NotifyQueueDrained"/> after pending
    /// work is removed from the data structure. Callers can await <see cref="WaitForDrainAsync"/>
    /// to wait for that moment without using fixed delays.
    /// </summary>
    public sealed class QueueDrainGate
    {
        private readonly object _sync = new();
        private TaskCompletionSource<bool>? _drainedTcs;

        /// <summary>Call when work has been added to the queue (before or after calling AddAsync).</summary>
        public void NotifyWorkScheduled()
        {
            // Each call replaces the completion source. A source created earlier and not yet
            // completed is dropped without ever being set.
            lock (_sync)
                _drainedTcs = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
        }

        /// <summary>Call when the worker has finished removing pending work from the buffered queue.</summary>
        public void NotifyQueueDrained()
        {
            lock (_sync)
            {
                // Created with RunContinuationsAsynchronously, so awaiters resume elsewhere rather
                // than inside this lock.
                _drainedTcs?.TrySetResult(true);
                // Clearing it means a drain notice with no scheduled work does nothing.
                _drainedTcs = null;
            }
        }
    }
}
