// Stand-in for the ELM327 interpreter chip: one adapter session per TCP connection. It takes
// \r-terminated command lines, answers AT commands, and sends OBD/UDS/KWP requests to the car's
// ECUs over ISO 15765-4 CAN (11/29-bit, 500 kbit/s) or the K-line, formatting replies as an
// ELM327 v1.5 does.
using System.Text;
using System.Text.RegularExpressions;

namespace Elm327;

internal sealed class Session(Car car, Stream stream, Action<string> log)
{
    private const string Version = "ELM327 v1.5";

    private static readonly string[] ProtocolNames =
    [
        "AUTO", "SAE J1850 PWM", "SAE J1850 VPW", "ISO 9141-2", "ISO 14230-4 (KWP 5BAUD)", "ISO 14230-4 (KWP FAST)",
        "ISO 15765-4 (CAN 11/500)", "ISO 15765-4 (CAN 29/500)", "ISO 15765-4 (CAN 11/250)", "ISO 15765-4 (CAN 29/250)",
        "SAE J1939 (CAN 29/250)", "USER1 CAN (11* /125)", "USER2 CAN (11* /50)",
    ];

    private bool echo, linefeeds, spaces, headers, autoFormat;
    private int protocol, detected;
    private bool auto;
    private string? header, receiveFilter;
    private byte priority;
    private bool kLineInitialised;
    private string lastCommand = "";
    private readonly List<string> replyLines = [];
    private CancellationTokenSource? monitorStop;
    private Task? monitorTask;

    private string Eol => linefeeds ? "\r\n" : "\r";

    /// <summary>The protocol in use: the one set, or the one an automatic search found (0 = none yet).</summary>
    private int Active => detected != 0 ? detected : protocol;

    public async Task RunAsync(CancellationToken token)
    {
        SetDefaults();
        var line = new StringBuilder();
        var buffer = new byte[1024];
        while (!token.IsCancellationRequested)
        {
            int n = await stream.ReadAsync(buffer, token);
            if (n == 0)
            {
                break;
            }
            for (int i = 0; i < n; i++)
            {
                char c = (char)buffer[i];
                if (monitorTask != null)
                {
                    // Any byte stops monitoring; that byte itself is dropped.
                    await StopMonitor();
                    continue;
                }
                if (c == '\r')
                {
                    await Command(line.ToString());
                    line.Clear();
                }
                else if (c >= ' ')
                {
                    line.Append(c);
                }
            }
        }
        if (monitorTask != null)
        {
            monitorStop!.Cancel();
        }
    }

    private void SetDefaults()
    {
        echo = true;
        linefeeds = false;
        spaces = true;
        headers = false;
        autoFormat = true;
        protocol = 0;
        auto = true;
        detected = 0;
        header = null;
        receiveFilter = null;
        priority = 0x18;
        kLineInitialised = false;
    }

    private async Task Command(string raw)
    {
        if (echo)
        {
            await Write(raw + Eol);
        }
        string cmd = raw.Replace(" ", "").ToUpperInvariant();
        if (cmd.Length == 0)
        {
            // An empty line repeats the last command.
            cmd = lastCommand;
        }
        if (cmd.Length == 0)
        {
            await Write(">");
            return;
        }
        lastCommand = cmd;
        replyLines.Clear();
        if (cmd.StartsWith("AT"))
        {
            await At(cmd[2..]);
        }
        else
        {
            await Request(cmd);
        }
        log($"> {cmd}  < {string.Join(" | ", replyLines)}");
        if (monitorTask == null)
        {
            await Write(Eol + ">");
        }
    }

    private async Task Reply(string text)
    {
        replyLines.Add(text);
        await Write(text + Eol);
    }

    private async Task Write(string text)
    {
        byte[] bytes = Encoding.ASCII.GetBytes(text);
        await stream.WriteAsync(bytes);
        await stream.FlushAsync();
    }

