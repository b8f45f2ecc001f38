namespace CarScannerMaui.DriveCyclesV2;

/// <summary>
/// The Trips page's file jobs: the shown trips as a CSV file handed to Share, and the trips of a
/// first-version trip database (picked through the file picker) stored in the trip log, filed
/// under the garage cars of their models.
/// </summary>
public partial class TripsPage
{
    /// <summary>What a long press on the totals copies: the period's totals as text.</summary>
    sealed record DisplayedSensor(string Sensor);

    DisplayedSensor? DisplayPid => Model is null ? null
        : new($"{Model.PeriodText}: {Model.Distance:0.0} {Model.DistanceUnit}, {Model.FuelUsed:0.00} {Model.FuelUsedUnit}, {Model.TotalTime}");

    async void btnExport_Clicked(object? sender, EventArgs e)
    {
        var (headers, rows) = DriveCycleCsvExporter.Convert(Model.FilteredDayDriveCycles.ToList(), new TripManagerPage.CsvColumns());
        var path = Path.Combine(FileSystem.CacheDirectory, $"trips_{DateTime.Now:yyyyMMdd_HHmmss}.csv");
        await File.WriteAllTextAsync(path, headers + rows);
        await Share.Default.RequestAsync(new ShareFileRequest { Title = Title, File = new ShareFile(path) });
    }

    async void btnImport_Clicked(object? sender, EventArgs e)
    {
        var picked = await FilePicker.Default.PickAsync();
        if (picked is null)
            return;
        await DriveCycleV1ToV2Converter.ImportV1DatabaseAsync(picked.FullPath, await Garage.MyCarManager.Instance.GetAllAsync());
        DriveStats.Update();
        Model.UpdateFinalExperience();
    }
}
