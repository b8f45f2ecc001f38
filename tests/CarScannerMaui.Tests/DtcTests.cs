using CarScannerMaui.DTC;
using CarScannerMaui.ECUModels;
using CarScannerMaui.OBD2;

namespace CarScannerMaui.Tests;

/// <summary>Trouble codes: the reply decoding, the status grouping, and the CAN and KWP read and clear flows against the ELM327 stand-in.</summary>
public class DtcDecodingTests
{
    [Fact]
    public void Replies_of_the_OBD_KWP_and_UDS_services_decode_to_SAE_codes_with_status()
    {
        Assert.Equal("P0133", DTC_SAE.CodeText(0x01, 0x33));
        Assert.Equal("U0155", DTC_SAE.CodeText(0xC1, 0x55));
        Assert.Equal("B1318", DTC_SAE.CodeText(0x93, 0x18));
        Assert.Equal("C0035", DTC_SAE.CodeText(0x40, 0x35));

        var can = new OBDRequest("03") { Protocol = new OBDProtocol(6, null!) };
        var stored = DTC_SAE.From(can, [0x43, 0x02, 0x03, 0x01, 0x04, 0x20]);
        Assert.Equal(["P0301", "P0420"], stored.Select(d => d.DTC));
        Assert.Equal("Cylinder 1 Misfire Detected", stored[0].Description);
        Assert.All(stored, d => Assert.Equal(DTCStatusHelper.ConfirmedDTC, d.MilCodeStatus));

        // K-line: three codes per message, 00 00 padding, no count byte.
        var kline = new OBDRequest("07") { Protocol = new OBDProtocol(5, null!) };
        var pending = DTC_SAE.From(kline, [0x47, 0x01, 0x71, 0x00, 0x00, 0x00, 0x00]);
        Assert.True(Assert.Single(pending).Pending);

        // KWP 18: count, then code and status (bits 5-6 storage state, bit 7 lamp).
        var kwp = DTC_SAE.From(new OBDRequest("18FF00"), [0x58, 0x01, 0x07, 0x30, 0xE0]);
        Assert.Equal("P0730", kwp[0].DTC);
        Assert.True(kwp[0].MalfunctionIndicatorLight);
        Assert.False(kwp[0].History);

        // UDS 19 02: availability mask, then 3-byte code and ISO 14229 status.
        var uds = DTC_SAE.From(new OBDRequest("1902FF"), [0x59, 0x02, 0xFF, 0x93, 0x18, 0x16, 0x09, 0xC1, 0x51, 0x00, 0x2C]);
        Assert.Equal(["B131816", "U015100"], uds.Select(d => d.DTC));
        Assert.Equal("B1318", uds[0].Code);
        Assert.Equal("TF CDTC", uds[0].Status);
        Assert.Empty(DTC_SAE.From(new OBDRequest("1902FF"), [0x7F, 0x19, 0x31]));
    }

    [Fact]
    public void A_code_read_with_and_without_its_failure_type_byte_is_listed_once()
    {
        AppEnvironment.Ensure();
        // The wizard's advanced set: mode 03 (P0301, P0420) and UDS 19 02 (the same codes with a failure type, and P0301 failing as 16).
        var obd = DTC_SAE.From(new OBDRequest("03") { Protocol = new OBDProtocol(6, null!) }, [0x43, 0x02, 0x03, 0x01, 0x04, 0x20]);
        var uds = DTC_SAE.From(new OBDRequest("19028F"), [0x59, 0x02, 0xFF, 0x03, 0x01, 0x00, 0x08, 0x04, 0x20, 0x00, 0x08, 0x03, 0x01, 0x16, 0x08]);
        var listed = new List<DTCItemV2>();
        foreach (var dtc in obd.Concat(uds))
            if (!listed.Any(x => x.MayEqual(dtc)))
                listed.Add(dtc);
        Assert.Equal(["P0301", "P0420"], listed.Select(d => d.DTC));
        Assert.False(uds[0].MayEqual(uds[2]));
    }

    [Fact]
    public void Freeze_frame_values_decode_as_the_mode_01_sensors_show_them()
    {
        AppEnvironment.Ensure();
        // The stand-in's frame stored with P0301: 0105 80, 010C 2288; a PID the app has no sensor for keeps its bytes.
        Assert.Equal(new Pages.FreezeFrameItem("Engine RPM", "2210 rpm"), CarScannerService.Decoded(0x0C, [0x22, 0x88]));
        var coolant = CarScannerService.Decoded(0x05, [0x80]);
        Assert.Equal("Engine coolant temperature", coolant.Name);
        Assert.Matches("^88[.,]0 °C$", coolant.Value);
        Assert.Equal(new Pages.FreezeFrameItem("0199", "AB"), CarScannerService.Decoded(0x99, [0xAB]));
    }

    [Fact]
    public void Codes_group_by_their_status_bits()
    {
        AppEnvironment.Ensure();
        DTCItemV2 Code(byte lo, int status, bool permanent = false)
        {
            var d = new DTCItemV2("", true);
            d.SetDtcInfo([0x03, lo], true, 6, status);
            d.PreventReset = permanent;
            return d;
        }
        var groups = DTCStatusHelper.Group([
            Code(0x01, 0x8F), Code(0x02, 0x09), Code(0x03, 0x08), Code(0x04, 0x24), Code(0x05, 0x08, permanent: true), Code(0x06, 0x50)]);
        Assert.Equal(
            [DTCStatusHelper.DTCGroup.MIL, DTCStatusHelper.DTCGroup.Confirmed, DTCStatusHelper.DTCGroup.Pending,
             DTCStatusHelper.DTCGroup.History, DTCStatusHelper.DTCGroup.Permanent, DTCStatusHelper.DTCGroup.Other],
            groups.Select(g => g.Key));
        Assert.Equal("P0304", Assert.Single(groups[2]).DTC);
        Assert.Equal("P0303", Assert.Single(groups[3]).DTC);

        // The summary list: the lamp's codes one per row, then pending, history and no-reset joined.
        var summary = new CarScannerMaui.DataRecorder.DTCListModel([
            Code(0x01, 0x8F), Code(0x04, 0x24), Code(0x03, 0x08)]);
        Assert.Equal(["(Cylinder 1 Misfire Detected)", " (Pending Cylinder 4 Misfire Detected)", " (History Cylinder 3 Misfire Detected)"],
            summary.Select(d => d.DTC));
    }
}

