using System.Net;
using System.Net.Sockets;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Globalization;

using Microsoft.Maui.Storage;
using Microsoft.Extensions.Logging;

using FeatureInstaller.Models;

namespace FeatureInstaller.Services;

/// <summary>
/// Class providing a simple interface to communicate with
/// an OpenTelnet server that is proxying communications to a CAN bus ECU.
/// </summary>
public partial class UdsService: IDisposable, IAsyncDisposable
{
    /// <summary>
    /// Read a software version key (SVK) from the ECU
    /// </summary>
    public static readonly ReadOnlyMemory<byte> ReadCurrentSvkMessage = new byte[] { 0x22, 0xF1, 0x01 };

    /// <summary>
    /// Read the VIN (vehicle identification number)
    /// </summary>
    public static readonly ReadOnlyMemory<byte> ReadVinMessage = new byte[] { 0x22, 0xF1, 0x90 };

    /// <summary>
    /// Read the ECU IP configuration
    /// </summary>
    public readonly static ReadOnlyMemory<byte> ReadIpConfigMessage = new byte[] { 0x22, 0x17, 0x2A };

    /// <summary>
    /// Read the alternate ECU IP data
    /// </summary>
    public readonly static ReadOnlyMemory<byte> ReadAltIpConfigMessage = new byte[] { 0x31, 0x01, 0xFD, 0xAD };

    /// <summary>
    /// Read the ECU UID
    /// </summary>
    public static readonly ReadOnlyMemory<byte> ReadEcuUidMessage = new byte[] { 0x22, 0x80, 0x00 };

    /// <summary>
    /// Set the diagnostic session state to Extended
    /// </summary>
    public static readonly ReadOnlyMemory<byte> SetExtendedDiagnosticSessionMessage = new byte[] { 0x10, 0x03 };

    /// <summary>
    /// Set the ECU energy mode state to flash mode
    /// </summary>
    public static readonly ReadOnlyMemory<byte> ActivateFlashModeMessage = new byte[] { 0x31, 0x01, 0x0F, 0x0C, 0x03 };

    /// <summary>
    /// Set the ECU to extended mode
    /// </summary>
    public static readonly ReadOnlyMemory<byte> SetExtendedModeMessage = new byte[] { 0x31, 0x01, 0x10, 0x03, 0x01 };

    /// <summary>
    /// Set the ECU diagnostic state to default
    /// </summary>
    public static readonly ReadOnlyMemory<byte> SetDefaultSessionMessage = new byte[] { 0x10, 0x01 };

    /// <summary>
    /// Set the ECU energy mode to programming mode
    /// </summary>
    public static readonly ReadOnlyMemory<byte> ActivateProgrammingModeMessage = new byte[] { 0x31, 0x01, 0x10, 0x0E };

    /// <summary>
    /// Request a full reset of the control unit
    /// </summary>
    public static readonly ReadOnlyMemory<byte> EcuHardResetMessage = new byte[] { 0x11, 0x01 };

    /// <summary>
    /// Set the diagnostic state of the control unit to programming mode
    /// </summary>
    public static readonly ReadOnlyMemory<byte> SetProgrammingSessionMessage = new byte[] { 0x10, 0x02 };

    /// <summary>
    /// Read the active diagnostic session
    /// </summary>
    public static readonly ReadOnlyMemory<byte> ReadActiveDiagnosticSessionMessage = new byte[] { 0x22, 0xF1, 0x86 };

    /// <summary>
    /// Read the session state of the control unit.
    /// </summary>
    public static readonly ReadOnlyMemory<byte> ReadActiveSessionStateMessage = new byte[] { 0x22, 0xF1, 0x00 };

    /// <summary>
    /// Set the autonomously activated telegram type to default.
    /// </summary>
    public static readonly ReadOnlyMemory<byte> SetDefaultBusMessage = new byte[] { 0x31, 0x01, 0x10, 0x10, 0x00 };

    /// <summary>
    /// Request to change DTC reporting status from ECU.
    /// </summary>
    public static readonly ReadOnlyMemory<byte> ControlDtcSettingMessage = new byte[] { 0x85, 0x02 };

    /// <summary>
    /// Request to set flash timing telegram info.
    /// </summary>
    public static readonly ReadOnlyMemory<byte> FlashTimingParameterMessage = new byte[] { 0x22, 0x25, 0x04 };

    /// <summary>
    /// Ask the ECU to reset into application mode.
    /// </summary>
    public static readonly ReadOnlyMemory<byte> ActivateApplicationModeMessage = new byte[] { 0x31, 0x01, 0x10, 0x0F };

