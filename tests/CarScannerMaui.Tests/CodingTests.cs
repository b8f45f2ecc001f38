using System.Reflection;
using CarScannerMaui.Coding;
using CarScannerMaui.Coding.Models;
using CarScannerMaui.Coding.MQB.Adaptations;
using CarScannerMaui.Coding.PagesV2;
using CarScannerMaui.Coding.PagesV2.ViewModels;
using CarScannerMaui.Coding.UI;
using CarScannerMaui.OBD2;
using CarScannerMaui.OBD2.Services;

namespace CarScannerMaui.Tests;

/// <summary>
/// The coding pages against the ELM327 stand-in: the transmission's long coding read, edited bit
/// by bit and written with the login, the bit rules of its options, the failure when the unit's
/// login is not answered in time; the engine's hex coding (SSM memory) read, edited and written
/// with its checksum; the coding entry's group rows each opening their page for the row's unit.
/// </summary>
[Collection("Shared settings store")]
public class CodingTests : IDisposable
{
    private readonly Elm327.Emulator emulator = new();
    private readonly OBDDataReader reader = OBDDataReader.Instance;

    public CodingTests()
    {
        AppEnvironment.Ensure();
        ReaderEnvironment.PointAt(emulator.Start(0));
        ReaderEnvironment.Connect(reader);
    }

    public void Dispose()
    {
        ReaderEnvironment.Stop(reader);
        emulator.Dispose();
    }

    private byte[] TransmissionCoding => emulator.Car.FindEcu("Transmission")!.ReadDid(0x0600)!;

    private static LongCodingPage OpenLongCoding()
    {
        var page = new LongCodingPage();
        var unit = new UnitModel { Name = "Transmission", Header = "7E1" };
        page.ApplyQueryAttributes(new Dictionary<string, object> { ["Unit"] = unit, ["ViewModel"] = new LongCodingModel(unit) });
        Call(page, "page_Loaded");
        return page;
    }

    private static void Call(Page page, string handler, object? sender = null) =>
        page.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(page, [sender ?? page, EventArgs.Empty]);

    private static CheckBox Bit(Page page, int index, int bit) =>
        page.GetVisualTreeDescendants().OfType<CheckBox>().Single(c => c.StyleId == $"bit{index}_{bit}");

    /// <summary>Runs a handler and waits until the status line shows its outcome.</summary>
    private static string Run(Page page, string handler)
    {
        var status = page.FindByName<Label>("lbStatus");
        status.Text = "";
        Call(page, handler);
        ReaderEnvironment.WaitFor(() => !string.IsNullOrEmpty(status.Text), 15000);
        return status.Text;
    }

    [Fact]
    public void A_long_coding_is_read_a_bit_changed_and_written_and_a_new_read_shows_it()
    {
        var page = OpenLongCoding();
        var value = page.FindByName<HexEditorView>("txtValue");
        Call(page, "BtnUpdateState_Clicked");
        ReaderEnvironment.WaitFor(() => value.HexView == "0001023000000000000205");
        Assert.Equal(0, page.FindByName<Picker>("cbFirmware").SelectedIndex);

        Bit(page, 5, 3).IsChecked = true;
        page.FindByName<Entry>("entryPassword").Text = "1234";
        Assert.Equal(AppResources.ResourceManager.GetString("coding_progress_DataAccepted"), Run(page, "btnSaveState_Clicked"));
        Assert.Equal("0001023000080000000205", Convert.ToHexString(TransmissionCoding));

        var again = OpenLongCoding();
        Call(again, "BtnUpdateState_Clicked");
        ReaderEnvironment.WaitFor(() => again.FindByName<HexEditorView>("txtValue").HexView == "0001023000080000000205");
        Assert.True(Bit(again, 5, 3).IsChecked);
    }