    // ---- AT commands ----

    private async Task At(string a)
    {
        switch (a)
        {
            case "Z":
            case "WS":
                SetDefaults();
                await Reply(Version);
                return;
            case "D":
                SetDefaults();
                await Reply("OK");
                return;
            case "I":
                await Reply(Version);
                return;
            case "@1":
                await Reply("OBDII to RS232 Interpreter");
                return;
            case "E0": echo = false; await Reply("OK"); return;
            case "E1": echo = true; await Reply("OK"); return;
            case "L0": linefeeds = false; await Reply("OK"); return;
            case "L1": linefeeds = true; await Reply("OK"); return;
            case "S0": spaces = false; await Reply("OK"); return;
            case "S1": spaces = true; await Reply("OK"); return;
            case "H0": headers = false; await Reply("OK"); return;
            case "H1": headers = true; await Reply("OK"); return;
            case "CAF0": autoFormat = false; await Reply("OK"); return;
            case "CAF1": autoFormat = true; await Reply("OK"); return;
            case "AL":
            case "NL":
            case "AT0":
            case "AT1":
            case "AT2":
            case "CFC0":
            case "CFC1":
            case "M0":
            case "M1":
            case "BI":
                // Accepted; the emulated bus has no timing or length limits for them to change.
                await Reply("OK");
                return;
            case "AR":
            case "CRA":
                receiveFilter = null;
                await Reply("OK");
                return;
            case "PC":
                kLineInitialised = false;
                await Reply("OK");
                return;
            case "DP":
                await Reply(auto && protocol == 0 && detected == 0 ? "AUTO"
                    : (auto ? "AUTO, " : "") + ProtocolNames[Active]);
                return;
            case "DPN":
                await Reply((auto ? "A" : "") + Active.ToString("X"));
                return;
            case "RV":
                await Reply(car.Voltage.ToString("F1", System.Globalization.CultureInfo.InvariantCulture) + "V");
                return;
            case "FI":
                await FastInit();
                return;
            case "SI":
                await SlowInit();
                return;
            case "MA":
                StartMonitor();
                return;
        }
        Match m;
        if ((m = Regex.Match(a, "^(SP|TP)(A?)([0-9A-C])$")).Success)
        {
            protocol = Convert.ToInt32(m.Groups[3].Value, 16);
            auto = protocol == 0 || m.Groups[2].Value == "A";
            detected = 0;
            kLineInitialised = false;
            await Reply("OK");
        }
        else if ((m = Regex.Match(a, "^ST([0-9A-F]{1,2})$")).Success)
        {
            await Reply("OK");
        }
        else if ((m = Regex.Match(a, "^CP([0-9A-F]{1,2})$")).Success)
        {
            priority = (byte)(Convert.ToByte(m.Groups[1].Value, 16) & 0x1F);
            await Reply("OK");
        }
        else if ((m = Regex.Match(a, "^SH([0-9A-F]+)$")).Success && m.Groups[1].Value.Length is >= 3 and <= 8 and not 7)
        {
            header = m.Groups[1].Value;
            await Reply("OK");
        }
        else if ((m = Regex.Match(a, "^CRA([0-9A-FX]+\\+?)$")).Success && ValidFilter(m.Groups[1].Value) is string filter)
        {
            receiveFilter = filter;
            await Reply("OK");
        }
        else if (Regex.IsMatch(a, "^FCSH[0-9A-F]{3,8}$") || Regex.IsMatch(a, "^FCSD[0-9A-F]{2,16}$") || Regex.IsMatch(a, "^FCSM[0-2]$"))
        {
            await Reply("OK");
        }
        else
        {
            await Reply("?");
        }
    }

