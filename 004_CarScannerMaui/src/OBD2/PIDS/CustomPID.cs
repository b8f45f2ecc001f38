using System.Globalization;
using mXparser = org.mariuszgromada.math.mxparser;

namespace CarScannerMaui.OBD2.PIDS
{
    /// <summary>How a custom sensor's reply becomes its value.</summary>
    public enum CustomPIDDecoder
    {
        FORMULA,
        ANALYSIS,
    }

    /// <summary>
    /// A numeric sensor computed by a formula over its reply bytes: A is the first data byte, B the
    /// second, ... Z; the formula may call the custom functions (GetBit, Signed, Int16, Float32,
    /// IF, GetPid, SetVar, ...), evaluated through mXparser.
    /// </summary>
    public class PIDWithFloatValueFormula : PIDFloatValue
    {
        private const string ByteNames = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";

        private static readonly (string Name, Func<mXparser.FunctionExtension> Create)[] Functions =
        [
            ("GetBit", () => new GetBitFunc()), ("BIT", () => new BITFunc()), ("Signed", () => new SignedFunc()),
            ("ShortSigned", () => new ShortSignedFunc()), ("BitAnd", () => new BitAndFunc()),
            ("BitShr", () => new BitShrFunc()), ("BitShl", () => new BitShlFunc()), ("Max", () => new MaxFunc()),
            ("Min", () => new MinFunc()), ("Abs", () => new AbsFunc()), ("Float32", () => new Float32Func()),
            ("Float64", () => new Float64Func()), ("Int16", () => new Int16Func()), ("Int24", () => new Int24Func()),
            ("Int32", () => new Int32Func()), ("IF", () => new IFCapitalFunc()), ("GetPid", () => new GetPidFunc()),
            ("SetVar", () => new SetVarFunc()), ("SetVarOnce", () => new SetVarOnceFunc()),
            ("GetVar", () => new GetVarFunc()), ("GetTimestampMs", () => new GetTimestampMsFunc()),
        ];

        private string formula = "A";

        public event EventHandler<PID>? ValueChanged;

        public string Formula
        {
            get => formula;
            set
            {
                if (formula == (value ?? ""))
                    return;
                formula = value ?? "";
                OnPropertyChanged(nameof(Formula));
            }
        }

        /// <summary>The formula's reason for failing on the last evaluation, or "".</summary>
        public string LastError { get; private set; } = "";

        /// <summary>Evaluates the formula with A.. set to data's bytes; NaN when it fails.</summary>
        public double Evaluate(byte[] data) => Evaluate(formula, data, out var error, out _) is var v && (LastError = error) == "" ? v : double.NaN;

        public static double Evaluate(string formula, byte[] data, out string error, out bool syntaxOk)
        {
            var elements = new List<mXparser.PrimitiveElement>();
            for (int i = 0; i < ByteNames.Length; i++)
                elements.Add(new mXparser.Argument(ByteNames[i].ToString(), i < data.Length ? data[i] : 0));
            foreach (var (name, create) in Functions)
            {
                elements.Add(new mXparser.Function(name, create()));
                if (name.ToUpperInvariant() != name)
                    elements.Add(new mXparser.Function(name.ToUpperInvariant(), create()));
            }
            var expression = new mXparser.Expression(formula, elements.ToArray());
            syntaxOk = expression.checkSyntax();
            if (!syntaxOk)
            {
                error = expression.getErrorMessage();
                return double.NaN;
            }
            var value = expression.calculate();
            error = expression.getErrorMessage();
            return value;
        }

        protected override double DecodeValue(byte[] data) => Evaluate(data);

        public override void SetFloatValue(double value)
        {
            base.SetFloatValue(value);
            ValueChanged?.Invoke(this, this);
        }
    }

    /// <summary>
    /// A sensor the user or a profile defines: the ECU header, the request (mode + PID bytes), the
    /// formula over the reply's data bytes and the units.
    /// </summary>
    public class CustomPID : PIDWithFloatValueFormula
    {
        public enum ExtraType
        {
            ANALYSIS_AutoUnitsOverride,
        }