    [Fact]
    public void Option_bits_follow_their_rules_torque_type_is_one_hot_and_the_pedal_option_sets_byte_0()
    {
        var page = OpenLongCoding();
        var value = page.FindByName<HexEditorView>("txtValue");
        value.SetHexStringFromString("0000010000000000000205");

        Bit(page, 2, 1).IsChecked = true;   // 6D1: bits 0 and 2 of byte 2 are cleared
        Assert.Equal(0x02, value.GetByteObject(2).Value);
        Assert.Equal(2, page.FindByName<Picker>("cbTransmissionTorqueType").SelectedIndex);

        Bit(page, 3, 5).IsChecked = true;   // AWD IVECK/DSG: byte 3 = 0x20 and byte 0 bit 5 set
        Assert.Equal(0x20, value.GetByteObject(3).Value);
        Assert.True(value.GetBitObject(0, 5).Checked);
        Bit(page, 3, 5).IsChecked = false;  // None: byte 3 bits 4-6 and byte 0 bit 5 cleared
        Assert.Equal(0x00, value.GetByteObject(3).Value);
        Assert.False(value.GetBitObject(0, 5).Checked);

        Bit(page, 1, 2).IsChecked = true;   // six cylinders keeps bit 2; a cleared bit clears both
        Bit(page, 1, 2).IsChecked = false;
        Assert.Equal(0x00, value.GetByteObject(1).Value);
    }

    [Fact]
    public void A_login_that_gets_no_reply_in_time_shows_the_failure_not_success()
    {
        var page = OpenLongCoding();
        Call(page, "BtnUpdateState_Clicked");
        ReaderEnvironment.WaitFor(() => page.FindByName<HexEditorView>("txtValue").HexView == "0001023000000000000205");
        Bit(page, 4, 0).IsChecked = true;
        page.FindByName<Entry>("entryPassword").Text = "1234";
        var status = page.FindByName<Label>("lbStatus");
        status.Text = "";
        Call(page, "btnSaveState_Clicked");
        // The write lands and is answered; the adapter then falls silent during the login's
        // one-second delay.
        ReaderEnvironment.WaitFor(() => TransmissionCoding[4] == 0x01);
        Thread.Sleep(300);
        emulator.Stop();
        ReaderEnvironment.WaitFor(() => !string.IsNullOrEmpty(status.Text), 15000);
        Assert.StartsWith(AppResources.ResourceManager.GetString("coding_progress_DataRejected")!, status.Text);
    }

    [Fact]
    public void Save_and_the_resets_with_an_empty_or_non_hex_password_send_nothing_and_keep_the_coding()
    {
        var page = OpenLongCoding();
        Call(page, "BtnUpdateState_Clicked");
        ReaderEnvironment.WaitFor(() => page.FindByName<HexEditorView>("txtValue").HexView == "0001023000000000000205");
        Bit(page, 5, 3).IsChecked = true;

        foreach (var password in new[] { "", "12G4" })
        {
            page.FindByName<Entry>("entryPassword").Text = password;
            foreach (var handler in new[] { "btnSaveState_Clicked", "btnResetOnOff_Clicked", "btnResetHard_Clicked", "btnResetSoft_Clicked" })
                Call(page, handler);
        }

        Assert.Equal("0001023000000000000205", Convert.ToHexString(TransmissionCoding));
    }

    [Theory]
    [InlineData(" 6E 06 00", "2E0600000102", true)]
    [InlineData(" 7F 2E 31", "2E0600000102", false)]
    [InlineData(" 62 06 01 00", "220600", false)]
    [InlineData(" 71 02 12 34", "31021234", true)]
    public void Positive_replies_echo_the_service_and_identifier(string reply, string request, bool positive) =>
        Assert.Equal(positive, OBDStringHelper.IsPositiveResponseCode(reply, request));

    private const string HexItem = """{"Name":"Idle","ReadAddress":"0F1A00","Length":4}""";

    private static CodingWithHexInput OpenHexCoding()
    {
        var page = new CodingWithHexInput();
        page.ApplyQueryAttributes(new Dictionary<string, object> { ["item"] = HexItem, ["ecu"] = """{"Name":"Engine","Header":"7E0"}""" });
        return page;
    }