    /// <summary>
    /// CRA takes 3 or 8 hex digits (X = any digit). Lenient: 4 or 5 digits use the last 3 (the
    /// app's ATCRA8716 / ATCRA6C7A3), and a trailing '+' matches ids that start with the digits.
    /// </summary>
    private static string? ValidFilter(string value)
    {
        if (value.EndsWith('+'))
        {
            return value.Length > 1 ? value : null;
        }
        return value.Length switch
        {
            3 or 8 => value,
            4 or 5 => value[^3..],
            _ => null,
        };
    }

    private async Task FastInit()
    {
        if (protocol == 0 && auto)
        {
            detected = 5;
        }
        if (Active != 5)
        {
            await Reply("?");
            return;
        }
        kLineInitialised = true;
        await Reply("BUS INIT: OK");
    }

    private async Task SlowInit()
    {
        if (protocol == 0 && auto)
        {
            detected = 4;
        }
        if (Active is not (3 or 4))
        {
            await Reply("?");
            return;
        }
        kLineInitialised = true;
        await Reply("BUS INIT: ...OK");
    }

    // ---- CAN monitor (ATMA) ----

    private void StartMonitor()
    {
        if (Active == 0 && auto)
        {
            detected = 6;
        }
        monitorStop = new CancellationTokenSource();
        var token = monitorStop.Token;
        bool can500 = Active is 6 or 7;
        monitorTask = Task.Run(async () =>
        {
            while (!token.IsCancellationRequested)
            {
                // Only CAN at 500 kbit/s shows traffic; an ELM327 also monitors the K-line and its
                // other protocols.
                if (can500)
                {
                    foreach (var (id, data) in car.BroadcastFrames())
                    {
                        if (FilterPasses((uint)id, false))
                        {
                            await Write(FrameLine((uint)id, false, data) + Eol);
                        }
                    }
                }
                try
                {
                    await Task.Delay(100, token);
                }
                catch (OperationCanceledException)
                {
                }
            }
        });
    }

    private async Task StopMonitor()
    {
        monitorStop!.Cancel();
        await monitorTask!;
        monitorTask = null;
        monitorStop.Dispose();
        monitorStop = null;
        await Write("STOPPED" + Eol + Eol + ">");
        log("  (monitor) < STOPPED");
    }

    // ---- OBD / UDS / KWP requests ----

    private async Task Request(string cmd)
    {
        if (!Regex.IsMatch(cmd, "^[0-9A-F]+$"))
        {
            await Reply("?");
            return;
        }
        // An odd final digit is the number of responses to wait for (e.g. 010C1).
        int maxResponses = int.MaxValue;
        if (cmd.Length % 2 == 1)
        {
            maxResponses = Convert.ToInt32(cmd[^1..], 16);
            cmd = cmd[..^1];
            if (cmd.Length == 0 || maxResponses == 0)
            {
                await Reply("?");
                return;
            }
        }
        byte[] data = Convert.FromHexString(cmd);
        // The search always settles on 11-bit CAN here; an ELM327 tries the protocols in turn and
        // settles on the one the car answers on.
        if (Active == 0 || (auto && detected == 0 && !IsCarBus(protocol)))
        {
            await Reply("SEARCHING...");
            detected = 6;
        }
        else if (auto && detected == 0)
        {
            detected = protocol;
        }
        switch (Active)
        {
            case 6:
            case 7:
                await SendCan(Active == 7, data, maxResponses);
                break;
            case 3:
            case 4:
            case 5:
                if (!kLineInitialised)
                {
                    await Reply("BUS INIT: ...OK");
                    kLineInitialised = true;
                }
                await SendKLine(data, maxResponses);
                break;
            case 1:
            case 2:
                await Reply("NO DATA");
                break;
            default:
                // CAN at a bit rate the car does not use.
                await Reply("CAN ERROR");
                break;
        }
    }

    private static bool IsCarBus(int p) => p is 3 or 4 or 5 or 6 or 7;

