using CarScannerMaui.DTC;
using CarScannerMaui.OBD2;

namespace CarScannerMaui.ECUModels
{
    /// <summary>
    /// The CAN read flow: the optional existence probe, the session-opening commands (AT set-up
    /// lines as given, the rest sent to the unit's header), the read commands whose replies are
    /// decoded into ReadDTCs, then the session-closing commands.
    /// </summary>
    partial class BaseCAN11bitECU
    {
        /// <summary>Raised by the KWP units around their slow-init requests.</summary>
        public static bool ADD_SLOW_INIT { get; set; }

        /// <summary>The codes of the current read (null until the first code arrives).</summary>
        public List<DTCItemV2> ReadDTCs { get; protected set; }

        /// <summary>
        /// Without a set list, each read gets a fresh copy of the defaults, so changing the
        /// returned list never changes DEFAULT_DTC_READ_COMMANDS. A set list is returned as it is.
        /// </summary>
        public override List<string> ReadDTCCommands { get => readDTCCommands ?? [.. DEFAULT_DTC_READ_COMMANDS]; set => readDTCCommands = value; }
        /// <summary>
        /// As with ReadDTCCommands, the defaults are copied on every read until a list is set.
        /// </summary>
        public override List<string> ClearDTCCommands { get => clearDTCCommands ?? [.. DEFAULT_DTC_CLEAR_COMMANDS]; set => clearDTCCommands = value; }

        public static byte[] StringToByteArray(string hex)
        {
            // Null gives an empty array, and spaces between byte pairs are dropped.
            hex = (hex ?? "").Replace(" ", "");
            // An odd digit count gets a leading zero, so "ABC" becomes "0ABC", which gives the
            // bytes 0x0A and 0xBC.
            if (hex.Length % 2 == 1)
                hex = "0" + hex;
            return Convert.FromHexString(hex);
        }

        /// <summary>A command for this unit: AT lines go as they are, others to the unit's request header.</summary>
        public override OBDRequest GetRequestForCommand(string cmd)
        {
            var text = (cmd ?? "").Replace(" ", "").ToUpperInvariant();
            // Any non-hex character (as in "ATH1") makes this an adapter command, sent once as it
            // stands.
            if (!text.All(Uri.IsHexDigit))
                return new OBDRequest(text) { MAX_TRY_COUNT = 1, headers = RequestHeader };
            // When there is no request header, no header is set before the hex request.
            string[] headers = string.IsNullOrEmpty(RequestHeader) ? [] : [RequestHeader];
            // The same value is passed as both the expected and the accepted reply.
            string positive = OBDRequest.PositiveResponseOf(text);
            return new OBDRequest(headers, text, positive, positive, OBDRequest.DefaultTimeoutMs,
                ConnectionType.OBD_WIFI, null, this, null)
            {
                MAX_TRY_COUNT = 1,
                ModuleID = ResponseHeader ?? "",
            };
        }

        /// <summary>
        /// Without probe commands the array is empty, and the read flow then skips the existence
        /// test.
        /// </summary>
        protected override OBDRequest[] GetTestECUExistsRequest() =>
            defaultTestEcuExistsCommands == null ? [] : defaultTestEcuExistsCommands.Select(GetRequestForCommand).ToArray();

        protected override OBDRequest[] GetDTCReadRequests() => ReadDTCCommands.Select(GetRequestForCommand).ToArray();

        public override void Reset()
        {
            base.Reset();
            ReadDTCs = null;
            DTCCollection.Clear();
        }

