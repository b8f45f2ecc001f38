// Stand-in for the control units of the simulated car: each answers OBD2 (J1979) modes when it is an
// emission-related unit, UDS (ISO 14229), KWP2000 (ISO 14230) and SSM memory services, and keeps its
// DTCs, coding DIDs and memory until the emulator stops.
namespace Elm327;

public sealed class Ecu
{
    private readonly Car car;
    private readonly List<Dtc> dtcs;
    private readonly List<Dtc> permanent = [];
    private readonly Dictionary<int, byte[]> dids;
    private readonly HashSet<int> writableDids;
    private readonly HashSet<int> pids = [];
    private readonly Dictionary<int, Func<byte[]>> infoTypes = [];
    private readonly Dictionary<int, byte[]> freezeFrame = [];
    private readonly Dictionary<int, byte[]> monitorTests = [];
    private readonly Dictionary<int, byte> memory = [];
    private readonly Dictionary<int, byte[]> localIds = [];
    private int freezeFrameDtc;
    private double clearedAt = -3600;
    private byte[]? seed;
    private bool unlocked;

    private Ecu(Car car, string name, int? requestId, int? responseId, byte? address29, byte? kLineAddress, bool obd,
        IEnumerable<Dtc> dtcs, Dictionary<int, byte[]> dids)
    {
        this.car = car;
        Name = name;
        RequestId = requestId;
        ResponseId = responseId;
        Address29 = address29;
        KLineAddress = kLineAddress;
        Obd = obd;
        this.dtcs = [.. dtcs];
        this.dids = dids;
        writableDids = [.. dids.Keys.Where(k => k is < 0xF180 or > 0xF19F)];
    }

    public string Name { get; }

    /// <summary>11-bit request id (e.g. 0x7E0), or null when the unit is not on 11-bit CAN.</summary>
    public int? RequestId { get; }

    /// <summary>11-bit response id (e.g. 0x7E8).</summary>
    public int? ResponseId { get; }

    /// <summary>29-bit address: requests go to 18DA{addr}F1, replies come from 18DAF1{addr}.</summary>
    public byte? Address29 { get; }

    /// <summary>K-line (ISO 9141 / KWP2000) address, or null when the unit is not on the K-line.</summary>
    public byte? KLineAddress { get; }

    /// <summary>True for emission-related units: they answer OBD2 modes and functional requests (7DF, 18DB33F1, 33).</summary>
    public bool Obd { get; }

    /// <summary>
    /// The login code of a unit whose adaptations are protected: 27 04 unlocks with the key
    /// seed + code (4 bytes, big-endian), and writes (2E) are refused (7F 2E 33) until then.
    /// </summary>
    public int? LoginCode { get; init; }

    /// <summary>Current diagnostic session (01 default, 03 extended, KWP sessions such as 81/C0).</summary>
    public byte CurrentSession { get; private set; } = 0x01;

    public IReadOnlyList<Dtc> Dtcs
    {
        get { lock (car.SyncRoot) return [.. dtcs]; }
    }

    /// <summary>Permanent DTCs (mode 0A); mode 04 and UDS 14 do not clear them.</summary>
    public IReadOnlyList<Dtc> PermanentDtcs
    {
        get { lock (car.SyncRoot) return [.. permanent]; }
    }

    /// <summary>Stored data identifiers (coding and identification), by DID.</summary>
    public IReadOnlyDictionary<int, byte[]> Dids
    {
        get { lock (car.SyncRoot) return dids.ToDictionary(p => p.Key, p => (byte[])p.Value.Clone()); }
    }

    /// <summary>Bytes of the unit's memory (SSM); null where the unit has none.</summary>
    public byte[]? ReadMemory(int address, int count)
    {
        lock (car.SyncRoot)
        {
            var data = new byte[count];
            for (int i = 0; i < count; i++)
            {
                if (!memory.TryGetValue(address + i, out data[i]))
                {
                    return null;
                }
            }
            return data;
        }
    }

    public byte[]? ReadDid(int did)
    {
        lock (car.SyncRoot) return dids.TryGetValue(did, out var value) ? (byte[])value.Clone() : null;
    }

    public override string ToString()
    {
        var ids = new List<string>();
        if (RequestId != null) ids.Add($"{RequestId:X3}/{ResponseId:X3}");
        if (Address29 != null) ids.Add($"18DA{Address29:X2}F1/18DAF1{Address29:X2}");
        if (KLineAddress != null) ids.Add($"K-line {KLineAddress:X2}");
        return $"{Name} [{string.Join(", ", ids)}] DTCs: {string.Join(", ", dtcs.Select(d => d.Text))}";
    }