    /// <summary>
    /// Ask the control module to set energy mode to default state.
    /// </summary>
    public static readonly ReadOnlyMemory<byte> SetEnergyModeDefaultMessage = new byte[] { 0x31, 0x01, 0x0F, 0x0C, 0x00 };


    private readonly ILogger _logger;
    private NetworkStream? _stm;
    /// <summary>
    /// This timeout is in milliseconds and applies to each single read, not to a whole request.
    /// </summary>
    private const int UdsTimeout = 10000;
    /// <summary>
    /// The map is filled once in the constructor and only read afterwards.
    /// </summary>
    private readonly Dictionary<byte, string> _nrcNameMap = [];


    /// <summary>
    /// Constructor parameterized with a dependency-injected logger factory.
    /// </summary>
    /// <param name="loggerFactory">The logger factory</param>
    public UdsService(ILoggerFactory loggerFactory)
    {
        _logger = loggerFactory.CreateLogger<UdsService>();
        LoadNegativeResponseCodes();
    }

    /// <summary>
    /// Connect to an OpenTelnet adapter.
    /// </summary>
    /// <param name="address">The IPv4 endpoint of the OpenTelnet adapter.</param>
    /// <param name="cancel">The operation cancellation token.</param>
    public Task Connect(IPEndPoint address, CancellationToken cancel)
    {
        // passing IPAddress.Any will cause the client socket to not assign a binding address.
        return Connect(IPAddress.Any, address, cancel);
    }


    /// <summary>
    /// Connect to an OpenTelnet adapter.
    /// </summary>
    /// <param name="adapterAddress">The IPv4 endpoint of the local network adapter.</param>
    /// <param name="address">The IPv4 endpoint of the OpenTelnet adapter.</param>
    /// <param name="cancel">The operation cancellation token.</param>
    /// <returns>True if connection succeeded.</returns>
    public async Task<bool> Connect(IPAddress adapterAddress, IPEndPoint address, CancellationToken cancel)
    {
        // One instance owns a single stream, so Disconnect must run before connecting again.
        if (_stm != null)
        {
            throw new InvalidOperationException("stream already open");
        }

        try
        {
            // Port 0 lets the OS choose the local port, and IPAddress.Any leaves the local address
            // unbound too.
            var client = new TcpClient(new IPEndPoint(adapterAddress, 0));
            _logger.LogInformation("connecting to: {address}", address.ToString());
            await client.ConnectAsync(address, cancel);
            _stm = client.GetStream();
            return true;
        }
        catch (SocketException e)
        {
            _logger.LogError(e, "Failed to connect to {address}", address);
            return false;
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Unexpected error while connecting to {address}", address);
            return false;
        }
    }

    /// <summary>
    /// Brutally disconnect the client from the OpenTelnet server
    /// </summary>
    public void Disconnect()
    {
        if (_stm == null) return;

        _logger.LogInformation("disconnecting from uds server");
        _stm.Dispose();
        // Clearing the field is what lets Connect be called again. Dispose below does not clear
        // it.
        _stm = null;
    }

    /// <summary>
    /// Send a UDS request to a physical ECU address on the bus.
    /// </summary>
    /// <param name="sa">The source/sender address.</param>
    /// <param name="ta">The target/receiver address.</param>
    /// <param name="data">The UDS application data to send.</param>
    /// <returns>An asynchronous operation returning a UDS response message.</returns>
    public Task<UdsMessage?> SendPhysicalRequestAsync(byte sa, byte ta, byte[] data)
    {
        return SendPhysicalRequestAsync(BuildMessage(sa, ta, data), CancellationToken.None);
    }

    /// <summary>
    /// Send a UDS request to a physical ECU address on the bus.
    /// </summary>
    /// <param name="sa">The source/sender address.</param>
    /// <param name="ta">The target/receiver address.</param>
    /// <param name="data">The UDS application data to send.</param>
    /// <param name="cancel">The operation cancellation token.</param>
    /// <returns>An asynchronous operation returning a UDS response message.</returns>
    public Task<UdsMessage?> SendPhysicalRequestAsync(byte sa, byte ta, byte[] data, CancellationToken cancel)
    {
        return SendPhysicalRequestAsync(BuildMessage(sa, ta, data), cancel);
    }


    /// <summary>
    /// Send a UDS request to a physical ECU address on the bus.
    /// </summary>
    /// <param name="sa">The source/sender address.</param>
    /// <param name="ta">The target/receiver address.</param>
    /// <param name="data">The UDS application data to send.</param>
    /// <returns>An asynchronous operation returning a UDS response message.</returns>
    public Task<UdsMessage?> SendPhysicalRequestAsync(byte sa, byte ta, ReadOnlyMemory<byte> data)
    {
        return SendPhysicalRequestAsync(BuildMessage(sa, ta, data), CancellationToken.None);
    }