        private string mode = "";
        private string rawString = "";
        private string writeRawString = "";
        private string writeFormula = "";
        private DateTime requestedAt;

        public CustomPID()
        {
            PidType = PIDType.Custom;
        }

        /// <summary>Extra settings of the decoders (the ANALYSIS decoder's units override: "", P, B, T, V).</summary>
        public Dictionary<ExtraType, string> ExtraGroup { get; } = new() { [ExtraType.ANALYSIS_AutoUnitsOverride] = "" };

        public CustomPIDDecoder Decoder { get; set; } = CustomPIDDecoder.FORMULA;

        /// <summary>The service byte of the request ("01", "22", "21").</summary>
        public string Mode
        {
            get => mode;
            set
            {
                mode = (value ?? "").Replace(" ", "").ToUpperInvariant();
                Request = mode + Pid;
            }
        }

        /// <summary>The PID (or DID) bytes after the service byte.</summary>
        public override string Pid
        {
            get => base.Pid;
            set
            {
                base.Pid = (value ?? "").Replace(" ", "").ToUpperInvariant();
                if (mode.Length > 0)
                    Request = mode + base.Pid;
            }
        }

        public string? RequestHeader
        {
            get => Header;
            set => Header = string.IsNullOrWhiteSpace(value) ? null : value.Replace(" ", "").ToUpperInvariant();
        }

        /// <summary>The last reply's data bytes (after the service and PID echo).</summary>
        public byte[] Raw { get; set; } = [];

        public string RawString
        {
            get => rawString;
            set
            {
                if (rawString == (value ?? ""))
                    return;
                rawString = value ?? "";
                OnPropertyChanged(nameof(Raw));
            }
        }

        /// <summary>A write request's bytes and the formula that builds them (the write side of an action sensor).</summary>
        public byte[] WriteRAW { get; set; } = [];

        public string WriteRAWString
        {
            get => writeRawString;
            set
            {
                if (writeRawString == (value ?? ""))
                    return;
                writeRawString = value ?? "";
                OnPropertyChanged(nameof(WriteRAW));
            }
        }

        public string WriteFormula
        {
            get => writeFormula;
            set
            {
                if (writeFormula == (value ?? ""))
                    return;
                writeFormula = value ?? "";
                OnPropertyChanged(nameof(WriteFormula));
            }
        }

        /// <summary>Raised with the reply text of each request sent for this sensor.</summary>
        public event ResponseReceivedDelegate? ResponseReceived;

        /// <summary>True when a request was sent and no reply came within the refresh period.</summary>
        public bool IsTimedOut => requestedAt != default && (DateTime.Now - requestedAt).TotalMilliseconds > Math.Max(HRT, OBDRequest.DefaultTimeoutMs);

        /// <summary>The request that reads this sensor; its replies are decoded into the value.</summary>
        public OBDRequest GetOBDRequest()
        {
            var request = base.getOBDRequest()!;
            request.ResponseReceived += (r, data) => ResponseReceived?.Invoke(r, data);
            requestedAt = DateTime.Now;
            return request;
        }

        public override OBDRequest? getOBDRequest(int maxMinType = 0) => string.IsNullOrEmpty(Request) ? null : GetOBDRequest();

        protected override void OnReplyDecoded(byte[] data, string header)
        {
            RequestProcessed();
            Raw = data;
            rawString = BitConverter.ToString(data).Replace("-", " ");
            base.OnReplyDecoded(data, header);
        }

        /// <summary>Sends the request now and waits for its reply.</summary>
        public Task RequestData() => Task.Run(() => ELM327.Instance().Request(GetOBDRequest(), false, null, CancellationToken.None));

        public void RequestProcessed() => requestedAt = default;

        public void Reset()
        {
            requestedAt = default;
            Raw = [];
            rawString = "";
        }

        /// <summary>The value as text with the units, in the current culture.</summary>
        public string FormatValue() => FloatValue is double v ? v.ToString("0.##", CultureInfo.CurrentCulture) + (string.IsNullOrEmpty(Units) ? "" : " " + Units) : "";
    }
}