    internal static Ecu Engine(Car car)
    {
        var ecu = new Ecu(car, "Engine", 0x7E0, 0x7E8, 0x10, 0x10, true,
            [new Dtc(0x0301, 0x00, 0x8F), new Dtc(0x0420, 0x00, 0x08), new Dtc(0x0171, 0x00, 0x24)],
            new()
            {
                [0xF18C] = Car.Ascii("ENG0004711", 10),
                [0xF187] = Car.Ascii("04E906027JT", 11),
                [0xF18A] = Car.Ascii("BOSCH", 5),
                [0xF191] = Car.Ascii("04E907309A", 10),
                [0xF189] = Car.Ascii("5430", 4),
                [0xF197] = Car.Ascii("MED17.5.25", 10),
                [0x0600] = Car.Bytes("01 1A 00 26 18 00 00 00 20 04 00 00"),
            });
        ecu.permanent.Add(new Dtc(0x0420, 0x00, 0x08));
        int[] supported = [0x01, 0x03, 0x04, 0x05, 0x06, 0x07, 0x0B, 0x0C, 0x0D, 0x0E, 0x0F, 0x10, 0x11, 0x13, 0x14, 0x15,
            0x1C, 0x1F, 0x21, 0x2F, 0x30, 0x31, 0x33, 0x3C, 0x41, 0x42, 0x43, 0x44, 0x45, 0x46, 0x47, 0x49, 0x4C, 0x4D, 0x4E,
            0x51, 0x5A, 0x5C, 0x5E, 0x61, 0x62, 0x63, 0xA6];
        ecu.pids.UnionWith(supported);
        ecu.infoTypes[0x02] = () => Car.Ascii(car.Vin, 17);
        ecu.infoTypes[0x04] = () => Car.Ascii("04E906027JT5430", 16);
        ecu.infoTypes[0x06] = () => Car.Bytes("1A 2B 3C 4D");
        ecu.infoTypes[0x0A] = () => Car.Ascii("ECM\0-EngineControl", 20);
        // Freeze frame stored with P0301: a warm engine at 64 km/h.
        ecu.freezeFrameDtc = 0x0301;
        ecu.freezeFrame[0x03] = [0x02, 0x00];
        ecu.freezeFrame[0x04] = [0x78];
        ecu.freezeFrame[0x05] = [0x80];
        ecu.freezeFrame[0x0C] = [0x22, 0x88];
        ecu.freezeFrame[0x0D] = [0x40];
        ecu.freezeFrame[0x11] = [0x4D];
        // Mode 06: MID 01 (O2 sensor bank 1 sensor 1, two tests) and MID 21 (catalyst bank 1).
        ecu.monitorTests[0x01] = Car.Bytes("01 01 0A 0B B8 07 D0 0F A0 01 02 0A 01 90 00 C8 02 58");
        ecu.monitorTests[0x21] = Car.Bytes("21 80 24 00 9A 00 00 01 2C");
        // SSM memory: a hex coding block at 0x0F1A00 whose last byte is the 8-bit sum of the others.
        ecu.SetMemory(0x0F1A00, Car.Bytes("05 2C 01 32"));
        return ecu;
    }

    internal static Ecu Transmission(Car car)
    {
        var ecu = new Ecu(car, "Transmission", 0x7E1, 0x7E9, 0x18, 0x18, true,
            [new Dtc(0x0730, 0x00, 0x09)],
            new()
            {
                [0xF18C] = Car.Ascii("TCM0008150", 10),
                [0xF187] = Car.Ascii("0AM300048", 9),
                [0xF18A] = Car.Ascii("LUK", 3),
                [0xF191] = Car.Ascii("0AM927769D", 10),
                [0xF189] = Car.Ascii("0531", 4),
                [0xF197] = Car.Ascii("DQ200-7", 7),
                // Long coding read and written by the transmission coding page: firmware type,
                // cylinder count, torque type, pedal/paddle options, ...
                [0x0600] = Car.Bytes("00 01 02 30 00 00 00 00 00 02 05"),
            });
        ecu.pids.UnionWith([0x01, 0x0D, 0x1C]);
        ecu.infoTypes[0x04] = () => Car.Ascii("0AM300048S0531", 16);
        ecu.infoTypes[0x06] = () => Car.Bytes("00 00 7B 21");
        ecu.infoTypes[0x0A] = () => Car.Ascii("TCM\0-TransmissionCtl", 20);
        return ecu;
    }