    /// <summary>
    /// Send a UDS request to a physical ECU address on the bus.
    /// </summary>
    /// <param name="sa">The source/sender address.</param>
    /// <param name="ta">The target/receiver address.</param>
    /// <param name="data">The UDS application data to send.</param>
    /// <param name="cancel">The operation cancellation token.</param>
    /// <returns>An asynchronous operation returning a UDS response message.</returns>
    public Task<UdsMessage?> SendPhysicalRequestAsync(byte sa, byte ta, ReadOnlyMemory<byte> data, CancellationToken cancel)
    {
        return SendPhysicalRequestAsync(BuildMessage(sa, ta, data), cancel);
    }


    /// <summary>
    /// Send a diagnostic request (contains source/target addresses already) to an ECU address on the bus.
    /// </summary>
    /// <param name="data">The UDS application data to send.</param>
    /// <param name="cancel">The operation cancellation token.</param>
    /// <returns>An asynchronous operation returning a UDS response message.</returns>
    public Task<UdsMessage?> SendPhysicalRequestAsync(ReadOnlyMemory<byte> data, CancellationToken cancel)
    {
        return SendPhysicalRequestAsync(data, UdsTimeout, cancel);
    }

    /// <summary>
    /// Send a diagnostic request (contains source/target addresses already) to an ECU address on the bus.
    /// </summary>
    /// <param name="data">The UDS application data to send.</param>
    /// <param name="timeout">The socket read operation timeout</param>
    /// <param name="cancel">The operation cancellation token.</param>
    /// <returns>An asynchronous operation returning a UDS response message.</returns>
    async Task<UdsMessage?> SendPhysicalRequestAsync(ReadOnlyMemory<byte> data, int timeout, CancellationToken cancel)
    {
        if (_stm == null)
        {
            throw new InvalidOperationException("not connected");
        }


        _logger.LogInformation("write msg: {msg}", Convert.ToHexString(data.Span));
        await _stm.WriteAsync(data, cancel);
        await _stm.FlushAsync(cancel);

        // Every request first gets a frame with IsReply set from the adapter. The ECU's actual
        // answer is the second frame read below, so both reads are needed in this order.
        var msg = await ReadMessageAsync(timeout, cancel);
        if (msg == null)
        {
            _logger.LogInformation("no response received");
            return null;
        }

        // This throws rather than returning null, so callers that only check for null will not see
        // it. WaitForEcuAfterReset swallows it.
        if (!msg.IsReply)
        {
            _logger.LogInformation("expected reply msg");
            throw new Exception("expected reply");
        }

        msg = await ReadMessageAsync(timeout, cancel);
        if (msg == null)
        {
            _logger.LogInformation("no response received");
            return null;
        }

        // NRC 0x78 means the ECU is still working and will send the real answer later. Keep
        // reading until some other response arrives. Each wait gets the full timeout, and there is
        // no limit on how many pending replies are accepted. In a negative response, byte 1 echoes
        // the rejected service and byte 2 holds the code.
        if (msg.IsNegativeResponse && msg.Message.Span[2] == 0x78) // request pending
        {
            do
            {
                msg = await ReadMessageAsync(timeout, cancel);
                if (msg == null) break;
            }
            while (msg.IsNegativeResponse && msg.Message.Span[2] == 0x78);
        }

        if (msg == null)
        {
            _logger.LogInformation("no response received");
        }
        else if (msg.IsNegativeResponse)
        {
            _logger.LogInformation("negative response received: {b1:X02}, {b2:X02} ({desc})",
              msg.Message.Span[1], msg.Message.Span[2], LookupNrc(msg.Message.Span[2]));
        }
        else
        {
            _logger.LogInformation("response: {msg}", msg.ToString());
        }


        return msg;
    }

