namespace CarScannerMaui.OBD2.PIDS
{
    /// <summary>The sensors a calculated sensor follows: adding one returns it and makes its value changes recalculate the follower.</summary>
    public sealed class FollowingPIDs
    {
        private readonly CalculatedPIDV2 owner;
        private readonly List<IPIDFloatValue> pids = [];

        internal FollowingPIDs(CalculatedPIDV2 owner) => this.owner = owner;

        public int Count => pids.Count;

        /// <summary>Inputs asked for that the car does not have.</summary>
        public int Missing { get; private set; }

        public T Add<T>(T pid) where T : class?
        {
            if (pid == null)
                Missing++;
            if (pid is IPIDFloatValue value && !pids.Contains(value))
            {
                pids.Add(value);
                value.FloatValueChanged += owner.OnFollowedValueChanged;
            }
            return pid;
        }

        public IEnumerable<IPIDFloatValue> Items => pids;

        public bool AllAvailable => pids.All(p => p.IsAvailable);

        internal void Clear()
        {
            foreach (var pid in pids)
                pid.FloatValueChanged -= owner.OnFollowedValueChanged;
            pids.Clear();
            Missing = 0;
        }
    }

    /// <summary>
    /// A sensor computed in the app from other sensors (fuel, distance, power, EV energy...).
    /// Initialize finds its inputs; each new value of an input calls Calculate, which sets the
    /// value. Inputs found through followingPIDs recalculate only this sensor; the others reach it
    /// through PID_Updated, and Calculate checks which input changed.
    /// </summary>
    public abstract class CalculatedPIDV2 : PIDFloatValue
    {
        protected readonly FollowingPIDs followingPIDs;
        private readonly List<Action> actions = [];
        private CustomPID? mirroredCustomPID;

        protected CalculatedPIDV2()
        {
            followingPIDs = new FollowingPIDs(this);
            PidType = PIDType.Calculated;
            Pid = PIDsLocator.GetPIDKey(GetType());
            ShortName = Pid;
            Name = GetType().Name;
        }

        public string Shortname
        {
            set => ShortName = value;
        }

        public string Unit
        {
            set => Units = value;
        }

        /// <summary>The value as the subclasses keep it: setting it publishes it.</summary>
        protected double value
        {
            get => Value;
            set => SetFloatValue(value);
        }

        /// <summary>The user's and profiles' custom sensors; one named as a calculated sensor replaces its calculation.</summary>
        protected List<CustomPID> CustomPIDs => PIDsLocator.CustomPIDs;

        public bool PluginPid => false;

        /// <summary>The sensors this one is computed from.</summary>
        public IEnumerable<IPIDFloatValue> Inputs => followingPIDs.Items;

        /// <summary>Finds the inputs, sets the names and whether the sensor can be computed on this car.</summary>
        public virtual void Initialize()
        {
        }

        /// <summary>Starts a new trip (or period) for sensors that accumulate.</summary>
        public virtual void ResetValues()
        {
        }

        /// <summary>An input got a new value: compute this sensor's value from its inputs.</summary>
        protected virtual void Calculate(PID source)
        {
        }

        private bool availabilitySet;
        private bool calculating;

        public override bool IsAvailable
        {
            get => _isAvailable;
            set
            {
                availabilitySet = true;
                base.IsAvailable = value;
            }
        }

        /// <summary>Runs Initialize; a sensor that does not decide its availability there is available when all its inputs are.</summary>
        internal void Setup()
        {
            availabilitySet = false;
            Initialize();
            if (!availabilitySet)
                IsAvailable = followingPIDs.Count > 0 && followingPIDs.Missing == 0 && followingPIDs.AllAvailable;
        }

        public bool IsValid() => IsAvailable && FloatValue.HasValue && !double.IsNaN(Value) && !double.IsInfinity(Value);

        /// <summary>Runs after each new value of this sensor.</summary>
        public void AddAction(Action action) => actions.Add(action);

