using CarScannerMaui.Common;
using CarScannerMaui.OBD2;
using CarScannerMaui.OBD2.PIDS;
using CarScannerMaui.ViewModels;

namespace CarScannerMaui.Pages;

/// <summary>
/// The all-sensors list's rows: every sensor the connected car supports (mode-01), the calculated
/// sensors that can be computed on it and the custom sensors; the rows on screen are polled, and
/// the inputs of the calculated sensors listed.
/// </summary>
public partial class AllSensorsPage
{
    private bool searchMode;
    private List<LiveDataBaseModel> shown = [];

    /// <summary>The search bar is shown.</summary>
    public bool SearchMode
    {
        get => searchMode;
        set
        {
            searchMode = value;
            OnPropertyChanged();
        }
    }

    /// <summary>The rows in the list now (filtered).</summary>
    private List<LiveDataBaseModel> Shown => shown;

    /// <summary>The sensors to list: supported mode-01 ones, computable calculated ones, the GPS ones while it reports, custom ones; not those the sensor profile disables (settings, Sensors).</summary>
    private static IEnumerable<PID> ListedSensors() =>
        VehicleManager.SupportedStandardPIDs
            .Concat(PIDsLocator.All().OfType<CalculatedPIDV2>().Where(p => p.IsAvailable && p.Inputs.Any()).OrderBy(p => p.Name))
            .Concat(PIDsLocator.All().Where(p => p.IsAvailable && p is PID_GPSSpeed or OBD2.PIDS.CalculatedPIDs.Common.PID_GPSAltitude)) // from the phone's GPS
            .Concat(PIDsLocator.CustomPIDs.Where(p => p.IsAvailable))
            .Where(global::CarScannerMaui.MainPage.Current.PidManager.IsEnabled);

    /// <summary>Brings the rows in step with the car's sensors and returns those whose name matches filter.</summary>
    private List<LiveDataBaseModel> New(string? filter = null)
    {
        if (!LiveDataPoller.SupportLoaded)
            LiveDataPoller.LoadSupportInBackground();
        var sensors = ListedSensors().ToList();
        if (!sensors.SequenceEqual(ModelsCollection.Select(m => (PID)m.Pid)))
            ModelsCollection.ReplaceRange(sensors.Select(p => new LiveDataBaseModel(p)));
        shown = ModelsCollection
            .Where(m => string.IsNullOrWhiteSpace(filter)
                || m.Name.Contains(filter, StringComparison.OrdinalIgnoreCase)
                || m.ShortName.Contains(filter, StringComparison.OrdinalIgnoreCase))
            .ToList();
        _scrollTimer.Stop();
        _scrollTimer.Elapsed -= _scrollTimer_Elapsed;
        _scrollTimer.Elapsed += _scrollTimer_Elapsed;
        _scrollTimer.AutoReset = false;
        _scrollTimer.Start();
        return shown;
    }

    /// <summary>The sensors on screen: their requests go out through the view model.</summary>
    private void AddRequests(List<IPID> pids)
    {
        if (vm == null)
            return;
        var requests = pids.OfType<PID>()
            .Select(p => p.getOBDRequest() ?? new OBDEmptyRequest(p.ShortName, "") { UserTag = p })
            .ToList();
        vm.SendRequests(requests);
    }

    /// <summary>The view model's requests: their sensors, and the listed calculated sensors' inputs, are polled until the page closes.</summary>
    private void HandleRequests(List<OBDRequest> requests)
    {
        LiveDataPoller.Poll(requests.Select(r => r.UserTag).OfType<IPID>().Concat(Shown.Select(m => m.Pid).OfType<CalculatedPIDV2>()));
    }

    /// <summary>The car's sensors changed (support maps read after a connection): the list is rebuilt.</summary>
    private void HandleMessageEvent(object? sender, MessagingService.MessageReason reason)
    {
        if (reason == MessagingService.MessageReason.SensorsChanged)
            Filter = _filter;
    }

    /// <summary>A row opens the chart of its sensor.</summary>
    private async void row_Tapped(object? sender, TappedEventArgs e)
    {
        if ((sender as BindableObject)?.BindingContext is not LiveDataBaseModel { Pid: PID pid })
            return;
        var page = new LiveDataChartPage();
        page.ApplyQueryAttributes(new Dictionary<string, object> { ["pid"] = LiveDataChartPage.QueryFor(pid) });
        await Navigation.PushAsync(page);
    }

    /// <summary>Opens the custom sensor editor with a new sensor (mode 01); applied there, it joins the list.</summary>
    private async void btnAddSensor_Clicked(object? sender, EventArgs e)
    {
        var pid = new CustomPID { Mode = "01", Name = "Custom", ShortName = "CUSTOM." + (PIDsLocator.CustomPIDs.Count + 1), Formula = "A" };
        var page = new CarScannerMaui.Settings.SettingsPages.CustomPIDEditor();
        page.ApplyQueryAttributes(new Dictionary<string, object> { ["PID"] = pid });
        await Navigation.PushAsync(page);
    }

    private void btnExport_Clicked(object? sender, EventArgs e) => ExportSnapshotAsText();

    private void cbUpdateVisible_CheckedChanged(object? sender, CheckedChangedEventArgs e) => UpdateOnlyVisible = e.Value;
}
