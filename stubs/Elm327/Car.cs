// Stand-in for the car behind an ELM327 adapter: its ECUs, a repeating drive cycle whose values
// move over time, and the frames it broadcasts on the CAN bus.
using System.Diagnostics;
using System.Text;

namespace Elm327;

/// <summary>
/// A diagnostic trouble code held by an ECU: the 2-byte SAE code, the UDS failure-type byte and the
/// UDS status byte (0x01 test failed, 0x04 pending, 0x08 confirmed, 0x80 warning lamp).
/// </summary>
public sealed record Dtc(int Code, byte FailureType, byte Status)
{
    /// <summary>SAE form, e.g. 0x0301 gives "P0301" and 0xC155 gives "U0155".</summary>
    public string Text => "PCBU"[(Code >> 14) & 3] + ((Code >> 12) & 3).ToString() + (Code & 0xFFF).ToString("X3");

    public bool Confirmed => (Status & 0x08) != 0;
    public bool Pending => (Status & 0x04) != 0;
    public bool WarningLamp => (Status & 0x80) != 0;

    public override string ToString() => $"{Text} ftb {FailureType:X2} status {Status:X2}";
}

/// <summary>
/// The simulated car. All request handling runs under <see cref="SyncRoot"/>; the read accessors
/// on <see cref="Ecu"/> take the same lock.
/// </summary>
public sealed class Car
{
    public const string DefaultVin = "LS5A3DBE5KA000123";
    private const double CycleSeconds = 120;
    private const double FuelStartPercent = 62;
    private const double OdometerStartKm = 48213.4;

    private readonly Stopwatch clock = Stopwatch.StartNew();
    private double lastUpdate;

    public Car(string vin = DefaultVin)
    {
        Vin = vin;
        var engine = Ecu.Engine(this);
        var transmission = Ecu.Transmission(this);
        Ecus =
        [
            engine,
            transmission,
            // Adaptation channels: 2A10 service interval (km / 100), 2A11 daytime running lights;
            // 2A20 the tyre-pressure (RKDS) dataset, its last byte the 8-bit sum of the others
            // (byte 0: bit 0 individual mode, bit 1 comfort mode); writes need the login 20103.
            Ecu.Brand(this, "Instrument cluster", 0x714, 0x77E, 0x36, "CL", [new Dtc(0xC155, 0x00, 0x08)],
                new() { [0x0600] = Bytes("00 0B 13 20 01 04 00 00"), [0x2A10] = Bytes("00 96"), [0x2A11] = Bytes("01"),
                    [0x2A20] = Bytes("01 24 26 2A 2C 30 32 03") }, 20103),
            // Front camera (VAG unit A5): 2A30 high beam assist, 2A31 lane assist in traffic jams;
            // writes need the login 20103.
            Ecu.Brand(this, "Front camera", 0x74F, 0x7B9, null, "A5", [],
                new() { [0x0600] = Bytes("00 00 02"), [0x2A30] = Bytes("01"), [0x2A31] = Bytes("00") }, 20103),
            Ecu.Brand(this, "Body controller front (Changan 723/7A3)", 0x723, 0x7A3, null, "BCM",
                [new Dtc(0x9318, 0x16, 0x09), new Dtc(0xD001, 0x00, 0x08)],
                new() { [0x0600] = Bytes("1A 04 00 7F 02 00"), [0xF1A0] = Bytes("03 01 01 00") }),
            Ecu.Brand(this, "Seat controller (Changan 724/7A4)", 0x724, 0x7A4, null, "SCM", [],
                new() { [0x0600] = Bytes("01 00 03") }),
            Ecu.Brand(this, "Air bag controller (Changan 726/7A6)", 0x726, 0x7A6, null, "SRS",
                [new Dtc(0x9001, 0x13, 0x08), new Dtc(0xC151, 0x00, 0x2C)],
                new() { [0x0600] = Bytes("05 01 00 00") }),
            Ecu.Brand(this, "Body controller rear (Changan 75B/79B)", 0x75B, 0x79B, null, "RBCM",
                [new Dtc(0x9A21, 0x11, 0x08)],
                new() { [0x0600] = Bytes("00 12 00 01 00") }),
            Ecu.TyrePressure(this),
            // The gateway's installation list (0F01): pairs of unit address and whether it is
            // expected to be fitted (01 engine, 02 transmission, 17 cluster, 65 tyre pressure,
            // 44 steering assist, which this car does not answer for, and 09, not expected).
            Ecu.Brand(this, "Gateway", 0x710, 0x77A, null, "GW", [],
                new() { [0x0F01] = Bytes("01 01 02 01 17 01 65 01 44 01 09 00") }),
        ];
    }

