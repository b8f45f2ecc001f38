// Stand-in for a control unit of a BMW car behind its central gateway (ZGW): holds the unit's
// identification, software version key (SVK), coding, trouble codes and feature enable codes (FSC),
// and answers the UDS requests the feature installer sends. Changes (cleared DTCs, stored FSCs,
// fingerprint, session) last until the program ends.
using System.Buffers.Binary;
using System.Net;
using System.Security.Cryptography;
using System.Text;

namespace HsfzGateway;

/// <summary>One software version key entry: process class, software id, branch, major, minor.</summary>
public readonly record struct SvkEntry(byte ProcessClass, uint SoftwareId, byte Branch, byte Major, byte Minor);

/// <summary>A diagnostic trouble code (3 bytes) and its status byte.</summary>
public readonly record struct Dtc(int Code, byte Status);

public sealed class Ecu
{
    /// <summary>How long a unit stays silent after an ECU reset.</summary>
    public const int ResetSilenceMs = 3000;

    /// <summary>How long a slow service takes between its response-pending frame and its answer.</summary>
    public const int PendingDelayMs = 100;

    /// <summary>Fewest bytes a feature enable code must have to be stored.</summary>
    public const int MinFscLength = 8;

    readonly object _gate = new();
    readonly Dictionary<ushort, byte[]> _data;
    readonly List<Dtc> _dtcs;
    readonly SortedDictionary<ushort, byte> _features;
    readonly Dictionary<ushort, byte[]> _fscs = [];
    byte _session = 0x01;
    long _silentUntil;
    byte[]? _fingerprint;

    Ecu(byte address, string name, string vin, byte[] programmingDate, SvkEntry[] svk, Dictionary<ushort, byte[]> data, Dtc[] dtcs, ushort[] features)
    {
        Address = address;
        Name = name;
        Vin = vin;
        ProgrammingDate = programmingDate;
        Svk = svk;
        _data = data;
        _data[0xF190] = Encoding.ASCII.GetBytes(vin);
        _data[0x37FE] = SHA256.HashData(_data[0x3000].Concat(_data[0x3001]).ToArray());
        _dtcs = [.. dtcs];
        _features = new SortedDictionary<ushort, byte>(features.ToDictionary(f => f, _ => (byte)0x00));
    }

    /// <summary>The unit's diagnostic address.</summary>
    public byte Address { get; }

    public string Name { get; }

    public string Vin { get; }

    /// <summary>The SVK's programming date, 3 BCD bytes YY MM DD.</summary>
    public byte[] ProgrammingDate { get; }

    public IReadOnlyList<SvkEntry> Svk { get; }

    /// <summary>The active diagnostic session: 01 default, 02 programming, 03 extended.</summary>
    public byte DiagnosticSession
    {
        get { lock (_gate) return _session; }
    }

    /// <summary>True while the unit is restarting after an ECU reset and answers nothing.</summary>
    public bool IsSilent
    {
        get { lock (_gate) return Environment.TickCount64 < _silentUntil; }
    }

    /// <summary>The last fingerprint written with 2E F15A, or null.</summary>
    public byte[]? Fingerprint
    {
        get { lock (_gate) return _fingerprint?.ToArray(); }
    }

    /// <summary>The trouble codes currently stored (status not 00); ClearDTC empties it.</summary>
    public IReadOnlyList<Dtc> Dtcs
    {
        get { lock (_gate) return _dtcs.Where(d => d.Status != 0).ToList(); }
    }

    /// <summary>Per feature id: 00 = no FSC, 01 = valid FSC stored.</summary>
    public IReadOnlyDictionary<ushort, byte> FeatureStatus
    {
        get { lock (_gate) return new Dictionary<ushort, byte>(_features); }
    }

    /// <summary>The FSC bytes stored per feature id.</summary>
    public IReadOnlyDictionary<ushort, byte[]> StoredFsc
    {
        get { lock (_gate) return _fscs.ToDictionary(p => p.Key, p => p.Value.ToArray()); }
    }