    private uint CanHeader(bool extended)
    {
        if (header == null)
        {
            return extended ? 0x18DB33F1u : 0x7DFu;
        }
        uint value = Convert.ToUInt32(header, 16);
        if (!extended)
        {
            // 11-bit CAN uses the last 3 digits (11 bits) of whatever header was set.
            return Convert.ToUInt32(header[^3..], 16) & 0x7FF;
        }
        return header.Length == 8 ? value & 0x1FFFFFFF : (uint)priority << 24 | value;
    }

    private async Task SendCan(bool extended, byte[] data, int maxResponses)
    {
        byte[] payload = data;
        if (!autoFormat)
        {
            // CAF0: the first byte is the PCI; only single frames can be sent this way.
            int length = data[0] & 0x0F;
            if (data[0] >> 4 != 0 || length == 0 || length > data.Length - 1)
            {
                await Reply("NO DATA");
                return;
            }
            payload = data[1..(1 + length)];
        }
        uint id = CanHeader(extended);
        var targets = new List<(Ecu Ecu, bool Functional)>();
        byte tester = (byte)id;
        if (!extended)
        {
            targets.AddRange(id == 0x7DF
                ? car.Ecus.Where(e => e.Obd && e.RequestId != null).Select(e => (e, true))
                : car.Ecus.Where(e => e.RequestId == id).Select(e => (e, false)));
        }
        else if (id >> 24 == 0x18)
        {
            byte format = (byte)(id >> 16), target = (byte)(id >> 8);
            if (format == 0xDB && target == 0x33)
            {
                targets.AddRange(car.Ecus.Where(e => e.Obd && e.Address29 != null).Select(e => (e, true)));
            }
            else if (format == 0xDA)
            {
                targets.AddRange(car.Ecus.Where(e => e.Address29 == target).Select(e => (e, false)));
            }
        }
        var answers = new List<(uint Id, byte[] Message)>();
        lock (car.SyncRoot)
        {
            foreach (var (ecu, functional) in targets)
            {
                uint responseId = extended ? 0x18DA0000u | (uint)tester << 8 | ecu.Address29!.Value : (uint)ecu.ResponseId!.Value;
                foreach (var message in ecu.Handle(payload, functional, false))
                {
                    answers.Add((responseId, message));
                }
            }
        }
        int shown = 0;
        foreach (var (responseId, message) in answers)
        {
            if (shown >= maxResponses || !FilterPasses(responseId, extended))
            {
                continue;
            }
            foreach (string line in FormatCan(responseId, extended, message))
            {
                await Reply(line);
            }
            shown++;
            if (message is [0x7F, _, 0x78])
            {
                await Task.Delay(100);
            }
        }
        if (shown == 0)
        {
            await Reply("NO DATA");
        }
    }

    private bool FilterPasses(uint id, bool extended)
    {
        if (receiveFilter == null)
        {
            return true;
        }
        string text = extended ? id.ToString("X8") : id.ToString("X3");
        if (receiveFilter.EndsWith('+'))
        {
            return text.StartsWith(receiveFilter[..^1]);
        }
        return receiveFilter.Length == text.Length && receiveFilter.Zip(text).All(p => p.First == 'X' || p.First == p.Second);
    }