    /// <summary>
    /// The tyre-pressure receiver: the four wheel sensors' IDs as UDS DIDs 2A01-2A04 (front left,
    /// front right, rear left, rear right) and, for the Toyota-style tools, all four as KWP local
    /// identifier 2A (read 21 2A, write 3B 2A, whole or one wheel's record).
    /// </summary>
    internal static Ecu TyrePressure(Car car)
    {
        var ecu = new Ecu(car, "TPMS receiver", 0x750, 0x758, null, null, false, [],
            new()
            {
                [0x2A01] = Car.Bytes("0A 1B 2C 01"),
                [0x2A02] = Car.Bytes("0A 1B 2C 02"),
                [0x2A03] = Car.Bytes("0A 1B 2C 03"),
                [0x2A04] = Car.Bytes("0A 1B 2C 04"),
                [0xF187] = Car.Ascii("5Q0907273", 9),
                [0xF189] = Car.Ascii("0110", 4),
                [0xF18C] = Car.Ascii("TPMS0000750", 11),
                [0xF197] = Car.Ascii("RDK", 3),
            });
        ecu.localIds[0x2A] = Car.Bytes("1A 2B 3C 01 1A 2B 3C 02 1A 2B 3C 03 1A 2B 3C 04");
        return ecu;
    }

    internal static Ecu Brand(Car car, string name, int requestId, int responseId, byte? address29, string tag,
        IEnumerable<Dtc> dtcs, Dictionary<int, byte[]> coding, int? loginCode = null)
    {
        coding[0xF18C] = Car.Ascii(tag + "0000" + requestId.ToString("X3"), tag.Length + 7);
        coding[0xF187] = Car.Ascii("CA" + requestId.ToString("X3") + "-0100", 10);
        coding[0xF18A] = Car.Ascii("CHANGAN", 7);
        coding[0xF191] = Car.Ascii("H" + requestId.ToString("X3") + "01", 6);
        coding[0xF189] = Car.Ascii("0102", 4);
        coding[0xF197] = Car.Ascii(tag, tag.Length);
        return new Ecu(car, name, requestId, responseId, address29, null, false, dtcs, coding) { LoginCode = loginCode };
    }

    /// <summary>
    /// Answers one request. Returns the messages the unit sends, in order (none when it stays
    /// silent); a slow service first sends 7F sid 78 (response pending).
    /// </summary>
    internal List<byte[]> Handle(byte[] request, bool functional, bool kLine)
    {
        car.Update();
        byte sid = request[0];
        if (sid <= 0x0A)
        {
            if (!Obd)
            {
                return Negative(sid, 0x11, functional);
            }
            return sid switch
            {
                0x01 => One(Mode01(request)),
                0x02 => One(Mode02(request)),
                0x03 => ModeDtcs(0x43, dtcs.Where(d => d.Confirmed), kLine),
                0x07 => ModeDtcs(0x47, dtcs.Where(d => d.Pending), kLine),
                0x0A => ModeDtcs(0x4A, permanent, kLine),
                0x04 => ClearObd(),
                0x06 => One(Mode06(request)),
                0x09 => Mode09(request, kLine),
                _ => Negative(sid, 0x11, functional),
            };
        }
        return sid switch
        {
            0x10 => Session(request, functional),
            0x11 => request.Length == 1 ? One([0x51]) : Reset(request, functional),
            0x14 => ClearDiagnosticInformation(request),
            0x17 => KwpStatusOfDtc(request),
            0x18 => KwpDtcsByStatus(),
            0x19 => ReadDtcInformation(request, functional),
            0x21 => ReadLocalIdentifier(request, functional),
            0x3B => WriteLocalIdentifier(request),
            0x22 => ReadDataByIdentifier(request, functional),
            0x27 => SecurityAccess(request, functional),
            0x2E => WriteDataByIdentifier(request),
            0x31 => RoutineControl(request),
            0x3E => TesterPresent(request, functional),
            0x81 => One([0xC1, 0xEF, 0x8F]),
            0x82 => One([0xC2]),
            0xA0 => SsmReadBlock(request),
            0xA8 => SsmReadAddresses(request),
            0xB0 => SsmWriteBlock(request),
            0xB8 => SsmWriteAddress(request),
            _ => Negative(sid, 0x11, functional),
        };
    }