    [Fact]
    public void A_hex_coding_edit_is_written_with_its_checksum_and_becomes_the_current_value()
    {
        var page = OpenHexCoding();
        Call(page, "BtnUpdateState_Clicked");
        // The read is done once its buttons have changed (the value is set a moment before).
        ReaderEnvironment.WaitFor(() => !page.FindByName<Button>("btnUpdateState").IsVisible);
        Assert.Equal("05 2C 01 32", page.Model.CurrentValue!.String);

        var hex = page.FindByName<Entry>("entryHex");
        hex.Text = "07";
        page.GetType().GetMethod("HexEntry_Completed", BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(page, [hex, EventArgs.Empty]);
        Assert.Equal("07 2C 01 34", page.Model.NewValueText);

        Call(page, "btnSaveState_Clicked");
        ReaderEnvironment.WaitFor(() => page.FindByName<Button>("btnUpdateState").IsVisible);
        Assert.Equal("072C0134", Convert.ToHexString(emulator.Car.FindEcu("Engine")!.ReadMemory(0x0F1A00, 4)!));
        Assert.Equal("072C0134", page.Model.MyCodingItem.LastValue);
    }

    [Fact]
    public void The_hex_pages_byte_entries_leave_nothing_changed_before_an_item_or_a_read()
    {
        // No model yet: the page's query has not been applied (or its item did not parse).
        var failed = new CodingWithHexInput();
        var page = OpenHexCoding();
        foreach (var (on, entry, text) in new[] { (failed, "entryBin", "00000111"), (failed, "entryHex", "07"), (page, "entryHex", "07") })
            LeaveByteEntry(on, entry, text);
        Assert.Null(failed.Model);
        Assert.Equal("", page.Model.NewValueText);
    }

    [Fact]
    public void A_byte_entry_left_empty_or_not_binary_keeps_the_value_read()
    {
        var page = OpenHexCoding();
        page.Model.CurrentValue = new HexObject(0x0F1A00, [0x05, 0x2C, 0x01, 0x32]);
        foreach (var (entry, text) in new[] { ("entryBin", ""), ("entryBin", "2"), ("entryBin", "111111111"), ("entryHex", "") })
            LeaveByteEntry(page, entry, text);
        Assert.Equal("05 2C 01 32", page.Model.GetNewValue().String);
    }

    /// <summary>Types into the hex page's bit (entryBin) or hex (entryHex) byte entry and leaves it, as its Unfocused handler hears.</summary>
    private static void LeaveByteEntry(CodingWithHexInput page, string entry, string text)
    {
        var input = page.FindByName<Entry>(entry);
        input.Text = text;
        page.GetType().GetMethod(entry == "entryBin" ? "BinEntry_Unfocused" : "HexEntry_Unfocused", BindingFlags.Instance | BindingFlags.NonPublic)!
            .Invoke(page, [input, new FocusEventArgs(input, false)]);
    }

    [Fact]
    public void A_hex_value_typed_in_full_is_taken_only_with_a_valid_checksum()
    {
        var model = new HexCodingModel(0x0F1A00, null, HexBasedStudCoding.ParseFromJson(HexItem)!)
        {
            CurrentValue = new HexObject(0x0F1A00, [0x05, 0x2C, 0x01, 0x32]),
        };
        Assert.False(model.SetNewHexFullValue("07 2C 01 32"));
        Assert.False(model.SetNewHexFullValue("07 2C 34"));
        Assert.True(model.SetNewHexFullValue("07 2C 01 34"));
        Assert.Equal("07 2C 01 34", model.GetNewValue().String);
    }

    private static Task<bool> Invoke(Page page, string method, params object[] args) =>
        (Task<bool>)page.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(page, args)!;

    [Fact]
    public void Four_tyre_sensor_ids_are_read_and_a_changed_one_is_written_and_read_back()
    {
        var page = new TPMS4WheelsPage();
        Call(page, "page_Loaded");
        var write = page.FindByName<Button>("btnSaveNewValue");
        page.FindByName<Button>("btnUpdateState").SendClicked();
        ReaderEnvironment.WaitFor(() => write.IsVisible);
        Assert.Equal("0A1B2C03", page.FindByName<Entry>("entryRearLeft").Text);

        page.FindByName<Entry>("entryRearLeft").Text = "0A1B2C33";
        var activity = page.FindByName<VerticalStackLayout>("activityFrame");
        write.SendClicked();
        ReaderEnvironment.WaitFor(() => activity.Children.Count == 2);
        Assert.Equal(AppResources.ResourceManager.GetString("coding_progress_DataAccepted"), ((Label)activity.Children[0]).Text);
        Assert.Equal("0A1B2C33", Convert.ToHexString(emulator.Car.FindEcu("TPMS")!.ReadDid(0x2A03)!));
    }

    [Fact]
    public async Task Toyota_tyre_ids_are_read_and_written_and_a_wrong_input_is_refused()
    {
        var page = new ToyotaTPMS2APage();
        using var cts = new CancellationTokenSource(20000);
        Assert.True(await Invoke(page, "LoadTPMSValue", new Action<string>(_ => { }), cts.Token));

        page.FindByName<Entry>("entryNewValue").Text = "1A2B3C01 1A2B3C02 1A2B3C03";
        Assert.False(await Invoke(page, "SetTPMSValue", cts.Token));
        page.FindByName<Entry>("entryNewValue").Text = "1A2B3C01 1A2B3C02 1A2B3C03 1A2B3C44";
        Assert.True(await Invoke(page, "SetTPMSValue", cts.Token));
        Assert.Equal("1A2B3C011A2B3C021A2B3C031A2B3C44", Convert.ToHexString(emulator.Car.FindEcu("TPMS")!.ReadLocalId(0x2A)!));
    }

    [Fact]
    public void The_value_picker_filters_by_hex_and_hands_the_chosen_value_to_the_caller()
    {
        var values = Enumerable.Range(0, 40).Select(i => new CarScannerMaui.Common.ValueItemWithTranslation { Value = i.ToString() }).ToList();
        CarScannerMaui.Common.ValueItemWithTranslation? chosen = null;
        var page = new ItemWithValueSelectorPage();
        page.ApplyQueryAttributes(new Dictionary<string, object>
        {
            ["args"] = new CarScannerMaui.Navigation.Arguments.ItemWithValueSelectorPageNavigationArgs("Value", values, values[0], v => chosen = v),
        });
        Assert.Equal(40, page.FilteredItems.Count);

        page.FindByName<SearchBar>("searchBar").Text = "0x1A";
        Assert.Equal("26", Assert.Single(page.FilteredItems).ReadValue);
        page.FindByName<SearchBar>("searchBar").Text = "";
        Assert.Equal(40, page.FilteredItems.Count);

        page.FindByName<CollectionView>("cvItems").SelectedItem = values[26];
        Assert.Same(values[26], chosen);
    }

    [Fact]
    public void The_value_picker_finds_a_word_with_an_x_by_its_text()
    {
        var values = new[] { "Xenon", "Halogen" }.Select((t, i) => new CarScannerMaui.Common.ValueItemWithTranslation { Value = (i + 1).ToString(), Title = t }).ToList();
        var page = new ItemWithValueSelectorPage();
        page.ApplyQueryAttributes(new Dictionary<string, object>
        {
            ["args"] = new CarScannerMaui.Navigation.Arguments.ItemWithValueSelectorPageNavigationArgs("Value", values, values[0], _ => { }),
        });
        page.FindByName<SearchBar>("searchBar").Text = "xenon";
        Assert.Same(values[0], Assert.Single(page.FilteredItems));
    }

    [Fact]
    public void An_adaptation_value_is_read_changed_with_the_login_written_and_read_back()
    {
        var model = MQBAdaptationService.GetListModel(MQBAdaptationService.DashboardHeader, "20103");
        var lights = (AdaptationChannel)model.Containers.Single(c => c.Name == "DaytimeRunningLights");
        Assert.Equal("01", lights.ValueText);
        model.SelectedContainers.Clear();
        model.SelectedContainers.Add(lights);
        model.AdaptationOptions.Single(o => o.Service == lights.Name && o.Caption == "Off").CloneInto(lights);

        MQBAdaptationService.Financial = "";
        var page = new CodingServiceProcedurePage();
        page.ApplyQueryAttributes(new Dictionary<string, object> { ["model"] = model });
        Call(page, "page_Loaded");
        // The page re-reads the channel once the adaptation answered OK.
        ReaderEnvironment.WaitFor(() => MQBAdaptationService.Financial == "None" && lights.ValueText == "00", 15000);
        Assert.Equal("00", Convert.ToHexString(emulator.Car.FindEcu("Instrument")!.ReadDid(0x2A11)!));
    }

    [Fact]
    public void An_adaptation_with_a_wrong_login_code_is_refused_and_writes_nothing()
    {
        var interval = MQBAdaptationService.Channels.Single(c => c.Name == "ServiceIntervalDistance");
        interval.PendingValue = [0x01, 0x2C];
        Assert.StartsWith("Login refused", MQBAdaptationService.DoAdaptation(interval.Name!, "12345", ""));
        Assert.Equal("0096", Convert.ToHexString(emulator.Car.FindEcu("Instrument")!.ReadDid(0x2A10)!));
        interval.PendingValue = null;
    }

    [Fact]
    public void The_gateway_installation_list_marks_fitted_units_that_do_not_answer()
    {
        var groups = MQBAdaptationService.GetGroups();
        var modules = ((ModuleListInfo)MQBAdaptationService.GetGateway(groups)!).ModuleList!.Modules!;
        var cluster = modules.Single(m => m.Address == 0x17);
        Assert.Equal(("FULLY_EQUIPPED", "YES"), (cluster.ExpectedToBeFitted, cluster.FittedAndCommunicating));
        Assert.Equal("CA714-0100", cluster.IdentificationString);
        var steering = modules.Single(m => m.Address == 0x44);
        Assert.Equal(("FULLY_EQUIPPED", "NO"), (steering.ExpectedToBeFitted, steering.FittedAndCommunicating));
        Assert.True(MQBAdaptationService.IsPaired(MQBAdaptationService.GetDashboard(groups)!));
    }

    [Fact]
    public async Task A_backup_of_the_adaptations_is_restored_from_the_backup_page()
    {
        var path = await MQBAdaptationService.CreateBackupAsync();
        var interval = MQBAdaptationService.Channels.Single(c => c.Name == "ServiceIntervalDistance");
        interval.PendingValue = [0x01, 0x2C];
        Assert.Equal("OK", MQBAdaptationService.DoAdaptation(interval.Name!, "20103", ""));
        Assert.Equal("012C", Convert.ToHexString(emulator.Car.FindEcu("Instrument")!.ReadDid(0x2A10)!));

        MQBAdaptationService.LoginCode = "20103";
        var page = new CodingBackupPage();
        Call(page, "ContentPage_Loaded");
        Assert.Contains(path, (IEnumerable<string>)page.FindByName<CollectionView>("backupsList").ItemsSource);
        page.GetType().GetMethod("item_Tapped", BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(page, [page, new TappedEventArgs(path)]);
        Call(page, "btnRestore_Tapped");
        ReaderEnvironment.WaitFor(() => page.FindByName<Label>("lbLog").Text?.Contains("ServiceIntervalDistance: OK") == true, 15000);
        Assert.Equal("0096", Convert.ToHexString(emulator.Car.FindEcu("Instrument")!.ReadDid(0x2A10)!));
    }

    [Fact]
    public void A_row_of_each_coding_group_opens_its_page_for_the_rows_unit()
    {
        // The rows open their pages through Shell routes (each on top of the last): the entry is the
        // shell's page in the app's window.
        MQBAdaptationService.LoginCode = "20103";
        MQBAdaptationService.Financial = "";
        var entry = new CodingModeSelectionV2();
        var shell = new Shell { Items = { new ShellContent { Content = entry } } };
        var window = new Window(shell);
        var application = Application.Current!;
        typeof(Application).GetMethod("AddWindow", BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(application, [window]);
        var groups = ((CodingModeSelectionModel)entry.BindingContext).Groups;
        groups.Clear();
        // The groups as LoadCurrentList builds them for the gateway (its UI-thread post has no loop here).
        var found = MQBAdaptationService.GetGroups();
        typeof(CodingModeSelectionV2).GetField("groups", BindingFlags.Instance | BindingFlags.NonPublic)!.SetValue(entry, found);
        typeof(CodingModeSelectionV2).GetMethod("CreateMQBGroupModel", BindingFlags.Instance | BindingFlags.NonPublic)!
            .Invoke(entry, [new Action<bool, bool>((_, _) => { }), found.SA!.SupportedGroup!]);
        Page Open(string group, string title)
        {
            var row = groups.Single(g => g.Name == AppResources.ResourceManager.GetString(group)).Single(r => r.Key == title);
            var before = shell.CurrentPage;
            Call(entry, "groupItem_Tapped", new Label { BindingContext = row });
            ReaderEnvironment.WaitFor(() => shell.CurrentPage != before);
            return shell.CurrentPage;
        }

        Assert.Equal("7E1", Assert.IsType<LongCodingPage>(Open("coding_Group_LongCoding", "Transmission")).Model.Unit.Header);
        Assert.Equal("7E0", Assert.IsType<CodingWithHexInput>(Open("coding_Group_EngineAndPowertrain", "Engine (hex coding)")).Model.MyECU!.Header);
        Assert.IsType<TPMS4WheelsPage>(Open("coding_Group_TPMS", "TPMS receiver (4 wheels)"));
        Assert.IsType<ToyotaTPMS2APage>(Open("coding_Group_TPMS", "TPMS receiver (Toyota)"));
        Assert.IsType<CodingBackupPage>(Open("coding_Group_BackupCreator", "Restore"));

        // The service procedure row offers the front camera's values; the chosen one is the value
        // its channel gets (and the service procedure page writes).
        var picker = Assert.IsType<ItemWithValueSelectorPage>(Open("coding_Group_ServiceProcedures", "Front camera (A5)"));
        Assert.All(picker.FilteredItems, v => Assert.Matches("^(HighBeamAssist|LaneAssistTrafficJam): ", v.DisplayTranslation));
        picker.FindByName<CollectionView>("cvItems").SelectedItem = picker.FilteredItems.Single(v => v.DisplayTranslation == "LaneAssistTrafficJam: On");
        var channel = MQBAdaptationService.Channels.Single(c => c.Name == "LaneAssistTrafficJam");
        ReaderEnvironment.WaitFor(() => channel.PendingValue != null || MQBAdaptationService.Financial == "None");
        Assert.Equal("74F", channel.Header);
        // Shell pushes the page from the picker's thread, which has no UI loop here; once it has
        // loaded, it writes the value with the stored login code (the car must still answer).
        SpinWait.SpinUntil(() => channel.PendingValue == null, 3000);
        Assert.True(channel.PendingValue?.SequenceEqual(new byte[] { 0x01 }) ?? emulator.Car.FindEcu("Front camera")!.ReadDid(0x2A31)![0] == 0x01);
        channel.PendingValue = null;
        typeof(Application).GetMethod("RemoveWindow", BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(application, [window]);
    }

    [Fact]
    public void The_login_code_page_stores_the_code_the_adaptation_writes_log_in_with()
    {
        var route = Navigation.AppRoutes.All.Single(r => r.Route == Navigation.Routes.Coding_PasswordEdit);
        var page = (Page)Activator.CreateInstance(route.PageType)!;
        page.FindByName<Entry>("entryLoginCode").Text = "20103";
        page.FindByName<Button>("btnOK").SendClicked();
        var lights = MQBAdaptationService.Channels.Single(c => c.Name == "DaytimeRunningLights");
        lights.PendingValue = [0x00];
        Assert.Equal("OK", MQBAdaptationService.DoAdaptation(lights.Name!, MQBAdaptationService.LoginCode, ""));
        Assert.Equal("00", Convert.ToHexString(emulator.Car.FindEcu("Instrument")!.ReadDid(0x2A11)!));
    }
}