    /// <summary>
    /// Wait for communications to be restored with an ECU that was reset.
    /// </summary>
    /// <param name="sa">The source/sender address.</param>
    /// <param name="ta">The target/receiver address.</param>
    /// <param name="cancel">The operation cancellation token.</param>
    public async Task WaitForEcuAfterReset(byte sa, byte ta, CancellationToken cancel)
    {
        if (_stm == null)
        {
            throw new InvalidOperationException("not connected");
        }

        // Only the delays count against this budget. Each attempt can also spend up to 1 s waiting
        // for a reply, so the real wait can reach roughly twice this. Any response, including a
        // negative one, counts as communication restored.
        int waitTime = 20000; // wait up to 20 seconds
        while (waitTime > 0)
        {
            // we read the session state, since that should not affect ECU power consumption metrics.
            try
            {
                var res = await SendPhysicalRequestAsync(BuildMessage(sa, ta, ReadActiveSessionStateMessage), 1000, cancel);
                if (res != null) break; // all good, comms restored
            }
            catch (Exception)
            {
                // not much we can do here, just wait it out
            }

            _logger.LogInformation("waiting for a second");
            // Cancellation thrown during an attempt is swallowed above, but this delay throws
            // OperationCanceledException once the token is cancelled.
            await Task.Delay(1000, cancel);
            waitTime -= 1000;
        }

        // A break leaves waitTime above zero. Exactly zero is reached only after every attempt
        // fails, which relies on 20000 being a multiple of 1000.
        if (waitTime == 0)
        {
            throw new TimeoutException("ecu did not respond");
        }
    }

    /// <summary>
    /// Read the UID value from the ECU
    /// </summary>
    /// <param name="ta">The target ECU address</param>
    /// <param name="token">The operation cancellation token</param>
    /// <returns>The ECU UID as a hex string</returns>
    /// <exception cref="UdsException">Thrown when a UDS endpoint error is detected.</exception>
    public async Task<string> ReadEcuUid(byte ta, CancellationToken token)
    {
        if (_stm == null)
        {
            throw new InvalidOperationException("not connected");
        }

        var response = await SendPhysicalRequestAsync(BuildReadEcuUidMessage(ta), token);
        if (response == null || response.IsNegativeResponse)
        {
            throw new UdsException(0x01, "bad response to ecu-uid request");
        }

        // The UID is everything after the 62 response byte and the 2-byte echoed identifier.
        return Convert.ToHexString(response.Message[3..].Span);
    }

    /// <summary>
    /// Read the current/active Software Version Key value from the ECU
    /// </summary>
    /// <param name="ta">The target ECU address</param>
    /// <param name="token">The operation cancellation token</param>
    /// <returns>An asynchronous operation returning a list of SVKs read from the ECU</returns>
    /// <exception cref="UdsException">Thrown when a UDS endpoint error is detected.</exception>
    public async Task<IEnumerable<string>> ReadCurrentSvk(byte ta, CancellationToken token)
    {
        // There is no connection check here, but SendPhysicalRequestAsync throws the same
        // InvalidOperationException.
        UdsMessage? response = await SendPhysicalRequestAsync(BuildReadCurrentSvkMessage(ta), token);
        if (response == null || response.IsNegativeResponse)
        {
            throw new UdsException(0x01, "bad response to read svk request");
        }

        return DecodeSvkResponse(response);
    }

    /// <summary>
    /// Read a list of current/active CAFD values from the ECU.
    /// </summary>
    /// <param name="ta">The target ECU address</param>
    /// <param name="addresses">A list of addresses to read CAFD values from</param>
    /// <param name="token">The operation cancellation token</param>
    /// <returns>An asynchronous operation returning a list of CAFD values and the coding signature</returns>
    /// <exception cref="UdsException">Thrown when a UDS endpoint error is detected.</exception>
    public async Task<(List<Cafd>, byte[])> ReadEcuCoding(byte ta, IEnumerable<int> addresses, CancellationToken token)
    {
        var results = new List<Cafd>();

        foreach (var address in addresses)
        {
            _logger.LogInformation("read coding @ address: 0x{address:X04}", address);
            // The address is sent big-endian and only its low 16 bits are used, so 0x3000 becomes
            // 22 30 00.
            var msg = BuildMessage(0xF4, ta, new byte[] { 0x22, (byte)(address >> 8), (byte)address });
            UdsMessage? response = await SendPhysicalRequestAsync(msg, token);
            if (response == null || response.IsNegativeResponse)
            {
                throw new UdsException(0x01, $"bad response to read coding request for address {address:X04}");
            }

            var bytes = response.Message.Span;
            // The positive response is 62, the 2-byte echoed address, then the coding data.
            // Requiring 5 bytes guarantees at least two data bytes.
            if (bytes.Length < 5)
            {
                throw new UdsException(0x02, "invalid response length for coding request");
            }

            // The Cafd takes the address echoed by the ECU, not the requested one.
            var cafdAddress = System.Buffers.Binary.BinaryPrimitives.ReadUInt16BigEndian(bytes[1..3]);
            results.Add(new Cafd(cafdAddress, bytes[3..].ToArray()));
        }

        UdsMessage? sig = await SendPhysicalRequestAsync(BuildMessage(0xF4, ta, new byte[] { 0x22, 0x37, 0xFE }), token);
        if (sig == null || sig.IsNegativeResponse)
        {
            throw new UdsException(0x01, $"bad response to read coding signature request");
        }

        // The signature is returned with its 62 37 FE header still in front.
        return (results, sig.Message.ToArray());
    }