    private void SetMemory(int address, byte[] data)
    {
        for (int i = 0; i < data.Length; i++)
        {
            memory[address + i] = data[i];
        }
    }

    private static List<byte[]> One(byte[]? message) => message == null ? [] : [message];

    /// <summary>7F sid nrc; functional requests stay silent for "not supported" codes (ISO 14229).</summary>
    private static List<byte[]> Negative(byte sid, byte nrc, bool functional = false)
    {
        if (functional && nrc is 0x11 or 0x12 or 0x31 or 0x7E or 0x7F)
        {
            return [];
        }
        return [[0x7F, sid, nrc]];
    }

    private static List<byte[]> Pending(byte sid, byte[] answer) => [[0x7F, sid, 0x78], answer];

    // ---- OBD2 (J1979) ----

    private byte[]? Mode01(byte[] request)
    {
        if (request.Length < 2)
        {
            return null;
        }
        var reply = new List<byte> { 0x41 };
        foreach (byte pid in request.Skip(1))
        {
            byte[]? data = Pid(pid);
            if (data != null)
            {
                reply.Add(pid);
                reply.AddRange(data);
            }
        }
        return reply.Count > 1 ? [.. reply] : null;
    }

    private byte[]? Pid(int pid)
    {
        if (pid % 0x20 == 0)
        {
            return pid == 0 || pids.Any(p => p > pid) ? Bitmap(pids, pid) : null;
        }
        if (!pids.Contains(pid))
        {
            return null;
        }
        double sinceClear = car.Seconds - clearedAt;
        return pid switch
        {
            0x01 => Monitors(sinceClear),
            0x03 => [0x02, 0x00],
            0x04 => [Percent(car.Load)],
            0x05 => [Temp(car.CoolantC)],
            0x06 => [(byte)(128 + 2 * Math.Sin(car.Seconds / 2) * 1.28)],
            0x07 => [(byte)(128 + 3.1 * 1.28)],
            0x0B => [(byte)car.MapKpa],
            0x0C => Word(car.Rpm * 4),
            0x0D => [(byte)Math.Round(car.Speed)],
            0x0E => [(byte)((car.Accelerating ? 18 : 9 + Math.Sin(car.Seconds)) * 2 + 128)],
            0x0F => [Temp(car.IntakeC)],
            0x10 => Word(car.MafGs * 100),
            0x11 => [Percent(car.Throttle)],
            0x13 => [0x03],
            0x14 => [(byte)((0.45 + 0.35 * Math.Sin(car.Seconds * 3)) / 0.005), 0xFF],
            0x15 => [(byte)(0.7 / 0.005), 0xFF],
            0x1C => [0x06],
            0x1F => Word(car.Seconds),
            0x21 => Word(dtcs.Any(d => d.WarningLamp) ? Math.Min(car.DistanceKm + 12, 65535) : 0),
            0x2F => [Percent(car.FuelPercent)],
            0x30 => [(byte)Math.Min(255, 3 + sinceClear / 600)],
            0x31 => Word(Math.Min(65535, 1250 + car.DistanceKm)),
            0x33 => [101],
            0x3C => Word((380 + car.Load * 4 + 40) * 10),
            0x41 => [0x00, .. Monitors(car.Seconds)[1..]],
            0x42 => Word(car.Voltage * 1000),
            0x43 => Word(car.Load * 255 / 100),
            0x44 => Word(32768),
            0x45 => [Percent(car.Throttle * 0.9)],
            0x46 => [Temp(car.AmbientC)],
            0x47 => [Percent(car.Throttle + 12)],
            0x49 => [Percent(car.Throttle + 10)],
            0x4C => [Percent(car.Throttle)],
            0x4D => Word(dtcs.Any(d => d.WarningLamp) ? 35 + car.Seconds / 60 : 0),
            0x4E => Word(Math.Min(65535, sinceClear / 60)),
            0x51 => [0x01],
            0x5A => [Percent(car.Throttle * 0.95)],
            0x5C => [Temp(car.OilC)],
            0x5E => Word(car.FuelRateLh * 20),
            0x61 => [(byte)(125 + car.Load * 0.8)],
            0x62 => [(byte)(125 + car.Load * 0.75)],
            0x63 => Word(250),
            0xA6 => [.. BitConverter.GetBytes((uint)(car.OdometerKm * 10)).Reverse()],
            _ => null,
        };
    }

