using CarScannerMaui.OBD2;

namespace CarScannerMaui.DTC
{
    /// <summary>
    /// One trouble-code command of the wizard: the service bytes sent to every unit (the OBD
    /// functional address). Reads: J1979 03 stored, 07 pending, 0A permanent; KWP2000 17/18; UDS 19.
    /// Clears: J1979 04, KWP2000/UDS 14, routine control 31.
    /// </summary>
    public abstract class DTCModeCommand
    {
        /// <summary>
        /// The protocol may be null and is copied onto every request as it is.
        /// </summary>
        protected DTCModeCommand(OBDProtocol? protocol, string command, bool clears = false)
        {
            Protocol = protocol;
            Command = command;
            Clears = clears;
        }

        public OBDProtocol? Protocol { get; }
        public string Command { get; }
        public bool Clears { get; }

        /// <summary>
        /// Each call builds a new request named after the concrete class (for example MODE07BMW),
        /// sent with a single try.
        /// </summary>
        public OBDRequest CreateRequest() => new(Command, GetType().Name)
        {
            MAX_TRY_COUNT = 1,
            IsResponseExpected = false,
            Protocol = Protocol,
            DataType = TypeOfData.DTC,
        };
    }
}

namespace CarScannerMaui.OBD2
{
    using CarScannerMaui.DTC;

    /// <summary>
    /// Each string is the hex request. For example, "1902FF" is UDS 19 sub-function 02 with status
    /// mask FF.
    /// </summary>
    public sealed class MODE03(OBDProtocol? p) : DTCModeCommand(p, "03");
    public sealed class MODE03B(OBDProtocol? p) : DTCModeCommand(p, "1902FF");
    public sealed class MODE07(OBDProtocol? p) : DTCModeCommand(p, "07");
    public sealed class MODE07BMW(OBDProtocol? p) : DTCModeCommand(p, "190204");
    public sealed class MODE071C08(OBDProtocol? p) : DTCModeCommand(p, "190208");
    public sealed class MODE0A(OBDProtocol? p) : DTCModeCommand(p, "0A");
    public sealed class MODE1CGMS(OBDProtocol? p) : DTCModeCommand(p, "19028F");
    public sealed class MODE1C08(OBDProtocol? p) : DTCModeCommand(p, "190209");
    public sealed class MODE17BMW(OBDProtocol? p) : DTCModeCommand(p, "17FF00");
    public sealed class MODE18BMW(OBDProtocol? p) : DTCModeCommand(p, "1802FF00");
    public sealed class MODE18EEPADV(OBDProtocol? p) : DTCModeCommand(p, "1800FF00");
    public sealed class MODE19MERC(OBDProtocol? p) : DTCModeCommand(p, "19020C");
    public sealed class MODE19F(OBDProtocol? p) : DTCModeCommand(p, "190AFF");
    public sealed class MODE19PFMUT(OBDProtocol? p) : DTCModeCommand(p, "190280");
    /// <summary>
    /// From here on the commands are built with clears: true. All the reads above keep the default
    /// of false.
    /// </summary>
    public sealed class MODE04(OBDProtocol? p) : DTCModeCommand(p, "04", clears: true);
    public sealed class MODE04BMW(OBDProtocol? p) : DTCModeCommand(p, "14FFFFFF", clears: true);
    public sealed class MODE08(OBDProtocol? p) : DTCModeCommand(p, "14FF00", clears: true);
    public sealed class MODE08BMW(OBDProtocol? p) : DTCModeCommand(p, "14FFFF", clears: true);
    public sealed class MODE081C04(OBDProtocol? p) : DTCModeCommand(p, "14", clears: true);
    public sealed class MODE0ABMW(OBDProtocol? p) : DTCModeCommand(p, "1400", clears: true);
    public sealed class MODE1C04(OBDProtocol? p) : DTCModeCommand(p, "14FF", clears: true);
    public sealed class MODE1CDMS(OBDProtocol? p) : DTCModeCommand(p, "14FFFF00", clears: true);
    public sealed class MODE31DENSO(OBDProtocol? p) : DTCModeCommand(p, "3101FF00", clears: true);
}