[Collection("Shared settings store")]
public class DtcFlowTests : IDisposable
{
    private readonly Elm327.Emulator emulator = new(Environment.GetEnvironmentVariable("DTC_LOG") != null ? Console.Out : null);
    private readonly OBDDataReader reader = OBDDataReader.Instance;

    public DtcFlowTests()
    {
        AppEnvironment.Ensure();
        ReaderEnvironment.PointAt(emulator.Start(0));
    }

    public void Dispose()
    {
        ReaderEnvironment.Stop(reader);
        reader.PreferredProtocolNumber = 0;
        emulator.Dispose();
    }

    private void Connect(int protocol = 0)
    {
        reader.PreferredProtocolNumber = protocol;
        ReaderEnvironment.Connect(reader);
    }

    [Fact]
    public async Task CAN_units_read_their_codes_and_a_clear_empties_the_next_read()
    {
        Connect();
        var engine = new BaseCAN11bitECU { Name = BaseECU.ECU_ENGINE_NAME, RequestHeader = "7E0", ResponseHeader = "7E8", ReadDTCCommands = ["03", "07"], ClearDTCCommands = ["04"] };
        var body = ChanganCANECU.ECUs.OfType<BaseECU>().First(e => e.RequestHeader == "723" && e.ReadDTCCommands[0] == "1902FF");
        var silent = new BaseCAN11bitECU { Name = "none", RequestHeader = "7E5", ResponseHeader = "7ED", ReadDTCCommands = ["03"] };
        IECU[] all = [engine, body, silent];

        await engine.ReadDTCAsync(all, () => { }, CancellationToken.None);
        Assert.Equal(["P0301", "P0420", "P0171"], engine.DTCCollection.Select(d => d.DTC));
        Assert.True(engine.DTCCollection[2].Pending);
        Assert.Equal(ECUUnitType.Good, engine.UnitType);

        // The Changan body unit: ATSH/ATCRA as an ELM327 takes them, extended session, 19 02 FF.
        await body.ReadDTCAsync(all, () => { }, CancellationToken.None);
        Assert.Equal(["B131816", "U100100"], body.DTCCollection.Select(d => d.DTC));
        Assert.Equal(new byte[] { 0x07, 0xA3 }, body.DTCCollection[0].ResponseAddress);

        await silent.ReadDTCAsync(all, () => { }, CancellationToken.None);
        Assert.Empty(silent.DTCCollection);
        Assert.Equal(ECUUnitType.NotResponding, silent.UnitType);

        Assert.True(await body.ClearDTCAsync(CancellationToken.None));
        await body.ReadDTCAsync(all, () => { }, CancellationToken.None);
        Assert.Empty(body.DTCCollection);
        Assert.Equal(3, engine.DTCCollection.Count);

        Assert.True(await engine.ClearDTCAsync(CancellationToken.None));
        await engine.ReadDTCAsync(all, () => { }, CancellationToken.None);
        Assert.Empty(engine.DTCCollection);
        Assert.False(await silent.ClearDTCAsync(CancellationToken.None));
    }

    [Fact]
    public async Task A_clear_on_the_Changan_34_air_bag_unit_empties_its_next_read()
    {
        Connect();
        var airbag = ChanganCANECU.ECUs.OfType<BaseECU>().Single(e => e.Name == CarScannerMaui.CSCode.PendingResultsPage.ECU_AIR_BAG_CONTROLLER_34);

        await airbag.ReadDTCAsync([airbag], () => { }, CancellationToken.None);
        Assert.Equal(2, airbag.DTCCollection.Count);
        await airbag.ClearDTCAsync(CancellationToken.None);
        await airbag.ReadDTCAsync([airbag], () => { }, CancellationToken.None);
        Assert.Empty(airbag.DTCCollection);
    }

    [Fact]
    public async Task KWP_unit_reads_its_codes_on_the_K_line()
    {
        Connect(protocol: 5);
        Assert.Equal(5, reader.CurrentProtocolNumber);
        var engine = new DelphiKWP_ECU(BaseECU.ECU_ENGINE_NAME, "10") { Protocol = 5 };

        await engine.ReadDTCAsync([engine], () => { }, CancellationToken.None);
        Assert.Equal(["P0301", "P0420"], engine.DTCCollection.Select(d => d.DTC));
    }

    [Fact]
    public async Task A_BYD_unit_built_without_clear_commands_clears_its_codes()
    {
        Connect();
        var unit = new BydCANECU(BaseECU.ECU_ENGINE_NAME, 0x7E0);
        var engine = new BaseCAN11bitECU { Name = BaseECU.ECU_ENGINE_NAME, RequestHeader = "7E0", ResponseHeader = "7E8", ReadDTCCommands = ["03"] };

        Assert.True(await unit.ClearDTCAsync(CancellationToken.None));
        await engine.ReadDTCAsync([engine], () => { }, CancellationToken.None);
        Assert.Empty(engine.DTCCollection);
    }
}
