/*
 * Drives per-frame callbacks from the Android Choreographer, turning successive frame timestamps
 * into seconds and raising Tick. Start posts the first frame callback and each DoFrame re-posts
 * itself while running. Stop removes the pending callback and resets the stored timestamp.
 */
namespace CarScannerMaui.Droid.Common
{
    using System;
    using Android.Views;
    using CarScannerMaui.Controls;
    using Java.Lang;

    internal sealed class AndroidChoreoTicker : Java.Lang.Object, IFrameTicker, Choreographer.IFrameCallback
    {
        private readonly Choreographer _ch = Choreographer.Instance;
        private bool _running;
        private long _lastNanos;

        /// <summary>Delta time in seconds (clamped ~15 FPS minimum).</summary>
        public event Action<double>? Tick;

        public bool IsRunning => _running;

        public void DoFrame(long frameTimeNanos)
        {
            if (!_running) return;

            // A zero timestamp marks the first frame after Start, so that frame reports a delta of
            // zero instead of the whole time since boot.
            if (_lastNanos == 0)
                _lastNanos = frameTimeNanos;

            long deltaNs = frameTimeNanos - _lastNanos;
            _lastNanos   = frameTimeNanos;

            double dt = deltaNs / 1e9; // ns -> s
            if (dt < 0) dt = 0;
            // Long gaps are capped. For example, a 200 ms pause (200,000,000 ns) gives 0.2 s,
            // which is clamped to 1/15 ≈ 0.0667 s.
            if (dt > (1.0 / 15.0))      // clamp to ~0.0666666667
                dt = 1.0 / 15.0;

            Tick?.Invoke(dt);

            // Re-schedule the next frame
            _ch.PostFrameCallback(this);
        }

        public void Start()
        {
            if (_running) return;
            _running = true;

            // Initialize to zero; we'll set it on first DoFrame()
            _lastNanos = 0;

            _ch.PostFrameCallback(this);
        }

        public void Stop()
        {
            if (!_running) return;
            _running = false;

            _ch.RemoveFrameCallback(this);
            _lastNanos = 0;
        }

        /// <summary>
        /// Stopping first means the Choreographer holds no pending callback to this object once it
        /// is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Stop();
            base.Dispose(disposing);
        }
    }
}