    /// <summary>
    /// Decode a read-SVK response: 62 F1 01, then the header (version, programming dependencies,
    /// entry count as 2 bytes, programming date as 3 BCD bytes YY MM DD), then 8 bytes per entry.
    /// </summary>
    /// <exception cref="UdsException">Thrown when the data is short or garbled.</exception>
    private static List<string> DecodeSvkResponse(UdsMessage response)
    {
        var data = response.Message.Span;
        if (data.Length < 10 || data[0] != 0x62 || data[1] != 0xF1 || data[2] != 0x01)
        {
            throw new UdsException(0x02, "invalid svk response");
        }

        // The header after 62 F1 01 is byte 3 version, byte 4 programming dependencies, bytes 5..6
        // entry count, and bytes 7..9 the BCD date.
        var count = System.Buffers.Binary.BinaryPrimitives.ReadUInt16BigEndian(data.Slice(5, 2));
        // A nibble above 9 makes the conversion return 0xFF. Valid BCD never exceeds 99, so 0xFF
        // can only mean a garbled date.
        if (UInt32ToBcd(data[7]) == 0xFF || UInt32ToBcd(data[8]) == 0xFF || UInt32ToBcd(data[9]) == 0xFF)
        {
            throw new UdsException(0x02, "invalid svk programming date");
        }

        var entries = data[10..];
        // Every entry is 8 bytes, so 2 entries need exactly 26 bytes in total. An empty list is
        // rejected too.
        if (count == 0 || entries.Length != count * 8)
        {
            throw new UdsException(0x02, $"svk holds {entries.Length} bytes for {count} entries");
        }

        return DecodeSvkList(entries);
    }

    /// <summary>
    /// Decode a list of SVK elements.
    /// </summary>
    /// <param name="data">The SVK data read from the ECU.</param>
    /// <returns>A list of SVK strings</returns>
    private static List<string> DecodeSvkList(ReadOnlySpan<byte> data)
    {
        var result = new List<string>();
        // The length must be a multiple of 8 or Slice throws. DecodeSvkResponse checks this before
        // calling.
        for (int i = 0; i < data.Length; i += 8)
        {
            result.Add(DecodeSvkItem(data.Slice(i, 8)));
        }

        return result;
    }

    /// <summary>
    /// Decode an SVK response element
    /// </summary>
    /// <param name="data">The 8 byte data packet read from the ECU containing the response to decode</param>
    /// <returns>A human-readable SVK string</returns>
    private static string DecodeSvkItem(ReadOnlySpan<byte> data)
    {
        var processClass = data[0];
        var processClassName = GetProcessClassName(processClass);
        var softwareIndex = System.Buffers.Binary.BinaryPrimitives.ReadUInt32BigEndian(data.Slice(1, 4));
        var branch = data[5];
        var compileMajorRevision = data[6];
        var compileMinorRevision = data[7];

        // For example, class 0x08, index 0x00001234, branch 1 and revisions 2 and 3 give
        // SWFL_00001234_001_002_003. An unlisted class interpolates as an empty string, so the
        // result starts with "_".
        return $"{processClassName}_{softwareIndex:X08}_{branch:D03}_{compileMajorRevision:D03}_{compileMinorRevision:D03}";
    }

    /// <summary>
    /// Get the textual representation of a software part process class value.
    /// </summary>
    /// <param name="processClass">The process class value as read from the vehicle</param>
    /// <returns>A human-readable description of the process class or null</returns>
    private static string? GetProcessClassName(byte processClass)
    {
        // Unlisted class values return null rather than throwing.
        return processClass switch
        {
            0x01 => "HWEL",
            0x02 => "HWAP",
            0x03 => "HWFR",
            0x04 => "GWTB",
            0x05 => "CAFD",
            0x06 => "BTLD",
            0x07 => "FLSL",
            0x08 => "SWFL",
            0x09 => "SWFF",
            0x0C => "IBAD",
            0x0D => "SWFK",
            0x0F => "FAFP",
            0x10 => "FCFA",
            0x1A => "TLRT",
            0x1B => "TPRG",
            0x1C => "BLUP",
            0x1D => "FLUP",
            0xA0 => "ENTD",
            0xA1 => "NAVD",
            0xA2 => "FCFN",
            0xC0 => "SWUP",
            0xC1 => "SWIP",
            _ => null,
        };
    }

    /// <summary>
    /// Decode the vehicle order (no clue as to how to do it properly)
    /// </summary>
    /// <param name="data">The data part read from the ECU</param>
    public static void DecodeVehicleOrder(ReadOnlySpan<byte> data)
    {
    }