    /// <summary>
    /// ISO-TP framing as the ELM shows it. CAF1: a single frame is the data ("41 0C 1A F8"), or
    /// the header, PCI and data with ATH1 ("7E8 04 41 0C 1A F8"); a long message is "014" then
    /// "0: ..", "1: .." lines, or with ATH1 one line per frame ("7E8 10 14 49 02 01 .."). CAF0:
    /// every frame is shown whole (PCI and padding, 8 bytes).
    /// </summary>
    private List<string> FormatCan(uint id, bool extended, byte[] message)
    {
        var frames = new List<byte[]>();
        if (message.Length <= 7)
        {
            frames.Add([(byte)message.Length, .. message]);
        }
        else
        {
            frames.Add([(byte)(0x10 | message.Length >> 8), (byte)message.Length, .. message[..6]]);
            int sequence = 1;
            for (int i = 6; i < message.Length; i += 7, sequence++)
            {
                byte[] chunk = message.Skip(i).Take(7).ToArray();
                frames.Add([(byte)(0x20 | sequence & 0x0F), .. chunk, .. new byte[7 - chunk.Length]]);
            }
        }
        var lines = new List<string>();
        if (!autoFormat)
        {
            foreach (var frame in frames)
            {
                byte[] padded = [.. frame, .. new byte[8 - frame.Length]];
                lines.Add(FrameLine(id, extended, padded));
            }
        }
        else if (frames.Count == 1)
        {
            lines.Add(headers ? FrameLine(id, extended, frames[0]) : Hex(message));
        }
        else if (headers)
        {
            lines.AddRange(frames.Select(f => FrameLine(id, extended, f)));
        }
        else
        {
            lines.Add(message.Length.ToString("X3"));
            string separator = spaces ? ": " : ":";
            lines.Add("0" + separator + Hex(frames[0][2..]));
            for (int i = 1; i < frames.Count; i++)
            {
                lines.Add((i & 0x0F).ToString("X") + separator + Hex(frames[i][1..]));
            }
        }
        return lines;
    }

    private string FrameLine(uint id, bool extended, byte[] data)
    {
        if (!headers)
        {
            return Hex(data);
        }
        string head = extended ? Hex([(byte)(id >> 24), (byte)(id >> 16), (byte)(id >> 8), (byte)id]) : id.ToString("X3");
        return head + (spaces ? " " : "") + Hex(data);
    }

    private string Hex(IEnumerable<byte> bytes) => string.Join(spaces ? " " : "", bytes.Select(b => b.ToString("X2")));

    /// <summary>
    /// K-line (ISO 9141-2 and KWP2000). The header is format, target, source: 68 6A F1 and C1 33 F1
    /// by default, functional target 33/6A reaching the OBD units. Replies with ATH1 carry a header
    /// (48 6B addr for ISO 9141; 80+len, tester, addr for KWP) and the checksum byte.
    /// </summary>
    private async Task SendKLine(byte[] data, int maxResponses)
    {
        byte[] head = KLineHeader();
        byte target = head[1], tester = head[2];
        bool functional = target is 0x33 or 0x6A;
        var targets = functional
            ? car.Ecus.Where(e => e.Obd && e.KLineAddress != null)
            : car.Ecus.Where(e => e.KLineAddress == target);
        var answers = new List<(byte Address, byte[] Message)>();
        lock (car.SyncRoot)
        {
            foreach (var ecu in targets)
            {
                foreach (var message in ecu.Handle(data, functional, true))
                {
                    answers.Add((ecu.KLineAddress!.Value, message));
                }
            }
        }
        int shown = 0;
        foreach (var (address, message) in answers.Take(maxResponses))
        {
            byte[] frame;
            if (Active == 3)
            {
                frame = [0x48, 0x6B, address, .. message];
            }
            else if (message.Length <= 63)
            {
                frame = [(byte)(0x80 | message.Length), tester, address, .. message];
            }
            else
            {
                frame = [0x80, tester, address, (byte)message.Length, .. message];
            }
            byte checksum = (byte)frame.Sum(b => b);
            await Reply(headers ? Hex([.. frame, checksum]) : Hex(message));
            shown++;
            if (message is [0x7F, _, 0x78])
            {
                await Task.Delay(100);
            }
        }
        if (shown == 0)
        {
            await Reply("NO DATA");
        }
    }

    private byte[] KLineHeader()
    {
        if (header == null)
        {
            return Active == 3 ? [0x68, 0x6A, 0xF1] : [0xC1, 0x33, 0xF1];
        }
        string six = header.Length >= 6 ? header[^6..] : header.PadLeft(6, '0');
        return Convert.FromHexString(six);
    }
}
