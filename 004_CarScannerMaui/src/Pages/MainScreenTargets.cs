using CarScannerMaui.Controls;

namespace CarScannerMaui.Pages;

// The pages the main screen opens that the app does not have yet in this build. Each shows what
// it is; the settings/purchase areas replace them with the real pages.

/// <summary>The app's menu: the terminal and the pages of each area.</summary>
public class MainMenuPage : ContentPagePlus
{
    public MainMenuPage()
    {
        Title = AppResources.MainMenu;
        var terminal = new Button { Text = AppResources.Terminal, StyleId = "btnTerminal" };
        // If App.Instance is null, the tap does nothing.
        terminal.Clicked += (_, _) => App.Instance?.NavigateToPage(typeof(TerminalPage));
        var trips = new Button { Text = Localization.GetTranslation("Trips"), StyleId = "btnTrips" };
        trips.Clicked += (_, _) => App.Instance?.NavigateToPage(typeof(DriveCyclesV2.TripsPage));
        var records = new Button { Text = Localization.GetTranslation("DataRecorder"), StyleId = "btnRecords" };
        records.Clicked += (_, _) => App.Instance?.NavigateToPage(typeof(RecordingsPage));
        var allSensors = new Button { Text = AppResources.AllSensors, StyleId = "btnAllSensors" };
        allSensors.Clicked += (_, _) => App.Instance?.NavigateToPage(typeof(AllSensorsPage));
        var coding = new Button { Text = Localization.GetTranslation("CarCoding"), StyleId = "btnCoding" };
        coding.Clicked += (_, _) => App.Instance?.NavigateToPage(typeof(Coding.PagesV2.CodingModeSelectionV2));
        var faults = new Button { Text = AppResources.ReadFaults, StyleId = "btnReadFaults" };
        faults.Clicked += async (_, _) =>
        {
            // The DTC routes are registered just before navigating, because Shell's GoToAsync with
            // a route name fails unless that route is registered.
            global::CarScannerMaui.Navigation.DtcRoutes.Register();
            await Shell.Current.GoToAsync(nameof(DTCv2.DTCv3Setup));
        };
        var wizard = new Button { Text = AppResources.DTCWizard, StyleId = "btnDtcWizard" };
        wizard.Clicked += async (_, _) =>
        {
            global::CarScannerMaui.Navigation.DtcRoutes.Register();
            await Shell.Current.GoToAsync(nameof(DTC.DTCWizardStartPage));
        };
        var mode06 = new Button { Text = Localization.GetTranslation("Mode06_Title"), StyleId = "btnMode06" };
        mode06.Clicked += (_, _) => App.Instance?.NavigateToPage(typeof(Mode06Page));
        var freezeFrame = new Button { Text = Localization.GetTranslation("FreezeFrame_Title"), StyleId = "btnFreezeFrame" };
        freezeFrame.Clicked += (_, _) => App.Instance?.NavigateToPage(typeof(FreezeFramePage));
        var ecuInfo = new Button { Text = AppResources.ECUInformation, StyleId = "btnEcuInfo" };
        ecuInfo.Clicked += (_, _) => App.Instance?.NavigateToPage(typeof(EcuInfoPage));
        var ecoTest = new Button { Text = "Eco tests", StyleId = "btnEcoTest" };
        ecoTest.Clicked += (_, _) => App.Instance?.NavigateToPage(typeof(EcoTestPage));
        var dashboard = new Button { Text = "Dashboard", StyleId = "btnDashboard" };
        dashboard.Clicked += (_, _) => App.Instance?.NavigateToPage(typeof(Dashboard.Dash.DashboardPage));
        Content = new VerticalStackLayout
        {
            Padding = 20,
            Spacing = 12,
            Children = { terminal, trips, records, allSensors, coding, faults, wizard, mode06, freezeFrame, ecuInfo, ecoTest, dashboard },
        };
    }
}

/// <summary>The GPS debug view (the GPS area builds it).</summary>
public class DebugGpsViewerPage : ContentPagePlus
{
    public DebugGpsViewerPage()
    {
        Title = "GPS";
        Content = new Label { Text = "GPS", Margin = 20 };
    }
}

/// <summary>
/// The data recorder's list (the recorder area's list page is not in this build): start and stop
/// a recording, add a speed test (measured against the live speed), the speed-test results, the
/// recorded sessions; a tapped session is read back and summed up, its replay, its charts and its
/// trouble codes open from it.
/// </summary>
public class RecordingsPage : ContentPagePlus
{
    readonly ViewModels.RecorderedTracksViewModel model = new();
    readonly Label results = new() { StyleId = "lblSpeedTests" };
    readonly Label session = new() { StyleId = "lblSession" };
    DataRecorder.DataRecordContainer? selected;