    /// <summary>PID 01: MIL and confirmed-DTC count, then the readiness monitors (complete 90 s after a clear).</summary>
    private byte[] Monitors(double sinceClear)
    {
        int count = dtcs.Count(d => d.Confirmed);
        byte a = (byte)((dtcs.Any(d => d.WarningLamp) ? 0x80 : 0) | Math.Min(count, 0x7F));
        bool ready = sinceClear > 90;
        return [a, (byte)(ready ? 0x07 : 0x67), 0x65, (byte)(ready ? 0x00 : 0x65)];
    }

    private static byte[] Bitmap(IEnumerable<int> supported, int start)
    {
        var bits = new byte[4];
        foreach (int p in supported)
        {
            if (p > start && p <= start + 0x20)
            {
                int n = p - start - 1;
                bits[n / 8] |= (byte)(0x80 >> (n % 8));
            }
        }
        if (supported.Any(p => p > start + 0x20))
        {
            bits[3] |= 0x01;
        }
        return bits;
    }

    private static byte Percent(double value) => (byte)Math.Clamp(value * 255 / 100, 0, 255);

    private static byte Temp(double celsius) => (byte)Math.Clamp(celsius + 40, 0, 255);

    private static byte[] Word(double value)
    {
        int v = (int)Math.Clamp(value, 0, 65535);
        return [(byte)(v >> 8), (byte)v];
    }

    private byte[]? Mode02(byte[] request)
    {
        if (request.Length < 3)
        {
            return null;
        }
        var reply = new List<byte> { 0x42 };
        for (int i = 1; i + 1 < request.Length; i += 2)
        {
            byte pid = request[i], frame = request[i + 1];
            if (frame != 0 || freezeFrame.Count == 0)
            {
                continue;
            }
            byte[]? data = pid switch
            {
                0x00 => Bitmap(freezeFrame.Keys.Append(0x02), 0),
                0x02 => [(byte)(freezeFrameDtc >> 8), (byte)freezeFrameDtc],
                _ => freezeFrame.GetValueOrDefault(pid),
            };
            if (data != null)
            {
                reply.Add(pid);
                reply.Add(frame);
                reply.AddRange(data);
            }
        }
        return reply.Count > 1 ? [.. reply] : null;
    }

    /// <summary>
    /// Modes 03/07/0A. On CAN: 43 count [hi lo]*. On the K-line: 43 [hi lo]x3 per message, padded
    /// with 00 00, and no count byte.
    /// </summary>
    private static List<byte[]> ModeDtcs(byte answer, IEnumerable<Dtc> list, bool kLine)
    {
        var codes = list.Select(d => d.Code).ToList();
        if (!kLine)
        {
            var reply = new List<byte> { answer, (byte)codes.Count };
            foreach (int code in codes)
            {
                reply.Add((byte)(code >> 8));
                reply.Add((byte)code);
            }
            return [[.. reply]];
        }
        var messages = new List<byte[]>();
        for (int i = 0; i == 0 || i < codes.Count; i += 3)
        {
            var message = new List<byte> { answer };
            for (int j = i; j < i + 3; j++)
            {
                int code = j < codes.Count ? codes[j] : 0;
                message.Add((byte)(code >> 8));
                message.Add((byte)code);
            }
            messages.Add([.. message]);
        }
        return messages;
    }

    private List<byte[]> ClearObd()
    {
        ClearDtcs();
        return [[0x44]];
    }

    private void ClearDtcs()
    {
        dtcs.Clear();
        freezeFrame.Clear();
        freezeFrameDtc = 0;
        clearedAt = car.Seconds;
    }

    private byte[]? Mode06(byte[] request)
    {
        if (request.Length < 2 || monitorTests.Count == 0)
        {
            return null;
        }
        int mid = request[1];
        if (mid % 0x20 == 0)
        {
            return [0x46, (byte)mid, .. Bitmap(monitorTests.Keys, mid)];
        }
        return monitorTests.TryGetValue(mid, out var tests) ? [0x46, .. tests] : null;
    }