    /// <summary>
    /// This converts one BCD byte to its value, for example 0x24 to 24 and 0x2A to 0xFF. Only the
    /// low 8 bits of the argument are examined.
    /// </summary>
    private static byte UInt32ToBcd(int b)
    {
        byte ll = (byte)(b & 0x0F);
        if (ll > 9) return 0xFF;

        byte uu = (byte)((b & 0xF0) >> 4);
        if (uu > 9) return 0xFF;

        return (byte)(10 * uu + ll);
    }

    /// <summary>
    /// These expression-bodied properties allocate a new array on every access. The static readonly
    /// fields above share one array each.
    /// </summary>
    public static ReadOnlyMemory<byte> SecurityAccessRequestSeedMessage => new byte[] { 0x27, 0x11, 0xFF, 0xFF, 0xFF, 0xFF };
    public static ReadOnlyMemory<byte> CommunicationControlMessage => new byte[] { 0x28, 0x01, 0x01 };
    public static ReadOnlyMemory<byte> WriteFingerPrintMessage => new byte[] { 0x2E, 0xF1, 0x5A, 0x24, 0x2, 0x6, 0xF };
    public static ReadOnlyMemory<byte> ReadEcuSerialNumberMessage => new byte[] { 0x22, 0xF1, 0x8C };
    public static ReadOnlyMemory<byte> ReadEcuManufacturingDateMessage => new byte[] { 0x22, 0xF1, 0x8B };
    public static ReadOnlyMemory<byte> ReadEcuSgbdIndexMessage => new byte[] { 0x22, 0xF1, 0x50 };
    public static ReadOnlyMemory<byte> ClearDtcListMessage => new byte[] { 0x14, 0xFF, 0xFF, 0xFF };

    public static ReadOnlyMemory<byte> ReadDtcListMessage => new byte[] { 0x19, 0x02, 0x0C };

    /// <summary>
    /// Read the feature enable code (FSC) status: 62 25 02, then per feature its 2-byte id and
    /// 00 (no FSC) or 01 (valid FSC stored).
    /// </summary>
    public static ReadOnlyMemory<byte> ReadFscStatusMessage => new byte[] { 0x22, 0x25, 0x02 };

    /// <summary>
    /// Store the feature enable code (FSC) of one feature: 2E 25 03, the 2-byte feature id, the FSC.
    /// </summary>
    public static ReadOnlyMemory<byte> BuildStoreFscMessage(ushort featureId, byte[] fsc) =>
        new byte[] { 0x2E, 0x25, 0x03, (byte)(featureId >> 8), (byte)featureId }.Concat(fsc).ToArray();
    public static ReadOnlyMemory<byte> ReadSupportedDtcListMessage => new byte[] { 0x19, 0x0A };

    /// <summary>
    /// Ask the control module for the Vehicle Order list.
    /// </summary>
    public static ReadOnlyMemory<byte> ReadVehicleOrderMessage => new byte[] { 0x22, 0x3F, 0x06 };

    /// <summary>
    /// Ask the control module to switch the ignition on.
    /// </summary>
    public static ReadOnlyMemory<byte> SwitchIgnitionOn => new byte[] { 0x31, 0x01, 0x10, 0x01, 0x0A, 0x0A, 0x43 };

    /// <summary>
    /// Ask the control module to switch the ignition off.
    /// </summary>
    public static ReadOnlyMemory<byte> SwitchIgnitionOff => new byte[] { 0x31, 0x01, 0x0A, 0x01, 0x06, 0x06, 0xA8 };

    /// <summary>
    /// Build a message to read the current software version keys from the ECU.
    /// </summary>
    /// <param name="ta">The target ECU address</param>
    /// <returns>A sequence of bytes representing the diagnostic message to transmit to the ECU</returns>
    public static ReadOnlyMemory<byte> BuildReadCurrentSvkMessage(byte ta) => BuildMessage(0xF4, ta, ReadCurrentSvkMessage);

    /// <summary>
    /// Build a message to read the VIN from the ECU.
    /// </summary>
    /// <param name="ta">The target ECU address</param>
    /// <returns>A sequence of bytes representing the diagnostic message to transmit to the ECU</returns>
    public static ReadOnlyMemory<byte> BuildReadVinMessage(byte ta) => BuildMessage(0xF4, ta, ReadVinMessage);

    /// <summary>
    /// Build a message to read the ECU's UID value from the control unit.
    /// </summary>
    /// <param name="ta">The target ECU address</param>
    /// <returns>A sequence of bytes representing the diagnostic message to transmit to the ECU</returns>
    public static ReadOnlyMemory<byte> BuildReadEcuUidMessage(byte ta) => BuildMessage(0xF4, ta, ReadEcuUidMessage);

