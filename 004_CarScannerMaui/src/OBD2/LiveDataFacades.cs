using CarScannerMaui.OBD2.PIDS;

namespace CarScannerMaui.OBD2
{
    /// <summary>One request as the live-data export lists it: what was sent and what came back.</summary>
    public sealed class RequestSnapshot
    {
        public required RequestSnapshotInfo Original { get; init; }

        public required RequestSnapshotValue Value { get; init; }
    }

    public sealed class RequestSnapshotInfo
    {
        public int Protocol { get; init; }

        public string Priority { get; init; } = "";

        public string? HEADER { get; init; }

        public string? TxID { get; init; }

        public string? RxID { get; init; }

        public string? DeviceAddress { get; init; }

        public PID? PID { get; init; }

        public object? parsed { get; init; }
    }

    public sealed class RequestSnapshotValue
    {
        public byte[] RequestHex { get; init; } = [];

        public byte[] LastResponseHex { get; init; } = [];

        public DateTime TimeLastResponse { get; init; }

        public int IterationCounter { get; init; }

        public bool Save { get; init; }

        public byte[] Responses { get; init; } = [];

        public string? ExpectedBytes { get; init; }

        public string? LastResponseHeader { get; init; }

        public IEnumerable<string> LastResponseFlags { get; init; } = [];
    }

    /// <summary>The names the export gives protocol numbers and request priorities.</summary>
    public static class OBDConsts
    {
        public static readonly Dictionary<int, string> ProtocolNames = new()
        {
            [1] = "SAE J1850 PWM",
            [2] = "SAE J1850 VPW",
            [3] = "ISO 9141-2",
            [4] = "ISO 14230-4 KWP (5 baud init)",
            [5] = "ISO 14230-4 KWP (fast init)",
            [6] = "ISO 15765-4 CAN (11 bit, 500 kbaud)",
            [7] = "ISO 15765-4 CAN (29 bit, 500 kbaud)",
            [8] = "ISO 15765-4 CAN (11 bit, 250 kbaud)",
            [9] = "ISO 15765-4 CAN (29 bit, 250 kbaud)",
            [0xA] = "SAE J1939 CAN (29 bit, 250 kbaud)",
        };

        public static readonly Dictionary<string, string> PriorityNames = new()
        {
            ["0"] = "Normal",
            ["1"] = "High",
        };
    }

    /// <summary>"Send one request now and await its reply", as the rows' actions call it.</summary>
    public static class OBDConnectionManager
    {
        /// <summary>True while a page holds the adapter for itself (no live-data actions then).</summary>
        public static bool IsTransportLocked { get; set; }

        public static ScannerPageFacade ScannerPage { get; } = new();

        public sealed class ScannerPageFacade
        {
            public Task<string> RunOneRequestAsync(OBDRequest request) =>
                Task.Run(() => ELM327.Instance().Request(request, false, null, CancellationToken.None));
        }
    }
}