    internal static Ecu CreateGateway(string vin) => new(
        0x10, "ZGW", vin, [0x24, 0x03, 0x15],
        [
            new(0x01, 0x00001F2A, 1, 2, 0),
            new(0x06, 0x00001F2B, 2, 4, 1),
            new(0x08, 0x00001F2C, 3, 10, 2),
            new(0x05, 0x00001F2D, 4, 1, 3),
        ],
        new()
        {
            [0x8000] = Convert.FromHexString("5A4757000010A1B2C3D4E5F601020304"),
            [0xF18C] = Encoding.ASCII.GetBytes("ZGW23A0001234"),
            [0xF18B] = [0x23, 0x02, 0x14],
            [0xF150] = [0x00, 0x0F, 0x21],
            [0x3000] = [0x01, 0x02, 0x00, 0x10, 0xFF, 0x00, 0xA1, 0x00],
            [0x3001] = [0x00, 0x00, 0x05, 0x01],
            [0x3F06] = Encoding.ASCII.GetBytes("G20 0317 S205A S2VBA S302A S6AKA"),
            [0x2504] = [0x00, 0x32, 0x01, 0xF4, 0x00, 0x0A],
        },
        [new(0x801C20, 0x2C), new(0xE1B402, 0x08)],
        [0x00A1, 0x00A2]);

    internal static Ecu CreateBody(string vin) => new(
        0x40, "BDC", vin, [0x23, 0x11, 0x02],
        [
            new(0x01, 0x000027A0, 1, 0, 1),
            new(0x06, 0x000027A1, 5, 2, 0),
            new(0x08, 0x000027A2, 7, 20, 4),
            new(0x05, 0x000027A3, 2, 3, 1),
        ],
        new()
        {
            [0x8000] = Convert.FromHexString("42444300004011223344556677889900"),
            [0xF18C] = Encoding.ASCII.GetBytes("BDC23B0005678"),
            [0xF18B] = [0x22, 0x11, 0x30],
            [0xF150] = [0x00, 0x0A, 0x42],
            [0x3000] = [0x11, 0x22, 0x33, 0x44, 0x55, 0x66],
            [0x3001] = [0x0A, 0x0B, 0x0C, 0x0D, 0x0E, 0x0F, 0x10, 0x11],
            [0x3F06] = Encoding.ASCII.GetBytes("G20 0317 S205A S2VBA S302A S6AKA"),
            [0x2504] = [0x00, 0x32, 0x01, 0xF4, 0x00, 0x0A],
        },
        [new(0x9C8A10, 0x09)],
        [0x0120, 0x0121]);

    /// <summary>
    /// Answers one UDS request through send: for a slow service a response-pending frame first, then
    /// the answer. Sends nothing while silent after a reset, or when the request asks for no answer.
    /// </summary>
    internal async Task HandleAsync(byte[] request, IPAddress local, Func<byte[], Task> send, CancellationToken cancel)
    {
        if (IsSilent || request.Length == 0)
            return;

        var sid = request[0];
        if (sid == 0x11 || sid == 0x31 || (sid == 0x2E && request.Length >= 3 && request[1] == 0x25 && request[2] == 0x03))
        {
            await send([0x7F, sid, 0x78]);
            await Task.Delay(PendingDelayMs, cancel);
        }

        byte[]? answer;
        lock (_gate)
            answer = Answer(request, local);
        if (answer == null)
            return;
        await send(answer);

        if (answer[0] == 0x51)
        {
            lock (_gate)
                _silentUntil = Environment.TickCount64 + ResetSilenceMs;
        }
    }

