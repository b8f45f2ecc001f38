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

namespace CarScannerMaui.OBD2
{
    /// <summary>A sensor as the live-data tree offers it, with its enumerated values (none for numeric sensors).</summary>
    public sealed class EcuParameter
    {
        public EcuParameter(PID pid) => Pid = pid;

        public PID Pid { get; }

        public Dictionary<string, EcuEnumParameter> EnumParameters { get; } = [];
    }

    /// <summary>One named value of an enumerated sensor.</summary>
    public sealed class EcuEnumParameter
    {
        public string HexID { get; init; } = "";

        public string Name { get; init; } = "";
    }

    /// <summary>A node of the live-data tree: a sensor chosen to be read.</summary>
    public sealed class TreeNodeInfo
    {
        public TreeNodeInfo(EcuParameter parameter, int index)
        {
            Request = new TreeNodeRequest(parameter);
            Index = index;
        }

        public TreeNodeRequest Request { get; }

        public int Index { get; }

        public TreeNodeInfo? Node { get; set; }

        public object? Tag { get; set; }

        public sealed record TreeNodeRequest(EcuParameter Parameter);
    }

    /// <summary>The live-data requests the chart pages select: their sensors are polled through the reader.</summary>
    public sealed class OBDEngine
    {
        private readonly List<OBDRequest> selected = [];

        public static OBDEngine Instance { get; } = new();

        /// <summary>The requests chosen now.</summary>
        public List<OBDRequest> SelectedPIDS
        {
            get
            {
                lock (selected)
                    return selected.ToList();
            }
        }

        public void AddRequests(System.Collections.IEnumerable requests)
        {
            lock (selected)
                selected.AddRange(requests.OfType<OBDRequest>());
            Poll();
        }

        public void RemoveRequests(System.Collections.IEnumerable requests)
        {
            lock (selected)
                foreach (var request in requests.OfType<OBDRequest>())
                    selected.Remove(request);
            Poll();
        }

        private void Poll() => LiveDataPoller.Poll(SelectedPIDS.Select(r => r.UserTag).OfType<IPID>());
    }

    /// <summary>The app's sensor database (the sensors by key) and the live-data recording file.</summary>
    public sealed partial class CarScannerService
    {
        public static CarScannerService Instance { get; } = new();

        public EcuDatabaseView EcuDatabase { get; } = new();

        public DatabaseEngine Database { get; } = new();

        public sealed class EcuDatabaseView
        {
            public ParameterIndex EcuParameters { get; } = new();
        }

        /// <summary>The sensors by key ("010C", a calculated sensor's class name, a custom sensor's short name).</summary>
        public sealed class ParameterIndex
        {
            public EcuParameter this[string key] =>
                new(PIDsLocator.Find(key) ?? throw new KeyNotFoundException("No sensor " + key));
        }
    }

    /// <summary>Where live data is recorded: the temporary file of the current session, or another file.</summary>
    public sealed class DatabaseEngine
    {
        public string FilenameTemp { get; } = Path.Combine(FileSystem.CacheDirectory, "livedata.tmp");

        public string? DataContext { get; set; }
    }
}