    /// <summary>
    /// Mode 09. On CAN: 49 type count data. On the K-line the data is sent 4 bytes per message:
    /// 49 type n d1 d2 d3 d4 (the VIN gets 3 leading zero bytes, as J1979 has it).
    /// </summary>
    private List<byte[]> Mode09(byte[] request, bool kLine)
    {
        if (request.Length < 2)
        {
            return [];
        }
        byte type = request[1];
        byte[]? data;
        if (type == 0)
        {
            data = Bitmap(infoTypes.Keys, 0);
        }
        else if (infoTypes.TryGetValue(type, out var value))
        {
            data = value();
        }
        else
        {
            return [];
        }
        if (!kLine)
        {
            return type == 0 ? [[0x49, 0x00, .. data]] : [[0x49, type, 0x01, .. data]];
        }
        if (type == 0x02)
        {
            data = [0, 0, 0, .. data];
        }
        var messages = new List<byte[]>();
        for (int i = 0; i < data.Length; i += 4)
        {
            messages.Add([0x49, type, (byte)(i / 4 + 1), .. data.Skip(i).Take(4).Concat(new byte[4]).Take(4)]);
        }
        return messages;
    }

    // ---- UDS / KWP2000 ----

    private List<byte[]> Session(byte[] request, bool functional)
    {
        if (request.Length < 2)
        {
            return Negative(0x10, 0x13, functional);
        }
        byte session = request[1];
        if (session is 0x01 or 0x02 or 0x03)
        {
            CurrentSession = session;
            seed = null;
            unlocked = false;
            return [[0x50, session, 0x00, 0x32, 0x01, 0xF4]];
        }
        if (session >= 0x81)
        {
            // KWP2000 sessions (81 default, 85, 89, C0, C1 ...): no timing bytes.
            CurrentSession = session;
            return [[0x50, session]];
        }
        return Negative(0x10, 0x12, functional);
    }

    private List<byte[]> Reset(byte[] request, bool functional)
    {
        if (request[1] is < 0x01 or > 0x03)
        {
            return Negative(0x11, 0x12, functional);
        }
        CurrentSession = 0x01;
        seed = null;
        return [[0x51, request[1]]];
    }

    /// <summary>
    /// 14 (J1979 style) and 14 hi mid lo (UDS) answer 54 after a pending 78; 14 hi lo (KWP)
    /// answers 54 hi lo. Every group clears all stored DTCs (not the permanent ones).
    /// </summary>
    private List<byte[]> ClearDiagnosticInformation(byte[] request)
    {
        ClearDtcs();
        return request.Length switch
        {
            1 => [[0x54]],
            3 => [[0x54, request[1], request[2]]],
            _ => Pending(0x14, [0x54]),
        };
    }

    /// <summary>KWP 17 hi lo: 57 n [hi lo status]* for that code, or for all with FF00/FFFF or no code.</summary>
    private List<byte[]> KwpStatusOfDtc(byte[] request)
    {
        int group = request.Length >= 3 ? request[1] << 8 | request[2] : 0xFF00;
        var list = group is 0xFF00 or 0xFFFF ? dtcs : dtcs.Where(d => d.Code == group).ToList();
        return [KwpList(0x57, list)];
    }

    /// <summary>KWP 18 [status group]: 58 n [hi lo status]* with every stored DTC.</summary>
    private List<byte[]> KwpDtcsByStatus() => [KwpList(0x58, dtcs)];

    private static byte[] KwpList(byte answer, IEnumerable<Dtc> list)
    {
        var reply = new List<byte> { answer, (byte)list.Count() };
        foreach (var d in list)
        {
            reply.Add((byte)(d.Code >> 8));
            reply.Add((byte)d.Code);
            reply.Add(KwpStatus(d));
        }
        return [.. reply];
    }

    /// <summary>KWP2000 status: bits 5-6 storage state (01 pending, 10 confirmed, 11 confirmed and present), bit 7 lamp.</summary>
    private static byte KwpStatus(Dtc d)
    {
        int storage = d.Confirmed ? ((d.Status & 0x01) != 0 ? 3 : 2) : 1;
        return (byte)((d.WarningLamp ? 0x80 : 0) | storage << 5);
    }