    /// <summary>
    /// Build a message to read the ECU's IP configuration.
    /// </summary>
    /// <param name="ta">The target ECU address</param>
    /// <returns>A sequence of bytes representing the diagnostic message to transmit to the ECU</returns>
    public static ReadOnlyMemory<byte> BuildReadIpConfigurationMessage(byte ta)
    {
        return BuildMessage(0xF4, ta, ReadIpConfigMessage);
    }

    /// <summary>
    /// Build a message to read the ECU's alternate IP configuration.
    /// </summary>
    /// <param name="ta">The target ECU address</param>
    /// <returns>A sequence of bytes representing the diagnostic message to transmit to the ECU</returns>
    public static ReadOnlyMemory<byte> BuildReadAltIpConfigurationMessage(byte ta)
    {
        return BuildMessage(0xF4, ta, ReadAltIpConfigMessage);
    }

    private static ReadOnlyMemory<byte> BuildMessage(byte sa, byte ta, ReadOnlyMemory<byte> msg)
    {
        // Frame layout is a 4-byte big-endian length, two type bytes (00 01), source, target, then
        // the payload. The length counts the two address bytes plus the payload. For example, 22
        // F1 90 from F4 to 10 becomes 00 00 00 05 00 01 F4 10 22 F1 90, which is 11 bytes.
        var buffer = new byte[msg.Length + 8];
        BinaryPrimitives.WriteInt32BigEndian(buffer, msg.Length + 0x02);
        buffer[5] = 0x01;
        buffer[6] = sa;
        buffer[7] = ta;
        msg.CopyTo(buffer.AsMemory(8));
        return buffer;
    }

    /// <summary>
    /// Read a single UDS message from the bus.
    /// </summary>
    /// <param name="timeout">The socket read operation timeout</param>
    /// <param name="cancel">The operation cancellation token.</param>
    /// <returns>An asynchronous operation returning the received UDS message.</returns>
    private async Task<UdsMessage?> ReadMessageAsync(int timeout, CancellationToken cancel)
    {
        // The caller's token and the per-read timeout are linked. Either one firing, or the stream
        // closing early (an EndOfStreamException is an IOException), ends in a null return instead
        // of an exception.
        CancellationTokenSource cts = CancellationTokenSource.CreateLinkedTokenSource(cancel, new CancellationTokenSource(timeout).Token);
        byte[] buffer = new byte[4];
        try
        {
            await this._stm!.ReadExactlyAsync(buffer.AsMemory(0, 4), cts.Token);
            int len = BinaryPrimitives.ReadInt32BigEndian(buffer);
            // The buffer is reused once the length has been taken from it. Byte 1 of this second
            // word is 0x02 on adapter replies, while outgoing frames carry 0x01 there.
            await _stm!.ReadExactlyAsync(buffer.AsMemory(0, 4), cts.Token);
            var msg = new UdsMessage
            {
                SourceAddress = buffer[2],
                TargetAddress = buffer[3],
                IsReply = (buffer[1] == 0x02)
            };

            // The header length includes the source and target bytes, so len 5 means a 3-byte
            // payload. A length of 2 or less, including a negative value, yields an empty message.
            if (len > 0x02)
            {
                msg.Message = await ReadPayloadAsync(len - 2, cts.Token);
            }
            else
            {
                msg.Message = ReadOnlyMemory<byte>.Empty;
            }

            return msg;
        }
        catch (OperationCanceledException)
        {
        }
        catch (System.IO.IOException)
        {
        }

        return null;
    }

    /// <summary>
    /// This uses the same framing as ReadMessageAsync, but each of the three stages gets its own
    /// full UdsTimeout. A timeout returns null, while cancelling the token makes WaitAll throw.
    /// </summary>
    private UdsMessage? ReadMessage(CancellationToken cancel)
    {
        var palbuf = new byte[4];
        Task op = _stm!.ReadExactlyAsync(palbuf.AsMemory(0, 4), cancel).AsTask();
        if (Task.WaitAll([op], UdsTimeout, cancel) == false) return null;

        int len = BinaryPrimitives.ReadInt32BigEndian(palbuf);
        op = _stm!.ReadExactlyAsync(palbuf.AsMemory(0, 4), cancel).AsTask();
        if (Task.WaitAll([op], UdsTimeout, cancel) == false) return null;

        var msg = new UdsMessage
        {
            SourceAddress = palbuf[2],
            TargetAddress = palbuf[3],
            IsReply = (palbuf[1] == 2)
        };

        if (len > 0x02)
        {
            Task<byte[]> payload = ReadPayloadAsync(len - 2, cancel);
            if (Task.WaitAll([payload], UdsTimeout, cancel) == false) return null;
            msg.Message = payload.Result;
        }
        else
        {
            msg.Message = ReadOnlyMemory<byte>.Empty;
        }

        return msg;
    }