        /// <summary>
        /// Everything runs on a pool thread, and the requests go out one after another on the
        /// shared adapter.
        /// </summary>
        public override Task ReadDTCAsync(IEnumerable<IECU> otherECUs, Action badELMDetectedCallback, CancellationToken token) => Task.Run(() =>
        {
            BadELMDetected = false;
            cancellationToken = token;
            // Reset clears ReadDTCs and DTCCollection, so no codes carry over from an earlier
            // read.
            Reset();

            var probe = GetTestECUExistsRequest();
            // The probe only rejects a unit. Passing it does not settle ECUExists, because the
            // read replies decide that at the end.
            if (probe.Length > 0)
            {
                ECUExists = false;
                foreach (var r in probe)
                {
                    // Only a positive reply from this unit's response header counts. A reply from
                    // another unit on the bus does not.
                    r.ResponseDecoded += (req, data, ok, header) => { if (ok && IsMine(header)) ECUExists = true; };
                    ELM327.Instance().Request(r, false, null, token);
                }
                // A unit that failed the probe gets no session, read or close commands.
                if (!ECUExists)
                {
                    UnitType = ECUUnitType.NotResponding;
                    return;
                }
            }

            if (!string.IsNullOrEmpty(additionalPreInit))
                Send(additionalPreInit, token);
            foreach (var cmd in OpenSessionCommands ?? [])
                currentOpenSession = Send(cmd, token)?.RequestCMD ?? currentOpenSession;
            if (!string.IsNullOrEmpty(additionalPostInit))
                Send(additionalPostInit, token);

            bool answered = false;
            foreach (var r in GetDTCReadRequests())
            {
                // Cancellation is checked only between requests. The close-session commands still
                // follow a break.
                if (token.IsCancellationRequested)
                    break;
                r.ResponseReceived += Request_ResponseReceived;
                r.ResponseDecoded += (req, data, ok, header) =>
                {
                    // Replies from other units' headers are dropped before they can set answered
                    // or add codes.
                    if (!IsMine(header))
                        return;
                    answered = true;
                    DtcReadRequest_ResponseDecoded(req, data, ok, header);
                };
                ELM327.Instance().Request(r, false, null, token);
                // The flag is acted on only after the close-session commands have been sent.
                if (r.ElmError == ErrorDescription.UNKNOWN_COMMAND)
                    BadELMDetected = true;
                // With removeAllOnCANError set, a CAN error skips the remaining read commands, and
                // the unit ends as NotResponding unless it had already answered.
                if (r.ElmError == ErrorDescription.CAN_ERROR && removeAllOnCANError)
                    break;
            }

            foreach (var cmd in CloseSessionCommands ?? [])
                Send(cmd, token);

            // This overwrites the probe's result: a unit that answered the probe but none of the
            // reads ends as not existing.
            ECUExists = answered;
            UnitType = answered ? ECUUnitType.Good : ECUUnitType.NotResponding;
            // The codes are published only once the session is closed. When no code arrived,
            // ReadDTCs is null and nothing is added.
            DTCCollection.AddRange(ReadDTCs ?? []);
            if (BadELMDetected)
                badELMDetectedCallback?.Invoke();
        }, token);
    }

    /// <summary>A Mercedes unit on 11-bit CAN: its own read commands and one clear command.</summary>
    class MercedesCANECU : BaseCAN11bitECU
    {
        public MercedesCANECU(string name, int request, string ClearCommand, string[] ReadDTCCommands)
        {
            Name = name;
            RequestHeader = request.ToString("X3");
            // The reply id is the request id + 8, so 0x7E0 gives "7E0" and "7E8". X3 pads to at
            // least three hex digits.
            ResponseHeader = (request + 8).ToString("X3");
            OpenSessionCommands = ["1003"];
            // The passed array is copied, so later changes to it do not reach the unit.
            this.ReadDTCCommands = [.. ReadDTCCommands];
            ClearDTCCommands = [ClearCommand];
            CloseSessionCommands = ["1001"];
        }
    }

    /// <summary>An XPENG unit: UDS in the extended session, the reply id is the request id + 8.</summary>
    class XPENGCANECU : BaseCAN11bitECU
    {
        public XPENGCANECU(string name, int request)
        {
            Name = name;
            RequestHeader = request.ToString("X3");
            ResponseHeader = (request + 8).ToString("X3");
            OpenSessionCommands = ["1003"];
            ReadDTCCommands = ["1902FF"];
            ClearDTCCommands = ["14FFFFFF"];
            CloseSessionCommands = ["1001"];
        }
    }
}
