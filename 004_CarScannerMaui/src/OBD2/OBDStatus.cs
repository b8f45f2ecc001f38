namespace CarScannerMaui.OBD2
{
    /// <summary>The reader's state, as the main screen and the pages show it.</summary>
    public enum OBDDataReaderStatus
    {
        None,
        Disconnected,
        Connecting,
        /// <summary>The adapter and the car answered; the queue is empty.</summary>
        Connected,
        /// <summary>The link was (re)made and the loop is about to read.</summary>
        Reading,
        /// <summary>Queued requests are being sent.</summary>
        Working,
        WAITING,
        POWERED_OFF,
        DataUpdateComplete,
    }

    /// <summary>A status change as the facades (OBDReader, OBD2Scanner) and the pages get it.</summary>
    public delegate void CurrentStatusChangedEvent(OBDDataReaderStatus status);

    /// <summary>A status change as the reader raises it: the reader, the new and the old status.</summary>
    public delegate void ReaderStatusChangedEvent(OBDDataReader sender, OBDDataReaderStatus newStatus, OBDDataReaderStatus oldStatus);

    /// <summary>The framing the reader expects from the adapter.</summary>
    public enum ELMFormat
    {
        Unknown,
        /// <summary>K-line / J1850 replies (3-byte header, checksum).</summary>
        Car100,
        CAN_11_500,
        CAN_29_500,
        ELM,
    }

    public enum ELMState
    {
        Stopped,
        Initializing,
        Running,
        Monitoring,
    }

    /// <summary>The ELM327's error replies.</summary>
    public static class ErrorDescription
    {
        public const string NO_DATA = "NO DATA";
        public const string CAN_ERROR = "CAN ERROR";
        public const string UNABLE_TO_CONNECT = "UNABLE TO CONNECT";
        public const string BUS_INIT_ERROR = "BUS INIT: ...ERROR";
        public const string BUS_ERROR = "BUS ERROR";
        public const string BUS_BUSY = "BUS BUSY";
        public const string BUFFER_FULL = "BUFFER FULL";
        public const string DATA_ERROR = "DATA ERROR";
        public const string FB_ERROR = "FB ERROR";
        public const string STOPPED = "STOPPED";
        public const string UNKNOWN_COMMAND = "?";
        public const string SEARCHING = "SEARCHING...";
        public const string LV_RESET = "LV RESET";
        public const string ACT_ALERT = "ACT ALERT";

        /// <summary>Errors that end a reply, in the order they are tested.</summary>
        public static readonly string[] All =
        [
            UNABLE_TO_CONNECT, CAN_ERROR, NO_DATA, BUS_INIT_ERROR, BUS_ERROR, BUS_BUSY, BUFFER_FULL, DATA_ERROR,
            FB_ERROR, STOPPED, LV_RESET, ACT_ALERT,
        ];
    }

    /// <summary>An ECU that answered the OBD requests, by the header its replies carry ("7E8", "18DAF110").</summary>
    public class ECUHeader
    {
        public ECUHeader(string header)
        {
            ECU_Header = header.Trim().ToUpperInvariant();
        }

        public string ECU_Header { get; }

        /// <summary>The physical request header of the ECU: 7E8 -> 7E0, 18DAF110 -> 18DA10F1; other headers are returned as they are.</summary>
        public string RequestHeader
        {
            get
            {
                if (ECU_Header.Length == 3 && int.TryParse(ECU_Header, System.Globalization.NumberStyles.HexNumber, null, out var id) && id >= 0x7E8 && id <= 0x7EF)
                    return (id - 8).ToString("X3");
                if (ECU_Header.Length == 8 && ECU_Header.StartsWith("18DAF1"))
                    return "18DA" + ECU_Header.Substring(6, 2) + "F1";
                return ECU_Header;
            }
        }

        /// <summary>The OBD reply headers of a protocol: 7E8-7EF (11-bit CAN) or 18DAF100-18DAF1FF (29-bit, the usual 10-1F).</summary>
        public static string[] GetStandardHeaders(bool is29bit) => is29bit
            ? Enumerable.Range(0x10, 8).Select(i => "18DAF1" + i.ToString("X2")).ToArray()
            : Enumerable.Range(0x7E8, 8).Select(i => i.ToString("X3")).ToArray();

        /// <summary>The headers among the given ones that are OBD reply headers.</summary>
        public static List<ECUHeader> GetSupportedOBDECUHeaders(string[] headers) => headers
            .Where(h => !string.IsNullOrWhiteSpace(h))
            .Where(h => GetStandardHeaders(h.Trim().Length == 8).Contains(h.Trim().ToUpperInvariant()))
            .Select(h => new ECUHeader(h))
            .ToList();

        public override string ToString() => ECU_Header;
    }
}