    public RecordingsPage()
    {
        Title = Localization.GetTranslation("DataRecorder");
        BindingContext = model;
        var record = new Button { StyleId = "btnRecord" };
        // This reads IsRecording on every call, so the button text always follows the recorder's
        // current state.
        void ShowRecordState() => record.Text = Localization.GetTranslation(DataRecorder.DataRecorderSession.IsRecording ? "DataRecorder_Stop" : "DataRecorder_Start");
        ShowRecordState();
        record.Clicked += (_, _) =>
        {
            if (DataRecorder.DataRecorderSession.IsRecording)
                DataRecorder.DataRecorderSession.Stop();
            else
                DataRecorder.DataRecorderSession.Start();
            // Both starting and stopping update the label and reload the list, so the list matches
            // the recorder after either action.
            ShowRecordState();
            model.LoadListV2();
        };
        var addTest = new Button { Text = Localization.GetTranslation("SpeedTest_Add"), StyleId = "btnAddSpeedTest" };
        addTest.Clicked += async (_, _) =>
        {
            // The dialog opens with a 0-60 test already filled in, which the user can change.
            var adder = new SpeedTestAdderControl(new SpeedTest.ProxySpeedTest { Name = "0-60", FromSpeed = 0, ToSpeed = 60 });
            var dialog = new ContentPage { Content = adder };
            adder.Closed += async (_, _) =>
            {
                // The dialog is popped first. The test is added only when DialogResult is exactly
                // true, since a null or false result means the dialog was cancelled.
                await Navigation.PopModalAsync();
                // The results are refreshed after any close, including a cancelled one.
                if (adder.DialogResult == true && adder.Test is { } test)
                    DataRecorder.DataRecorderSession.AddSpeedTest(test);
                ShowResults();
            };
            await Navigation.PushModalAsync(dialog);
        };
        var speedTest = new Button { Text = Localization.GetTranslation("SpeedTest"), StyleId = "btnSpeedTest" };
        speedTest.Clicked += (_, _) => App.Instance?.NavigateToPage(typeof(SpeedTestPage));
        // Dispatch moves the label update onto this page's dispatcher, whichever thread raises
        // SpeedTestFinished.
        DataRecorder.DataRecorderSession.SpeedTestFinished += _ => Dispatcher.Dispatch(ShowResults);
        var list = new CollectionView
        {
            StyleId = "listRecords",
            SelectionMode = SelectionMode.Single,
            ItemTemplate = new DataTemplate(() =>
            {
                var name = new Label();
                name.SetBinding(Label.TextProperty, nameof(DataRecorder.FileToRecordProxy.Name));
                return name;
            }),
        };
        list.SetBinding(ItemsView.ItemsSourceProperty, nameof(model.RecorderedTracks));
        list.SelectionChanged += (_, e) =>
        {
            // When the selection is cleared, CurrentSelection is empty and FirstOrDefault gives
            // null, so the previous session and its summary stay in place.
            if (e.CurrentSelection.FirstOrDefault() is not DataRecorder.FileToRecordProxy file)
                return;
            // The tapped session is kept in selected so the replay, chart and trouble-code buttons
            // all open this same loaded container. DefaultIfEmpty makes Min and Max give 0 for a
            // record with no values instead of throwing. With the "0.#" format, values 12.34 and
            // 80 show as "12.3-80".
            var container = selected = DataRecorder.DataRecordContainer.Load(file.FullPath);
            session.Text = string.Join("\n", container.Records.Select(r => $"{r.Name}: {r.RecordedElements.Count} values, " +
                $"{r.RecordedElements.Select(x => x.Value).DefaultIfEmpty().Min():0.#}-{r.RecordedElements.Select(x => x.Value).DefaultIfEmpty().Max():0.#} {r.Units}")
                .Append($"GPS: {container.Positions.Count}")
                .Concat(container.SpeedTests.Select(t => t.ResultText)));
        };
        var charts = new Button { Text = Localization.GetTranslation("DataRecorder_Charts"), StyleId = "btnCharts" };
        charts.Clicked += async (_, _) =>
        {
            // These buttons do nothing until a session has been tapped in the list.
            if (selected == null)
                return;
            var page = new DataRecorder.DataRecorderSeparateChartsPage();
            // The charts page reads the container under the interface's name, so this key has to
            // match what that page looks up.
            page.ApplyQueryAttributes(new Dictionary<string, object> { [nameof(DataRecorder.IDataRecordContainer)] = selected });
            await Navigation.PushAsync(page);
        };
        var replay = new Button { Text = Localization.GetTranslation("DataRecorder_Replay"), StyleId = "btnReplay" };
        replay.Clicked += async (_, _) =>
        {
            if (selected == null)
                return;
            var page = new DataRecorder.DataRecorderMapWithChartPage();
            page.ApplyQueryAttributes(new Dictionary<string, object> { [nameof(DataRecorder.IDataRecordContainer)] = selected });
            await Navigation.PushAsync(page);
        };
        var dtcs = new Button { Text = Localization.GetTranslation("DataRecorder_ShowDTCs"), StyleId = "btnDtcs" };
        dtcs.Clicked += async (_, _) =>
        {
            if (selected == null)
                return;
            var page = new DataRecorder.DataRecorderDTCViewerPage();
            // The trouble-code viewer takes the container wrapped in DataRecorderData, under that
            // type's own parameter name, not the raw container.
            page.ApplyQueryAttributes(new Dictionary<string, object> { [DataRecorder.DataRecorderData.ParameterName] = new DataRecorder.DataRecorderData(selected) });
            await Navigation.PushAsync(page);
        };
        ShowResults();
        Content = new ScrollView { Content = new VerticalStackLayout { Padding = 20, Spacing = 12, Children = { record, addTest, speedTest, results, list, session, replay, charts, dtcs } } };
        // The list is loaded when the page is loaded, not in the constructor.
        Loaded += (_, _) => model.LoadListV2();
    }

    void ShowResults() => results.Text = string.Join("\n", DataRecorder.DataRecorderSession.SpeedTests.Select(t => t.ResultText));
}
