using System.Text.RegularExpressions;

namespace CarScannerMaui.OBD2
{
    /// <summary>A reply to a request: the request and the reply text (all ECUs' lines, as the adapter sent them).</summary>
    public delegate void ResponseReceivedDelegate(OBDRequest request, string data);

    /// <summary>One ECU's reassembled reply: its bytes, whether it is a positive reply, and the ECU's header.</summary>
    public delegate void ResponseDecodedDelegate(OBDRequest request, byte[] data, bool decodeResult, string responseHeader);

    /// <summary>A page's set of requests, handed on to the reader's queue.</summary>
    public delegate void RequestsDelegate(List<OBDRequest> requests);

    public enum TypeOfData
    {
        Default,
        PID,
        DTC,
        VERYCUSTOM,
    }

    public enum ConnectionType
    {
        OBD_BLUETOOTH,
        OBD_WIFI,
        OBD_USB,
    }

    /// <summary>The protocol a request goes out on and the adapter link it is sent through.</summary>
    public sealed class OBDProtocol
    {
        public OBDProtocol(int number, IOBDConnection connector)
        {
            Number = number;
            Connector = connector;
        }

        /// <summary>The ELM protocol number (ATDPN without the A): 6 = CAN 11/500, 7 = CAN 29/500, ...</summary>
        public int Number { get; }

        public IOBDConnection Connector { get; }

        public bool IsCAN => Number >= 6 && Number <= 0xC;

        public bool Is29bit => Number == 7 || Number == 9 || Number == 0xA;
    }

    /// <summary>The request's log: lines go to the adapter traffic log.</summary>
    public sealed class OBDRequestUI
    {
        private readonly OBDRequest request;

        public OBDRequestUI(OBDRequest request) => this.request = request;

        public void Log(string text) => PCLDebugStream.CurrentInstance?.WriteLineAsync($"[{request.RequestCMD}] {text}");
    }

    /// <summary>
    /// One request to the adapter (an OBD/UDS command in hex, or an AT line) and its reply state.
    /// The reader sends it, raises ResponseReceived with the reply text and ResponseDecoded once per
    /// answering ECU with the reassembled bytes.
    /// </summary>
    public partial class OBDRequest
    {
        public const int DefaultTimeoutMs = 2000;

        private string requestCMD = "";
        private string? header;

        public OBDRequest()
        {
            UI = new OBDRequestUI(this);
        }

        public OBDRequest(string cmd) : this(cmd, cmd)
        {
        }

        public OBDRequest(string cmd, string name) : this()
        {
            RequestCMD = cmd;
            obdRequestName = name;
        }

        public OBDRequest(string cmd, int timeoutMs, int repeat) : this(cmd, cmd)
        {
            Timeout = timeoutMs;
            MAX_TRY_COUNT = repeat;
        }

        public OBDRequest(string cmd, string name, int timeout, int repeat, TypeOfData type, int priority) : this(cmd, name)
        {
            Timeout = timeout;
            MAX_TRY_COUNT = repeat;
            DataType = type;
            Priority = priority;
        }

        /// <summary>The request that reads a sensor chosen in the live-data tree (its replies decode into the sensor).</summary>
        public OBDRequest(TreeNodeInfo node) : this()
        {
            var request = node.Request.Parameter.Pid.getOBDRequest();
            RequestCMD = request?.RequestCMD ?? "";
            obdRequestName = node.Request.Parameter.Pid.ShortName;
            headers = request?.headers;
            UserTag = node.Request.Parameter.Pid;
        }

        /// <summary>
        /// A request to one ECU: headers[0] (when given) is the header it is sent with, cmd the
        /// command, expected the positive reply it starts with.
        /// </summary>
        public OBDRequest(string[] headers, string cmd, string expected, string expectedResponse, int timeout,
            ConnectionType connectionType, Action<OBDRequest, byte[]>? decoder, object? userTag = null,
            ResponseReceivedDelegate? responseReceived = null) : this(cmd, cmd)
        {
            supportedHeaders = headers;
            if (headers.Length > 0)
                this.headers = headers[0];
            this.expectedResponse = string.IsNullOrEmpty(expectedResponse) ? expected : expectedResponse;
            Timeout = timeout;
            ConnectionType = connectionType;
            Decoder = decoder;
            UserTag = userTag;
            if (responseReceived != null)
                ResponseReceived += responseReceived;
        }

        /// <summary>The command as sent (spaces are kept; the adapter ignores them).</summary>
        public string RequestCMD
        {
            get => requestCMD;
            set => requestCMD = value?.Trim() ?? "";
        }

        /// <summary>The command as the coding pages name it.</summary>
        public string RequestCode
        {
            get => RequestCMD;
            set => RequestCMD = value;
        }

        public string obdCommand => RequestCMD;

        public string obdRequestName { get; set; } = "";