    byte[]? Answer(byte[] r, IPAddress local)
    {
        var sid = r[0];
        switch (sid)
        {
            case 0x10: // DiagnosticSessionControl
                if (r.Length != 2) return Nrc(sid, 0x13);
                if (r[1] < 0x01 || r[1] > 0x03) return Nrc(sid, 0x12);
                _session = r[1];
                return [0x50, r[1], 0x00, 0x32, 0x01, 0xF4];

            case 0x11: // ECUReset
                if (r.Length != 2) return Nrc(sid, 0x13);
                if (r[1] != 0x01) return Nrc(sid, 0x12);
                _session = 0x01;
                return [0x51, 0x01];

            case 0x14: // ClearDiagnosticInformation
                if (r.Length != 4) return Nrc(sid, 0x13);
                if (r[1] != 0xFF || r[2] != 0xFF || r[3] != 0xFF) return Nrc(sid, 0x31);
                for (int i = 0; i < _dtcs.Count; i++)
                    _dtcs[i] = _dtcs[i] with { Status = 0x00 };
                return [0x54];

            case 0x19: // ReadDTCInformation
                if (r.Length < 2) return Nrc(sid, 0x13);
                if (r[1] == 0x02)
                {
                    if (r.Length != 3) return Nrc(sid, 0x13);
                    return DtcList(0x02, _dtcs.Where(d => (d.Status & r[2]) != 0));
                }
                if (r[1] == 0x0A)
                {
                    if (r.Length != 2) return Nrc(sid, 0x13);
                    return DtcList(0x0A, _dtcs);
                }
                return Nrc(sid, 0x12);

            case 0x22: // ReadDataByIdentifier
                if (r.Length != 3) return Nrc(sid, 0x13);
                var did = BinaryPrimitives.ReadUInt16BigEndian(r.AsSpan(1));
                var value = ReadDid(did, local);
                return value == null ? Nrc(sid, 0x31) : [0x62, r[1], r[2], .. value];

            case 0x27: // SecurityAccess: seeds are given, keys are always refused
                if (r.Length < 2) return Nrc(sid, 0x13);
                if (r[1] == 0x12) return Nrc(sid, 0x35);
                if (r[1] != 0x11) return Nrc(sid, 0x12);
                if (r.Length != 6) return Nrc(sid, 0x13);
                return [0x67, 0x11, .. RandomNumberGenerator.GetBytes(4)];

            case 0x28: // CommunicationControl
                if (r.Length != 3) return Nrc(sid, 0x13);
                if (r[1] > 0x03) return Nrc(sid, 0x12);
                return [0x68, r[1]];

            case 0x2E: // WriteDataByIdentifier
                if (r.Length < 3) return Nrc(sid, 0x13);
                if (r[1] == 0xF1 && r[2] == 0x5A)
                {
                    if (r.Length < 4) return Nrc(sid, 0x13);
                    _fingerprint = r[3..];
                    return [0x6E, 0xF1, 0x5A];
                }
                if (r[1] == 0x25 && r[2] == 0x03)
                {
                    if (r.Length < 5) return Nrc(sid, 0x13);
                    var feature = BinaryPrimitives.ReadUInt16BigEndian(r.AsSpan(3));
                    if (!_features.ContainsKey(feature)) return Nrc(sid, 0x31);
                    if (r.Length - 5 < MinFscLength) return Nrc(sid, 0x13);
                    _fscs[feature] = r[5..];
                    _features[feature] = 0x01;
                    return [0x6E, 0x25, 0x03];
                }
                return Nrc(sid, 0x31);

            case 0x31: // RoutineControl
                if (r.Length < 4) return Nrc(sid, 0x13);
                if (r[1] != 0x01) return Nrc(sid, 0x12);
                return [0x71, 0x01, r[2], r[3]];

            case 0x3E: // TesterPresent; 80 asks for no answer
                if (r.Length != 2) return Nrc(sid, 0x13);
                if (r[1] == 0x80) return null;
                if (r[1] != 0x00) return Nrc(sid, 0x12);
                return [0x7E, 0x00];

            case 0x85: // ControlDTCSetting
                if (r.Length < 2) return Nrc(sid, 0x13);
                if (r[1] != 0x01 && r[1] != 0x02) return Nrc(sid, 0x12);
                return [0xC5, r[1]];

            default:
                return Nrc(sid, 0x11);
        }
    }

    byte[]? ReadDid(ushort did, IPAddress local)
    {
        switch (did)
        {
            case 0xF101: // SVK: version, programming dependencies, count, date, entries
                var svk = new List<byte> { 0x01, 0x01, (byte)(Svk.Count >> 8), (byte)Svk.Count };
                svk.AddRange(ProgrammingDate);
                foreach (var e in Svk)
                {
                    svk.Add(e.ProcessClass);
                    svk.AddRange([(byte)(e.SoftwareId >> 24), (byte)(e.SoftwareId >> 16), (byte)(e.SoftwareId >> 8), (byte)e.SoftwareId]);
                    svk.AddRange([e.Branch, e.Major, e.Minor]);
                }
                return [.. svk];
            case 0xF100: // session state: active session, 81 = application running, 2 reserved bytes
                return [_session, 0x81, 0x00, 0x00];
            case 0xF186:
                return [_session];
            case 0x172A: // IP config: address mode 00, then address, mask and router of the link the tester uses
                return [0x00, .. local.MapToIPv4().GetAddressBytes(), 0xFF, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00];
            case 0x2502: // FSC status: per feature, id (2 bytes) and status
                var status = new List<byte>();
                foreach (var (feature, state) in _features)
                    status.AddRange([(byte)(feature >> 8), (byte)feature, state]);
                return [.. status];
            default:
                return _data.TryGetValue(did, out var value) ? value : null;
        }
    }

    static byte[] DtcList(byte subFunction, IEnumerable<Dtc> dtcs)
    {
        var answer = new List<byte> { 0x59, subFunction, 0xFF };
        foreach (var d in dtcs)
            answer.AddRange([(byte)(d.Code >> 16), (byte)(d.Code >> 8), (byte)d.Code, d.Status]);
        return [.. answer];
    }

    static byte[] Nrc(byte sid, byte code) => [0x7F, sid, code];
}
