using System.Reflection;
using CarScannerMaui.Coding.DB.MQB;
using CarScannerMaui.Coding.MQB.Adaptations;
using CarScannerMaui.Coding.PagesV2;
using CarScannerMaui.Coding.PagesV2.VAG_MQB;
using CarScannerMaui.OBD2;

namespace CarScannerMaui.Tests;

/// <summary>
/// The universal, front camera (A5) and RKDS dataset coding pages against the ELM327 stand-in:
/// each reads a value, changes it, writes it with the login and shows it read back.
/// </summary>
[Collection("Shared settings store")]
public class VagCodingPagesTests : IDisposable
{
    private readonly Elm327.Emulator emulator = new();
    private readonly OBDDataReader reader = OBDDataReader.Instance;

    /// <summary>
    /// The order matters: the environment comes first, then the reader is pointed at the emulator
    /// on a free port (0), and then it connects.
    /// </summary>
    public VagCodingPagesTests()
    {
        AppEnvironment.Ensure();
        ReaderEnvironment.PointAt(emulator.Start(0));
        ReaderEnvironment.Connect(reader);
        // The login is set before any page writes, because writes use it.
        MQBAdaptationService.LoginCode = "20103";
    }

    public void Dispose()
    {
        ReaderEnvironment.Stop(reader);
        emulator.Dispose();
    }

    /// <summary>
    /// Both lookups are null-forgiven, so a unit or DID the emulator lacks fails the test with an
    /// exception.
    /// </summary>
    private byte[] Did(string unit, int did) => emulator.Car.FindEcu(unit)!.ReadDid(did)!;

    /// <summary>
    /// Handlers are private instance methods found by name at run time. Renaming one breaks the
    /// test only when it runs. The sender defaults to the page.
    /// </summary>
    private static void Call(Page page, string handler, object? sender = null) =>
        page.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(page, [sender ?? page, EventArgs.Empty]);

    [Fact]
    public void The_universal_page_writes_the_chosen_option_and_shows_it_read_back()
    {
        var page = new UniversalCodingPageV2();
        Call(page, "page_Loaded");
        var state = page.FindByName<Label>("labelCurrentState");
        // Reads go through the connection, so the label is polled for up to 15000 ms.
        ReaderEnvironment.WaitFor(() => state.Text?.Contains("DaytimeRunningLights = 01 (On)") == true, 15000);

        var off = page.FindByName<VerticalStackLayout>("optionsPanel").Children.OfType<Button>().Single(b => b.Text == "DaytimeRunningLights: Off");
        Call(page, "optionBtn_Tapped", off);
        page.FindByName<Button>("btnSaveNewValue").SendClicked();
        ReaderEnvironment.WaitFor(() => state.Text?.Contains("DaytimeRunningLights: Off: OK") == true, 15000);
        Assert.Contains("DaytimeRunningLights = 00 (Off)", state.Text);
        // The check goes past the label to the emulator's stored DID, which proves the value was
        // really written.
        Assert.Equal("00", Convert.ToHexString(Did("Instrument", 0x2A11)));
    }

    [Fact]
    public void The_front_camera_page_writes_a_switched_option_and_reads_it_back()
    {
        var page = new CodingA5CustomizationPage();
        Call(page, "page_Loaded");
        var listener = page.FindByName<Button>("listenerBtn");
        ReaderEnvironment.WaitFor(() => listener.Text?.Contains("Lane assist traffic jam A5: Off") == true, 15000);
        Assert.Contains("High beam assist: On", listener.Text);

        // This takes the second switch in tree order. Reordering the panel toggles a different
        // option.
        var laneAssist = page.FindByName<VerticalStackLayout>("optionsPanel").GetVisualTreeDescendants().OfType<Switch>().ElementAt(1);
        laneAssist.IsToggled = true;
        page.FindByName<Button>("btnUpdateState").SendClicked();
        ReaderEnvironment.WaitFor(() => listener.Text?.Contains("Lane assist traffic jam A5: On") == true, 15000);
        Assert.Equal("01", Convert.ToHexString(Did("Front camera", 0x2A31)));
    }

    [Fact]
    public void The_RKDS_page_reads_the_dataset_with_the_PIN_and_writes_a_changed_mode_with_its_checksum()
    {
        var page = new VagRKDSPage();
        page.ApplyQueryAttributes(new Dictionary<string, object>
        {
            [nameof(TransmissionTypes)] = TransmissionTypes.Automatic,
            [nameof(VagCodingTypes.VehicleGen)] = VagCodingTypes.MQB,
        });
        page.FindByName<Entry>("entryPassword").Text = "20103";
        var pick = page.FindByName<Button>("btnPickODIS");
        // The same button both reads and writes. The enabled pick button is taken as the sign that
        // the read has finished.
        Call(page, "btnSaveState_Clicked");
        ReaderEnvironment.WaitFor(() => pick.IsEnabled, 15000);
        Assert.True(page.FindByName<Switch>("switchIndividual").IsToggled);
        Assert.False(page.FindByName<Switch>("switchComfort").IsToggled);

        page.FindByName<Switch>("switchComfort").IsToggled = true;
        Call(page, "btnSaveState_Clicked");
        // The first byte changing means the write landed. Then the whole dataset, including its
        // last byte, must match.
        ReaderEnvironment.WaitFor(() => Did("Instrument", 0x2A20)[0] == 0x03, 15000);
        // The spaces are only for reading and are removed before comparing.
        Assert.Equal("03242 62A2C303205".Replace(" ", ""), Convert.ToHexString(Did("Instrument", 0x2A20)));
        ReaderEnvironment.WaitFor(() => pick.IsEnabled, 15000);
        Assert.True(page.FindByName<Switch>("switchComfort").IsToggled);
    }

    [Fact]
    public void An_ODIS_file_is_taken_only_with_the_dataset_length_and_a_valid_checksum()
    {
        var path = Path.Combine(Path.GetTempPath(), $"rkds_{Guid.NewGuid():N}.xml");
        File.WriteAllText(path, "<MESSAGE><RESULT><PARAMETER_DATA DIAGNOSTIC_ADDRESS=\"0x0017\">0x03,0x24,0x26,0x2A,0x2C,0x30,0x32,0x05</PARAMETER_DATA></RESULT></MESSAGE>");
        try
        {
            var bytes = RKDSCodingVariants.GetBytesFromXmlFile(path);
            Assert.Equal("032426 2A2C303205".Replace(" ", ""), Convert.ToHexString(bytes));
            Assert.True(RKDSCodingVariants.IsByteArrayValid(bytes));
            // Flipping one bit of the last byte must make the array invalid.
            bytes[^1] ^= 1;
            Assert.False(RKDSCodingVariants.IsByteArrayValid(bytes));
            // An array one byte short is refused as well.
            Assert.False(RKDSCodingVariants.IsByteArrayValid(bytes[..^1]));
        }
        finally
        {
            // The temp file is deleted even when an assertion fails.
            File.Delete(path);
        }
    }
}