        /// <summary>The ECU the request belongs to (its header, or "" for all).</summary>
        public string ModuleID { get; set; } = "";

        /// <summary>The header the request is sent with ("7E0", "18DA10F1"); null sends to the OBD functional address.</summary>
        public string? Header => ManualECUHeader ?? headers;

        /// <summary>The header given with the request (hex, no spaces).</summary>
        public string? headers
        {
            get => header;
            set => header = string.IsNullOrWhiteSpace(value) ? null : value.Replace(" ", "").ToUpperInvariant();
        }

        public string[]? supportedHeaders { get; set; }

        /// <summary>A header the user chose for this request; it is sent as is (no receive filter or keys).</summary>
        public string? ManualECUHeader { get; set; }

        public bool sendHeader => Header != null;

        /// <summary>The header of the ECU that answered last.</summary>
        public string? ResponseHeader { get; internal set; }

        /// <summary>The PID, as the command's second byte ("0C" for "01 0C").</summary>
        public string Pid
        {
            get
            {
                var hex = RequestCMD.Replace(" ", "");
                return hex.Length >= 4 ? hex.Substring(2, 2) : "";
            }
        }

        public OBDProtocol? Protocol { get; set; }

        public OBDRequestUI UI { get; }

        /// <summary>The pattern a reply line must match to be data (STN/ELM CAN set-up sets it).</summary>
        public object? regexForReceivedData { get; set; }

        public int Timeout { get; set; } = DefaultTimeoutMs;

        public int TotalExecutionTimeout { get; set; }

        public int Priority { get; set; }

        public TypeOfData DataType { get; set; }

        public ConnectionType ConnectionType { get; set; }

        /// <summary>Runs on each positive decoded reply before ResponseDecoded.</summary>
        public Action<OBDRequest, byte[]>? Decoder { get; set; }

        public int TryCounter { get; set; }

        public int MAX_TRY_COUNT { get; set; } = 3;

        public virtual bool IsMultiRequest => false;

        public OBDRequest? Parent { get; set; }

        /// <summary>True for the requests the app generates itself (pings, ECU removal), not the user's.</summary>
        public bool IsStaticallyGenerated { get; set; }

        /// <summary>False when several replies are expected (the reader then waits the full timeout for the prompt).</summary>
        public bool IsResponseExpected { get; set; } = true;

        /// <summary>The positive reply the request expects (hex, no spaces), e.g. "6EFDFF00".</summary>
        public string? expectedResponse { get; set; }

        public string expectedResponseFirstByte
        {
            get
            {
                var e = (expectedResponse ?? PositiveResponseOf(RequestCMD)).Replace(" ", "");
                return e.Length >= 2 ? e.Substring(0, 2) : e;
            }
        }

        public object? UserTag { get; set; }

        /// <summary>The reply handlers (added with +=, or set outright by the ECU flows).</summary>
        public ResponseReceivedDelegate? ResponseReceived { get; set; }

        public event ResponseDecodedDelegate? ResponseDecoded;

        public ResponseReceivedDelegate? OnSuccessOBDAction { get; set; }

        /// <summary>Runs right before the request goes out.</summary>
        public Func<OBDRequest, Task>? BeforeSend { get; set; }

        public int ResponseDecodingDTCPositiveResponseCounter { get; set; }

        public bool showError { get; set; }

        public bool showLongLoading { get; set; }

        public string? Equation { get; set; }

        public string? Units { get; set; }

        public uint Address { get; set; }

        public string? additionParam { get; set; }

        /// <summary>The last reply's bytes (the first answering ECU's).</summary>
        public byte[] cmdResponseRaw { get; internal set; } = [];

        /// <summary>The last reply as text.</summary>
        public string cmdResponseFormatted { get; internal set; } = "";

        /// <summary>The negative response code of the last reply (7F sid nrc), or null.</summary>
        public byte? NegativeResponseCode { get; private set; }

        /// <summary>The ELM error the last reply was (NO DATA, CAN ERROR, ?...), or null.</summary>
        public string? ElmError { get; internal set; }

        /// <summary>Set when a reply was a negative response or an adapter error: the request is not retried with the same data.</summary>
        public bool Cancelled { get; private set; }

