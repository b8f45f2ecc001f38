using System.ComponentModel;
using CarScannerMaui.DriveCyclesV2;

namespace CarScannerMaui.SpeedTest
{
    /// <summary>
    /// One speed/acceleration test (e.g. 0-60): its speeds in the user's speed unit and its result.
    /// Fed with the live speed, it is armed while the car is at or below the start speed, starts
    /// timing when the speed rises through the start speed and stops when it reaches the end speed;
    /// both moments are interpolated between readings. Falling back to the start speed before the
    /// end re-arms it.
    /// </summary>
    public partial class ProxySpeedTest : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler? PropertyChanged;

        public string Name { get; set; } = "";
        public double FromSpeed { get; set; }
        public double ToSpeed { get; set; } = 60;
        /// <summary>The speed unit the test was set up in ("km/h" or "mph").</summary>
        public string Units { get; set; } = Speed.MeasureUnit;

        /// <summary>The measured time in seconds (null until the test finished).</summary>
        public double? ResultSeconds { get; set; }
        public DateTime? FinishedAt { get; set; }

        public double FromKmh(double kmh) => Units == "mph" ? UnitsHelper.Convert(kmh, UnitsHelper.Units.kmh, UnitsHelper.Units.mph) : kmh;

        public string ResultText => ResultSeconds is { } s ? $"{Name}: {s:0.00} s" : $"{Name}: …";

        private bool _armed;
        private DateTime? _started;
        private (DateTime time, double speed)? _last;

        /// <summary>One live speed reading in the test's unit; true when it finished the test.</summary>
        public bool AddSpeed(DateTime time, double speed)
        {
            if (ResultSeconds != null)
                return false;
            if (LongHiccupDetected_RequestRestart)
            {
                LongHiccupDetected_RequestRestart = false;
                (_armed, _started, _last) = (false, null, null);
            }
            var last = _last;
            _last = (time, speed);
            if (speed <= FromSpeed)
            {
                _armed = true;
                _started = null;
                return false;
            }
            if (!_armed || last is not { } previous)
                return false;
            _started ??= Crossing(previous, (time, speed), FromSpeed);
            if (speed < ToSpeed)
                return false;
            var finished = Crossing(previous, (time, speed), ToSpeed);
            ResultSeconds = (finished - _started.Value).TotalSeconds;
            FinishedAt = finished;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ResultText)));
            return true;
        }

        /// <summary>When the speed passed the given value between two readings (linear).</summary>
        private static DateTime Crossing((DateTime time, double speed) a, (DateTime time, double speed) b, double speed)
        {
            if (b.speed <= a.speed)
                return b.time;
            var share = Math.Clamp((speed - a.speed) / (b.speed - a.speed), 0, 1);
            return a.time + (b.time - a.time) * share;
        }
    }
}
