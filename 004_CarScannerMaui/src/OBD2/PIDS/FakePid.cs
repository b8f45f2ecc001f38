/*
 * A simulated PID whose value sweeps back and forth between 0 and 100 in Steps equal increments,
 * once per timer tick; each new value raises a change notification for TextValueVariants.
 */
using System;

namespace CarScannerMaui.OBD2.PIDS
{
    internal class FakePid : PID, IPIDFloatValue
    {
        int maxCnt;
        TimeSpan updateTimer = TimeSpan.FromMilliseconds(10);
        bool directionPositive = true;
        private System.Timers.Timer _timer;
        double _Value;
        UnitsHelper.Units unit;

        void _timer_Elapsed(object? sender, System.Timers.ElapsedEventArgs e)
        {
            // directionPositive is passed by ref, so a reversal at either end carries over to the
            // next tick.
            CalcNewValue(_Value, 0, 100, maxCnt, out double newValue, ref directionPositive);
            PeriodicTask.Run(() => SetValue(newValue), CancellationToken.None);
        }

        /// <summary>
        /// The step is (max-min)/steps. With a range of 0 to 100 and 4 steps, the step is 25;
        /// rising from 100 gives 125, which is past the limit, so the direction flips and 100 is
        /// kept, and the next tick gives 75.
        /// </summary>
        public static void CalcNewValue(double oldValue, double minRange, double maxRange, int steps, out double newValue, ref bool increasingDirection)
        {
            double stepVal = (maxRange - minRange) / steps;
            if (increasingDirection)
            {
                double nextVal = oldValue + stepVal;
                if (maxRange < nextVal)
                {
                    increasingDirection = false;
                    nextVal -= stepVal;
                }
                newValue = nextVal;
            }
            else
            {
                double nextVal = oldValue - stepVal;
                if (minRange > nextVal)
                {
                    increasingDirection = true;
                    nextVal += stepVal;
                }
                newValue = nextVal;
            }
        }

        /// <summary>
        /// maxCnt starts at 0, so Steps should be set to a positive count before Start.
        /// </summary>
        public int Steps { set => maxCnt = value; }
        /// <summary>
        /// Start reads this value once, so it must be set before Start to take effect.
        /// </summary>
        public TimeSpan TimerInterval { set => updateTimer = value; }
        public void Start()
        {
            _timer = new System.Timers.Timer();
            _timer.Interval = updateTimer.TotalMilliseconds;
            _timer.AutoReset = true;
            _timer.Elapsed += _timer_Elapsed;
            _timer.Enabled = true;
            IsAvailable = true;
        }

        public void Stop()
        {
            _timer.Enabled = false;
            _timer.Stop();
            IsAvailable = false;
        }
        /// <summary>
        /// Hides the base Value; the timer reads and writes this backing field.
        /// </summary>
        public new double Value { get => _Value; set => _Value = value; }
        public UnitsHelper.Units Units {  set => unit = value; }

        /// <summary>
        /// Rounds to two decimals and appends the unit text, so 33.333 shows as 33.33 followed by
        /// the unit.
        /// </summary>
        public string TextValueVariants => $"{Convert.ToString(Math.Round(_Value, 2))} {UnitsHelper.GetUnitString(unit)}";

        public void SetValue(double value)
        {
            _Value = value;
            OnPropertyChanged(nameof(TextValueVariants));
        }
    }
}