    public string Vin { get; }

    public IReadOnlyList<Ecu> Ecus { get; }

    public object SyncRoot { get; } = new();

    /// <summary>Seconds since the engine started (the emulator was created).</summary>
    public double Seconds => clock.Elapsed.TotalSeconds;

    /// <summary>Kilometres driven since start, integrated from the speed profile.</summary>
    public double DistanceKm { get; private set; }

    public Ecu? FindEcu(string name) => Ecus.FirstOrDefault(e => e.Name.StartsWith(name, StringComparison.OrdinalIgnoreCase));

    // Drive cycle (repeats every 120 s): idle 0-15 s, accelerate to 90 km/h until 35 s, cruise
    // until 75 s, brake to 0 until 95 s, idle to 120 s.
    public double SpeedAt(double t)
    {
        double c = t % CycleSeconds;
        if (c < 15) return 0;
        if (c < 35) return (c - 15) / 20 * 90;
        if (c < 75) return 90 + 2 * Math.Sin(c);
        if (c < 95) return (95 - c) / 20 * 90;
        return 0;
    }

    public double Speed => SpeedAt(Seconds);

    public double Rpm
    {
        get
        {
            double t = Seconds;
            double speed = SpeedAt(t);
            double wobble = 25 * Math.Sin(t * 7.3) + 10 * Math.Sin(t * 2.1);
            if (speed < 1) return 780 + wobble;
            // Gears change every 25 km/h, so rpm saw-tooths while accelerating.
            double inGear = speed % 25 / 25;
            return Math.Max(900, 1300 + 1700 * inGear + speed * 8) + wobble;
        }
    }

    public bool Accelerating
    {
        get
        {
            double c = Seconds % CycleSeconds;
            return c >= 15 && c < 35;
        }
    }

    public double Throttle => Accelerating ? 38 + 6 * Math.Sin(Seconds) : Speed > 1 ? 14 + 2 * Math.Sin(Seconds) : 3.5;

    public double Load => Accelerating ? 62 + 5 * Math.Sin(Seconds) : Speed > 1 ? 31 + 3 * Math.Sin(Seconds) : 19;

    public double CoolantC => 20 + 70 * (1 - Math.Exp(-Seconds / 150));

    public double OilC => 20 + 75 * (1 - Math.Exp(-Seconds / 250));

    public double IntakeC => 24 + 8 * (1 - Math.Exp(-Seconds / 300));

    public double AmbientC => 22;

    public double FuelPercent => Math.Max(5, FuelStartPercent - Seconds * 0.002);

    public double MafGs => Rpm * Load / 100 * 0.02;

    public double MapKpa => 25 + Load * 0.75;

    public double Voltage => 14.1 + 0.08 * Math.Sin(Seconds / 3);

    public double FuelRateLh => MafGs * 3600 / 14.7 / 740;

    public double OdometerKm => OdometerStartKm + DistanceKm;

    /// <summary>Advances the distance integral to now (called before each answer).</summary>
    public void Update()
    {
        double now = Seconds;
        while (lastUpdate < now)
        {
            double step = Math.Min(0.25, now - lastUpdate);
            DistanceKm += SpeedAt(lastUpdate + step / 2) * step / 3600;
            lastUpdate += step;
        }
    }

    /// <summary>
    /// The 11-bit frames the car broadcasts, as seen by ATMA: engine (0C9: rpm, throttle), speed
    /// (3E9) and temperatures (4C1).
    /// </summary>
    public List<(int Id, byte[] Data)> BroadcastFrames()
    {
        lock (SyncRoot)
        {
            int rpm = (int)(Rpm * 4);
            int speed = (int)(Speed * 100);
            return
            [
                (0x0C9, [0x80, (byte)(rpm >> 8), (byte)rpm, (byte)(Throttle * 2.55), 0x00, 0x00, 0x00, 0x00]),
                (0x3E9, [(byte)(speed >> 8), (byte)speed, (byte)(speed >> 8), (byte)speed, 0x00, 0x00, 0x00, 0x00]),
                (0x4C1, [(byte)(CoolantC + 40), (byte)(IntakeC + 40), (byte)(OilC + 40), (byte)(FuelPercent * 2.55), 0x00, 0x00, 0x00, 0x00]),
            ];
        }
    }

    internal static byte[] Bytes(string hex) => Convert.FromHexString(hex.Replace(" ", ""));

    internal static byte[] Ascii(string text, int length)
    {
        var bytes = new byte[length];
        Encoding.ASCII.GetBytes(text, 0, Math.Min(text.Length, length), bytes, 0);
        return bytes;
    }
}