    /// <summary>
    /// Read a message payload of the given length, growing the buffer only as data arrives.
    /// </summary>
    /// <param name="length">The number of payload bytes announced in the header</param>
    /// <param name="cancel">The operation cancellation token.</param>
    /// <returns>An asynchronous operation returning the payload bytes.</returns>
    private async Task<byte[]> ReadPayloadAsync(int length, CancellationToken cancel)
    {
        using var result = new MemoryStream();
        var chunk = new byte[4096];
        int remaining = length;
        // The payload is read in chunks of at most 4096 bytes, so memory grows with the data that
        // actually arrives rather than with the announced length. For example, 10000 bytes are
        // read as 4096, 4096 and 1808.
        while (remaining > 0)
        {
            int count = Math.Min(chunk.Length, remaining);
            await _stm!.ReadExactlyAsync(chunk.AsMemory(0, count), cancel);
            result.Write(chunk, 0, count);
            remaining -= count;
        }

        return result.ToArray();
    }

    /// <summary>
    /// Get the human-readable explanation for a negative response code (NRC)
    /// </summary>
    /// <param name="nrc">The response code value</param>
    /// <returns>The response code explanation or null</returns>
    private string? LookupNrc(byte nrc)
    {
        // An unknown code gives null, which the log prints as empty.
        return _nrcNameMap.GetValueOrDefault(nrc);
    }

    private void LoadNegativeResponseCodes()
    {
        try
        {
            // This blocks the constructor until the packaged file is open. If the file is missing,
            // the map stays empty and LookupNrc returns null.
            using var stm = FileSystem.Current.OpenAppPackageFileAsync("nrcs.txt").Result;
            using var reader = new StreamReader(stm);
            while (reader.ReadLine() is string line)
            {
                if (line.Length <= 0) continue;

                var parts = line.Split(',', StringSplitOptions.None);
                if (parts.Length == 2)
                {
                    // Each line is "hex code,name". Lines with any other number of commas are
                    // skipped. A duplicate code or an unparsable number throws, and the catch
                    // below then drops all the remaining lines.
                    _nrcNameMap.Add(byte.Parse(parts[0], NumberStyles.HexNumber, CultureInfo.CurrentCulture), parts[1]);
                }
            }
        }
        catch
        {
            // warning: this is just for developers, let it slide
        }
    }

    public void Dispose()
    {
        _stm?.Dispose();
    }

    public async ValueTask DisposeAsync()
    {
        if (_stm != null) await _stm.DisposeAsync();
    }
}




/// <summary>
/// Model class representing a single UDS message.
/// </summary>
public class UdsMessage
{
    /// <summary>
    /// Gets or sets the message source address
    /// </summary>
    public byte SourceAddress { get; set; }

    /// <summary>
    /// Gets or sets the message target address.
    /// </summary>
    public byte TargetAddress { get; set; }

    /// <summary>
    /// Gets a value indicating whether this message is a response.
    /// </summary>
    public required bool IsReply { get; init; }

    /// <summary>
    /// Gets a value indicating whether this is a negative response.
    /// </summary>
    public bool IsNegativeResponse => !Message.IsEmpty && Message.Span[0] == 0x7F;

    /// <summary>
    /// Gets or sets the message.
    /// </summary>
    public ReadOnlyMemory<byte> Message { get; set; }

    public override string ToString()
    {
        return Convert.ToHexString(Message.Span);
    }
}

/// <summary>
/// Class representing a UDS bus level error
/// </summary>
/// <remarks>
/// Creates a new instance of the <see cref="UdsException"/> class.
/// </remarks>
/// <param name="errorCode">The OpenTelnet error code</param>
/// <param name="message">The diagnostic error message</param>
public class UdsException(int errorCode, string message) : Exception(message)
{

    /// <summary>
    /// Gets the error code returned by the OpenTelnet adapter.
    /// </summary>
    public int ErrorCode { get; } = errorCode;
}


/// <summary>
/// Data class representing a DTC read from the vehicle ECUs.
/// </summary>
public struct DtcInfo
{
    /// <summary>
    /// Gets the diagnostic trouble code.
    /// </summary>
    public int Code { get; init; }

    /// <summary>
    /// Gets the diagnostic trouble code flags.
    /// </summary>
    public int Flags { get; init; }
}
