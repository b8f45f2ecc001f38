namespace CarScannerMaui.OBD2
{
    /// <summary>Where a unit's trouble-code reads go: its protocol, headers and read commands.</summary>
    public class ELM_configuration
    {
        public int Protocol { get; set; }
        public string? RequestHeader { get; set; }
        public string? ResponseHeader { get; set; }
        public string? TesterAddress { get; set; }
        public List<string>? ReadDTCCommands { get; set; }
    }

    public partial class OBDRequest
    {
        /// <summary>For an ATMA request: how long the bus is monitored before the monitor is stopped.</summary>
        public int MonitorMs { get; set; }

        /// <summary>
        /// One request per read command (mode 03 when none are given), sent to the configuration's
        /// unit: on CAN to its request header; on the K-line to the 3-byte header format C1,
        /// the unit's address and the tester (F1 unless given), or to the header as given when it
        /// is already 3 bytes. owner is kept as the requests' UserTag.
        /// </summary>
        public static OBDRequest[] ParseReadDTCRequests(ELM_configuration config, object? owner)
        {
            var commands = config.ReadDTCCommands is { Count: > 0 } list ? list : ["03"];
            string? header = config.RequestHeader?.Replace(" ", "");
            if (!string.IsNullOrEmpty(header) && config.Protocol > 0 && config.Protocol < 6 && header.Length <= 2)
            {
                string tester = config.TesterAddress is { Length: 2 } t ? t : "F1";
                header = "C1" + header.PadLeft(2, '0') + tester;
            }
            return commands.Select(cmd =>
            {
                var text = cmd.Replace(" ", "").ToUpperInvariant();
                var positive = PositiveResponseOf(text);
                return new OBDRequest(string.IsNullOrEmpty(header) ? [] : [header], text, positive, positive, DefaultTimeoutMs,
                    ConnectionType.OBD_WIFI, null, owner, null)
                {
                    MAX_TRY_COUNT = 1,
                    ModuleID = config.ResponseHeader ?? "",
                    DataType = TypeOfData.DTC,
                };
            }).ToArray();
        }
    }

    /// <summary>A request built field by field (its command set through Pid).</summary>
    public class Parameter : OBDRequest
    {
        public Parameter()
        {
            MAX_TRY_COUNT = 1;
        }

        public new string Pid
        {
            get => RequestCMD;
            set => RequestCMD = value.Replace(" ", "");
        }
    }
}
