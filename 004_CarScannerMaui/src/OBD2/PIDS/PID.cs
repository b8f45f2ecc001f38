using System.ComponentModel;

namespace CarScannerMaui.OBD2.PIDS
{
    public enum PIDType
    {
        OBD,
        Custom,
        Formula,
        Calculated,
        Internal,
    }

    /// <summary>A sensor as the pages use it: its names, its live subscription and its replacement after a reload.</summary>
    public interface IPID
    {
        string Name { get; }

        string ShortName { get; }

        /// <summary>The command key ("010C", a custom PID's short name, a calculated PID's type name).</summary>
        string Pid { get; }

        bool IsAvailable { get; }

        /// <summary>Sets the value (a reset puts 0).</summary>
        double Value { set; }

        /// <summary>A subscribed sensor is polled (or recalculated) while it has subscribers.</summary>
        void Subscribe();

        void Unsubscribe();

        /// <summary>The sensor now registered under this one's key (after the car's sensor list was reloaded), with the handler moved over.</summary>
        IPID Update(PropertyChangedEventHandler handler, Action unsubscribe, Action subscribe);

        /// <summary>Takes this sensor in place of old; reload runs when the registry replaces it.</summary>
        IPID Update(IPID old, Action reload);
    }

    public interface IPIDWithUnits
    {
        string Units { get; }
    }

    /// <summary>A numeric sensor.</summary>
    public interface IPIDFloatValue : IPID
    {
        double Value { get; }

        /// <summary>Null until the first value.</summary>
        double? FloatValue { get; }

        bool IsSupported { get; }

        /// <summary>When the value was last set (time since the app started).</summary>
        TimeSpan DBEStamp { get; }

        event EventHandler<PID> FloatValueChanged;
    }

    /// <summary>Runs an action off the caller's thread.</summary>
    public static class PeriodicTask
    {
        public static Task Run(Action action, CancellationToken token) => Task.Run(action, token);
    }

    internal static class GlobalData
    {
        public static void Trace(string text) => PCLDebugStream.CurrentInstance?.WriteLineAsync("[PID] " + text);
    }

    /// <summary>
    /// A sensor: its names and command, its availability on the connected car, its last value,
    /// and the events raised when a reply is decoded into it.
    /// </summary>
    public abstract class PID : INotifyPropertyChanged, IPID, IPIDWithUnits
    {
        /// <summary>Raised after any sensor got a new value (calculated sensors recompute on it).</summary>
        public static event EventHandler<PID>? PID_Updated;

        protected bool _isAvailable;
        private readonly List<Action> reloadActions = [];
        private double _value;

        public event PropertyChangedEventHandler? PropertyChanged;

        public event EventHandler<PID>? FloatValueChanged;

        public event EventHandler<PID>? StringValueChanged;

        public virtual string Name { get; set; } = "";

        public virtual string ShortName { get; set; } = "";

        public string PID_shortname => ShortName;

        public string Description { get; set; } = "";

        public virtual string Units { get; set; } = "";

        /// <summary>The header the request goes to (null: the OBD functional address).</summary>
        public string? Header { get; set; }

        /// <summary>The request sent for this sensor ("010C"); empty for sensors that are not requested.</summary>
        public string Request { get; set; } = "";

        public string OBDCommand => Request;

        public string PIDToQuery => Request;

        public virtual string Pid { get; set; } = "";

        public PIDType PidType { get; set; } = PIDType.OBD;

        public bool CustomPid => PidType is PIDType.Custom or PIDType.Formula;

        public bool IsSpecialPid => PidType is PIDType.Calculated or PIDType.Internal;

        public bool IsMode2 => Request.StartsWith("02");

        public bool IsMode22 => Request.StartsWith("22");

        public bool IsPIDSupportQuery => Request.Length == 4 && Request.StartsWith("01") && Convert.ToInt32(Request.Substring(2), 16) % 0x20 == 0;

        /// <summary>Refresh period in ms.</summary>
        public int HRT { get; set; } = 1000;

        public bool ShowOnCarPlay { get; set; }

        public double UnsignedMaxValue { get; set; } = double.NaN;

        public virtual bool IsAvailable
        {
            get => _isAvailable;
            set
            {
                if (_isAvailable == value)
                    return;
                if (_isAvailable = value)
                    OnIsAvailableChanged();
                else
                    OnIsUnavailableChanged();
            }
        }

        /// <summary>The value in the sensor's own units.</summary>
        public double Value
        {
            get => _value;
            set => SetFloatValue(value);
        }

        public double? FloatValue { get; private set; }

        /// <summary>The reply bytes the value was decoded from.</summary>
        public byte[] RawValue { get; protected set; } = [];

        public virtual bool IsSupported => IsAvailable && FloatValue.HasValue;

        public TimeSpan DBEStamp { get; private set; }

        /// <summary>The request that reads this sensor, or null when it is not read from the car.</summary>
        public virtual OBDRequest? getOBDRequest(int maxMinType = 0)
        {
            if (string.IsNullOrEmpty(Request))
                return null;
            var request = new OBDRequest(Request, ShortName) { headers = Header, MAX_TRY_COUNT = 1, UserTag = this };
            // A positive reply echoes the request's bytes with the service + 0x40 ("010C" -> 41 0C A B).
            var cmd = Request.Replace(" ", "");
            int echo = cmd.Length / 2;
            var positive = Convert.ToByte(OBDRequest.PositiveResponseOf(cmd), 16);
            request.ResponseDecoded += (r, data, ok, header) =>
            {
                if (!ok || data.Length <= echo || data[0] != positive || cmd is "0101" or "0141" && !IsEngineReply(header))
                    return;
                OnReplyDecoded(data[echo..], header);
            };
            return request;
        }