    /// <summary>UDS 19: 01 mask (count), 02 mask (59 02 FF [hi lo ftb status]*), 0A (all supported).</summary>
    private List<byte[]> ReadDtcInformation(byte[] request, bool functional)
    {
        if (request.Length < 2)
        {
            return Negative(0x19, 0x13, functional);
        }
        byte sub = request[1];
        if (sub is 0x01 or 0x02 && request.Length < 3)
        {
            return Negative(0x19, 0x13, functional);
        }
        switch (sub)
        {
            case 0x01:
                int count = dtcs.Count(d => (d.Status & request[2]) != 0);
                return [[0x59, 0x01, 0xFF, 0x01, (byte)(count >> 8), (byte)count]];
            case 0x02:
            case 0x0A:
                var reply = new List<byte> { 0x59, sub, 0xFF };
                foreach (var d in dtcs.Where(d => sub == 0x0A || (d.Status & request[2]) != 0))
                {
                    reply.AddRange([(byte)(d.Code >> 8), (byte)d.Code, d.FailureType, d.Status]);
                }
                return [[.. reply]];
            default:
                return Negative(0x19, 0x12, functional);
        }
    }

    /// <summary>
    /// 22 did [did...]: 62 did data for each. Stored DIDs, F190 (VIN) and, on OBD units, F4xx
    /// (the mode 01 PID xx data) and F8xx (the mode 09 info type xx data).
    /// </summary>
    private List<byte[]> ReadDataByIdentifier(byte[] request, bool functional)
    {
        if (request.Length < 3 || request.Length % 2 == 0)
        {
            return Negative(0x22, 0x13, functional);
        }
        var reply = new List<byte> { 0x62 };
        for (int i = 1; i + 1 < request.Length; i += 2)
        {
            int did = request[i] << 8 | request[i + 1];
            byte[]? data = did switch
            {
                0xF190 => Car.Ascii(car.Vin, 17),
                >= 0xF400 and <= 0xF4FF when Obd => Pid(did & 0xFF),
                >= 0xF800 and <= 0xF8FF when Obd => infoTypes.TryGetValue(did & 0xFF, out var info) ? info() : null,
                _ => dids.GetValueOrDefault(did),
            };
            if (data == null)
            {
                return Negative(0x22, 0x31, functional);
            }
            reply.Add(request[i]);
            reply.Add(request[i + 1]);
            reply.AddRange(data);
        }
        return [[.. reply]];
    }

    /// <summary>
    /// 2E did data: stored when the DID is writable (any stored DID outside the F180-F19F
    /// identification range) and the length matches; 6E did after a pending 78.
    /// </summary>
    private List<byte[]> WriteDataByIdentifier(byte[] request)
    {
        if (request.Length < 4)
        {
            return Negative(0x2E, 0x13);
        }
        int did = request[1] << 8 | request[2];
        if (!writableDids.Contains(did))
        {
            return Negative(0x2E, 0x31);
        }
        byte[] value = request[3..];
        if (value.Length != dids[did].Length)
        {
            return Negative(0x2E, 0x13);
        }
        if (LoginCode != null && !unlocked)
        {
            return Negative(0x2E, 0x33);
        }
        dids[did] = value;
        return Pending(0x2E, [0x6E, request[1], request[2]]);
    }

    /// <summary>
    /// 27 odd: 67 sf seed; 27 even: 67 sf when the unit has a login code and the key is seed +
    /// code, else 7F 27 35 (24 without a seed first).
    /// </summary>
    private List<byte[]> SecurityAccess(byte[] request, bool functional)
    {
        if (request.Length < 2)
        {
            return Negative(0x27, 0x13, functional);
        }
        byte sub = request[1];
        if (sub % 2 == 1)
        {
            seed = new byte[4];
            Random.Shared.NextBytes(seed);
            return [[0x67, sub, .. seed]];
        }
        bool hadSeed = seed != null;
        if (hadSeed && LoginCode != null && request.Length == 6)
        {
            uint expected = (uint)(seed![0] << 24 | seed[1] << 16 | seed[2] << 8 | seed[3]) + (uint)LoginCode.Value;
            uint key = (uint)(request[2] << 24 | request[3] << 16 | request[4] << 8 | request[5]);
            seed = null;
            unlocked = key == expected;
            return unlocked ? [[0x67, sub]] : Negative(0x27, 0x35, functional);
        }
        seed = null;
        return Negative(0x27, hadSeed ? (byte)0x35 : (byte)0x24, functional);
    }

    /// <summary>31 01/02/03 rid [options]: 71 sf rid (01 adds status 00), after a pending 78.</summary>
    private List<byte[]> RoutineControl(byte[] request)
    {
        if (request.Length < 4)
        {
            return Negative(0x31, 0x13);
        }
        byte sub = request[1];
        if (sub is < 0x01 or > 0x03)
        {
            return Negative(0x31, 0x12);
        }
        byte[] answer = sub == 0x01 ? [0x71, sub, request[2], request[3], 0x00] : [0x71, sub, request[2], request[3]];
        return Pending(0x31, answer);
    }