        public bool IsAtCommand => RequestCMD.StartsWith("AT", StringComparison.OrdinalIgnoreCase)
            || RequestCMD.StartsWith("ST", StringComparison.OrdinalIgnoreCase)
            || RequestCMD.StartsWith("VT", StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// Checks a reply for a negative response (7F sid nrc, not 78 "response pending") and for
        /// the adapter's errors; either ends the request (Cancelled).
        /// </summary>
        public void ResponseReceivedCheckForNegativeResponseAndForCancellation(string data)
        {
            NegativeResponseCode = null;
            var tokens = (data ?? "").Replace("\r", " ").Replace("\n", " ").Split(' ', StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i + 2 < tokens.Length; i++)
            {
                if (tokens[i] == "7F" && tokens[i + 2] != "78" && byte.TryParse(tokens[i + 2], System.Globalization.NumberStyles.HexNumber, null, out var nrc))
                {
                    NegativeResponseCode = nrc;
                    break;
                }
            }
            Cancelled = NegativeResponseCode != null || ElmReply.FindError(data ?? "") != null;
        }

        internal void RaiseResponseReceived(string data)
        {
            ResponseReceived?.Invoke(this, data);
            if (NegativeResponseCode == null && ElmError == null)
                OnSuccessOBDAction?.Invoke(this, data);
        }

        internal void RaiseResponseDecoded(byte[] data, bool decodeResult, string responseHeader)
        {
            ResponseHeader = responseHeader;
            if (Decoder != null && decodeResult)
                Decoder(this, data);
            ResponseDecoded?.Invoke(this, data, decodeResult, responseHeader);
        }

        /// <summary>Subscribes a handler to the reply (the coding pages chain it on SendRequestAsync's result).</summary>
        public OBDRequest HandleData(ResponseReceivedDelegate handler)
        {
            if (cmdResponseFormatted.Length > 0)
                handler(this, cmdResponseFormatted);
            else
                ResponseReceived += handler;
            return this;
        }

        /// <summary>The positive reply's first bytes for a command: the service + 0x40, then the PID for modes 01/02/09.</summary>
        public static string PositiveResponseOf(string cmd)
        {
            var hex = (cmd ?? "").Replace(" ", "");
            if (hex.Length < 2 || !byte.TryParse(hex.AsSpan(0, 2), System.Globalization.NumberStyles.HexNumber, null, out var sid))
                return "";
            return ((byte)(sid + 0x40)).ToString("X2");
        }

        public static string GetRequestNameById(string id) => id;

        public string DebugOutput() =>
            $"{obdRequestName} [{RequestCMD}] header={Header ?? "-"} module={ModuleID} try={TryCounter}/{MAX_TRY_COUNT} reply={cmdResponseFormatted.Replace("\r", "\\r")}";

        /// <summary>The command hex (the CAN set-up matches on it).</summary>
        public override string ToString() => RequestCMD;
    }

    /// <summary>Several requests sent one after the other as one queue entry.</summary>
    public class OBDMultiRequest : OBDRequest
    {
        private readonly List<OBDRequest> entries = [];

        public OBDMultiRequest(string name) : base("", name)
        {
        }

        public override bool IsMultiRequest => true;

        public IEnumerable<OBDRequest> Entries => entries;

        public int FailCounter { get; set; }

        public void Add(OBDRequest request)
        {
            request.Parent = this;
            if (string.IsNullOrEmpty(request.ModuleID))
                request.ModuleID = ModuleID;
            entries.Add(request);
        }
    }

    /// <summary>A marker in the queue: it is not sent.</summary>
    public class OBDEmptyRequest : OBDRequest
    {
        public OBDEmptyRequest(string name, string cmd) : base(cmd, name)
        {
        }
    }

    /// <summary>The ELM/STN set-up commands the CAN helpers send, and the reply-line patterns they choose.</summary>
    public static class RequestMessageGenerator
    {
        public const string Command_AT_AL_ALLOW_LONG_RESPONSES_PROTOCOL = "ATAL";
        public const string Command_AT_CAF_0_PROTOCOL = "ATCAF0";
        public const string Command_AT_CAF_1_PROTOCOL = "ATCAF1";
        public const string Command_AT_AT1_PROTOCOL = "ATAT1";
        public const string Command_AT_CRA_PROTOCOL = "ATCRA";

        /// <summary>Receive every id (the ELM's CAN receive filter reset).</summary>
        public const string Command_SET_REC_ALL = "ATCRA";

        /// <summary>Drop the receive address set for the previous ECU (automatic receive).</summary>
        public const string Command_SET_REC_NONE = "ATAR";

        /// <summary>Receive the replies to the header just set (automatic receive).</summary>
        public const string Command_SET_REC = "ATAR";

        /// <summary>A reply line of an 11-bit CAN ECU with headers on: "7E8 06 41 00 ..".</summary>
        public static readonly Regex regexSTN11bit_2 = new("^[0-9A-F]{3} ?([0-9A-F]{2} ?)+$", RegexOptions.Compiled);

        /// <summary>A reply line of a 29-bit CAN ECU with headers on: "18DAF110 06 41 00 ..".</summary>
        public static readonly Regex regexSTN29bit_2 = new("^[0-9A-F]{2} ?[0-9A-F]{2} ?[0-9A-F]{2} ?[0-9A-F]{2} ?([0-9A-F]{2} ?)+$", RegexOptions.Compiled);
    }
}