        /// <summary>
        /// Readiness (01 01, 01 41) is the engine's: of the OBD units found, the first (7E8, 18DAF110) answers for
        /// it; a reply from an unknown header (none found, headers off) is taken.
        /// </summary>
        private static bool IsEngineReply(string header)
        {
            var found = OBDDataReader.Instance.ECUHeaders.ToList().Select(h => h.ECU_Header).Order(StringComparer.Ordinal).ToList();
            return !found.Contains(header ?? "") || header == found[0];
        }

        /// <summary>A reply's data bytes for this sensor arrived.</summary>
        protected virtual void OnReplyDecoded(byte[] data, string header) =>
            Decode(data, TimeSpan.FromMilliseconds(Environment.TickCount64), header);

        /// <summary>Decodes a reply's data bytes (after the service and PID echo) into the value.</summary>
        public virtual void Decode(byte[] data, TimeSpan timeStamp, string responseHeader)
        {
        }

        /// <summary>Sets the value and tells the value's followers.</summary>
        public virtual void SetFloatValue(double value)
        {
            _value = value;
            FloatValue = value;
            DBEStamp = TimeSpan.FromMilliseconds(Environment.TickCount64);
            UpdatePidChangedHandlers();
        }

        /// <summary>Raises the value events (the sensor's own and PID_Updated).</summary>
        protected void UpdatePidChangedHandlers()
        {
            if (this is PIDWithStringValue)
                StringValueChanged?.Invoke(this, this);
            else
                FloatValueChanged?.Invoke(this, this);
            OnPropertyChanged(nameof(Value));
            PID_Updated?.Invoke(this, this);
        }

        protected void OnIsAvailableChanged()
        {
            OnPropertyChanged(nameof(IsAvailable));
        }

        protected void OnIsUnavailableChanged()
        {
            OnPropertyChanged(nameof(IsAvailable));
        }

        protected void OnPropertyChanged(string propertyName) =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        protected void ShowToast(string text) =>
            UserControls.ToastHelper.DisplayToast(text);

        public void Subscribe()
        {
        }

        public void Unsubscribe()
        {
        }

        public IPID Update(PropertyChangedEventHandler handler, Action unsubscribe, Action subscribe)
        {
            var current = PIDsLocator.GetPIDByCommandKey(Pid, false) as IPID;
            if (current == null || ReferenceEquals(current, this))
                return this;
            unsubscribe();
            if (handler != null && current is INotifyPropertyChanged notify)
            {
                PropertyChanged -= handler;
                notify.PropertyChanged += handler;
            }
            subscribe();
            return current;
        }

        public IPID Update(IPID old, Action reload)
        {
            if (old is PID oldPid && !ReferenceEquals(oldPid, this))
                lock (oldPid.reloadActions)
                    oldPid.reloadActions.Remove(reload);
            lock (reloadActions)
                if (!reloadActions.Contains(reload))
                    reloadActions.Add(reload);
            return this;
        }

        /// <summary>The registry replaced this sensor: its holders reload it.</summary>
        internal void Replaced()
        {
            Action[] actions;
            lock (reloadActions)
                actions = reloadActions.ToArray();
            foreach (var action in actions)
                action();
        }

        /// <summary>The registered sensor under key a (a command or short name) of ECU b, or a new custom one.</summary>
        public static PID Create(string a, string b)
        {
            var pid = new CustomPID { Pid = a, ShortName = a, Name = a, Request = a, Header = string.IsNullOrEmpty(b) ? null : b };
            PIDsLocator.Register(pid);
            return pid;
        }

        public override string ToString() => $"{Name} ({Pid})";
    }

    /// <summary>A numeric sensor decoded by a formula over its reply bytes.</summary>
    public class PIDFloatValue : PID, IPIDFloatValue
    {
        private readonly Func<byte[], double>? formula;

        public PIDFloatValue()
        {
        }

        public PIDFloatValue(string request, string shortName, string name, string units, Func<byte[], double> formula, int minBytes = 1)
        {
            Request = request;
            Pid = request;
            ShortName = shortName;
            Name = name;
            Units = units;
            this.formula = formula;
            MinBytes = minBytes;
        }

        /// <summary>The data bytes the formula reads (A, B, ...); a shorter reply is not decoded.</summary>
        public int MinBytes { get; protected set; } = 1;

        public override void Decode(byte[] data, TimeSpan timeStamp, string responseHeader)
        {
            if (data == null || data.Length < MinBytes)
                return;
            RawValue = data;
            var value = DecodeValue(data);
            if (!double.IsNaN(value))
                SetFloatValue(value);
        }

        protected virtual double DecodeValue(byte[] data) => formula != null ? formula(data) : double.NaN;
    }

    /// <summary>A sensor whose value is text.</summary>
    public class PIDWithStringValue : PID
    {
        private string textValue = "";

        public string TextValue
        {
            set
            {
                textValue = value ?? "";
                OnPropertyChanged(nameof(StringValue));
            }
        }

        public string StringValue => textValue;

        public override bool IsSupported => IsAvailable && textValue.Length > 0;
    }
}