    private static List<byte[]> TesterPresent(byte[] request, bool functional)
    {
        if (request.Length == 1)
        {
            return [[0x7E]];
        }
        return request[1] switch
        {
            0x00 => [[0x7E, 0x00]],
            0x80 => [],
            _ => Negative(0x3E, 0x12, functional),
        };
    }

    // ---- SSM (Subaru Select Monitor, 3-byte addresses) ----

    private static int Address(byte[] request, int at) => request[at] << 16 | request[at + 1] << 8 | request[at + 2];

    /// <summary>A0 00 addr(3) n: E0 and the n+1 bytes from addr; 7F A0 31 outside the unit's memory.</summary>
    private List<byte[]> SsmReadBlock(byte[] request)
    {
        if (request.Length != 6)
        {
            return Negative(0xA0, 0x13);
        }
        byte[]? data = ReadMemory(Address(request, 2), request[5] + 1);
        return data == null ? Negative(0xA0, 0x31) : [[0xE0, .. data]];
    }

    /// <summary>A8 00 addr(3) [addr(3)...]: E8 and one byte per address.</summary>
    private List<byte[]> SsmReadAddresses(byte[] request)
    {
        if (request.Length < 5 || (request.Length - 2) % 3 != 0)
        {
            return Negative(0xA8, 0x13);
        }
        var reply = new List<byte> { 0xE8 };
        for (int i = 2; i < request.Length; i += 3)
        {
            if (!memory.TryGetValue(Address(request, i), out byte value))
            {
                return Negative(0xA8, 0x31);
            }
            reply.Add(value);
        }
        return [[.. reply]];
    }

    /// <summary>B0 addr(3) data: stored where the unit has memory; F0 and the data written.</summary>
    private List<byte[]> SsmWriteBlock(byte[] request)
    {
        if (request.Length < 5)
        {
            return Negative(0xB0, 0x13);
        }
        int address = Address(request, 1);
        byte[] data = request[4..];
        if (ReadMemory(address, data.Length) == null)
        {
            return Negative(0xB0, 0x31);
        }
        SetMemory(address, data);
        return [[0xF0, .. data]];
    }

    /// <summary>B8 addr(3) byte: F8 and the byte written.</summary>
    private List<byte[]> SsmWriteAddress(byte[] request)
    {
        if (request.Length != 5)
        {
            return Negative(0xB8, 0x13);
        }
        int address = Address(request, 1);
        if (!memory.ContainsKey(address))
        {
            return Negative(0xB8, 0x31);
        }
        memory[address] = request[4];
        return [[0xF8, request[4]]];
    }

    // ---- KWP2000 local identifiers ----

    /// <summary>21 lid: 61 lid data.</summary>
    private List<byte[]> ReadLocalIdentifier(byte[] request, bool functional)
    {
        if (request.Length != 2)
        {
            return Negative(0x21, 0x13, functional);
        }
        return localIds.TryGetValue(request[1], out var data) ? [[0x61, request[1], .. data]] : Negative(0x21, 0x31, functional);
    }

    /// <summary>
    /// 3B lid data: stored when the identifier exists and the length matches; 7B lid. An
    /// identifier made of 4-byte records (the tyre IDs) also takes one record: 3B lid n data(4),
    /// n from 1, which fits a single CAN frame.
    /// </summary>
    private List<byte[]> WriteLocalIdentifier(byte[] request)
    {
        if (request.Length < 3)
        {
            return Negative(0x3B, 0x13);
        }
        if (!localIds.TryGetValue(request[1], out var old))
        {
            return Negative(0x3B, 0x31);
        }
        if (request.Length == 7 && old.Length % 4 == 0 && old.Length > 4)
        {
            int record = request[2] - 1;
            if (record < 0 || record >= old.Length / 4)
            {
                return Negative(0x3B, 0x31);
            }
            request[3..].CopyTo(old, record * 4);
            return [[0x7B, request[1]]];
        }
        if (old.Length != request.Length - 2)
        {
            return Negative(0x3B, 0x13);
        }
        localIds[request[1]] = request[2..];
        return [[0x7B, request[1]]];
    }

    public byte[]? ReadLocalId(int lid)
    {
        lock (car.SyncRoot) return localIds.TryGetValue(lid, out var value) ? (byte[])value.Clone() : null;
    }
}