        public override void SetFloatValue(double value)
        {
            base.SetFloatValue(value);
            foreach (var action in actions.ToArray())
                action();
        }

        /// <summary>A custom sensor replaces the calculation: this sensor takes its names and follows its value.</summary>
        protected void CopyFromCustomPID(CustomPID pid)
        {
            Name = pid.Name;
            ShortName = pid.ShortName;
            Units = pid.Units;
            HRT = pid.HRT;
            mirroredCustomPID = pid;
            IsAvailable = pid.IsAvailable;
        }

        internal void OnFollowedValueChanged(object? sender, PID source) => Recalculate(source);

        /// <summary>Any sensor's new value: a sensor that follows none of its inputs through followingPIDs checks which input it was.</summary>
        internal void OnAnyValueChanged(PID source)
        {
            if (ReferenceEquals(source, this) || followingPIDs.Count > 0 || followingPIDs.Missing > 0)
                return;
            Recalculate(source);
        }

        private void Recalculate(PID source)
        {
            if (mirroredCustomPID != null)
            {
                if (ReferenceEquals(source, mirroredCustomPID))
                    SetFloatValue(mirroredCustomPID.Value);
                return;
            }
            if (!IsAvailable || calculating)
                return;
            calculating = true;
            try
            {
                Calculate(source);
            }
            catch (Exception ex)
            {
                GlobalData.Trace(GetType().Name + ": " + ex.Message);
            }
            finally
            {
                calculating = false;
            }
        }

        internal void Detach() => followingPIDs.Clear();

        protected enum Period
        {
            AllTime,
            Today,
            ThisWeek,
        }

        private double periodTotal = double.NaN;
        private double lastTrip = double.NaN;
        private string periodStamp = "";
        private DateTime periodSaved;

        private static string StampOf(Period period) => period switch
        {
            Period.Today => DateTime.Today.ToString("yyyyMMdd"),
            Period.ThisWeek => System.Globalization.ISOWeek.GetYear(DateTime.Today) + "W" + System.Globalization.ISOWeek.GetWeekOfYear(DateTime.Today),
            _ => "",
        };

        /// <summary>
        /// A period total (all time, today, this week) that follows a trip total: each increase of
        /// the trip adds to it (a trip that restarted from 0 adds its new value); a new day or week
        /// starts it again. It is kept in the preferences between runs.
        /// </summary>
        protected void AddTripToPeriod(IPIDFloatValue trip, Period period)
        {
            string key = "Sensors." + GetType().Name;
            string stamp = StampOf(period);
            if (double.IsNaN(periodTotal))
            {
                var stored = Preferences.Default.Get<string?>(key, null)?.Split('|');
                periodStamp = stored?.Length == 2 ? stored[0] : stamp;
                periodTotal = stored?.Length == 2 && double.TryParse(stored[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var total) ? total : 0;
            }
            if (periodStamp != stamp)
            {
                periodStamp = stamp;
                periodTotal = 0;
            }
            double delta = double.IsNaN(lastTrip) ? 0 : trip.Value >= lastTrip ? trip.Value - lastTrip : trip.Value;
            lastTrip = trip.Value;
            periodTotal += delta;
            if ((DateTime.Now - periodSaved).TotalSeconds >= 10 || delta == 0)
            {
                periodSaved = DateTime.Now;
                Preferences.Default.Set(key, periodStamp + "|" + periodTotal.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            value = periodTotal;
        }

        /// <summary>The seconds since the previous call (0 on the first), for the sensors that integrate over time.</summary>
        protected static double SecondsSince(ref long lastTicks)
        {
            long now = System.Diagnostics.Stopwatch.GetTimestamp();
            double seconds = lastTicks == 0 ? 0 : (now - lastTicks) / (double)System.Diagnostics.Stopwatch.Frequency;
            lastTicks = now;
            return seconds;
        }
    }
}
