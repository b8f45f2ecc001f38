using CarScannerMaui.CarScanViewModels;
using CarScannerMaui.DriveCyclesV2;
using CarScannerMaui.DataRecorder;
using CarScannerMaui.DTC;
using CarScannerMaui.Garage;

namespace CarScannerMaui.Tests;

/// <summary>The V1 trip import and the recorder's replay and DTC export.</summary>
[Collection("Shared settings store")]
public class Recorder2Tests
{
    public Recorder2Tests() => AppEnvironment.Ensure();

    [Fact]
    public async Task A_V1_file_s_trips_go_to_the_garage_car_of_their_model_made_when_missing()
    {
        // A random suffix keeps model names unique in the shared garage, so the single Passat car
        // below can only be the one this import made.
        var tag = Guid.NewGuid().ToString("N")[..8];
        var golf = new MyCar { Name = "mine", Model = "Golf" + tag };
        var golfId = await MyCarManager.Instance.SaveAsync(golf);
        var path = Path.Combine(Path.GetTempPath(), $"v1-{tag}.db3");
        var v1File = new SQLite.SQLiteAsyncConnection(path);
        await v1File.CreateTableAsync<DriveCycle>();
        var start = new DateTime(2018, 3, 1, 8, 0, 0, DateTimeKind.Local);
        // The Golf trip's model differs from the saved car only in case. The Passat has no car
        // yet, so the import must create one.
        await v1File.InsertAllAsync(new[]
        {
            new DriveCycle { VehicleModel = "GOLF" + tag, StartTime = start, EndTime = start.AddMinutes(10), DistanceTotal_km = 5 },
            new DriveCycle { VehicleModel = "Passat" + tag, StartTime = start.AddHours(1), EndTime = start.AddHours(2), DistanceTotal_km = 80 },
        });
        await v1File.CloseAsync();

        await DriveCycleV1ToV2Converter.ImportV1DatabaseAsync(path);

        var passat = Assert.Single(await MyCarManager.Instance.GetAllAsync(), c => c.Model == "Passat" + tag);
        // A car created by the import gets the Europe region and the default name.
        Assert.Equal((CarRegion.Europe, MyCar.DefaultCarName), (passat.CarRegion, passat.Name));
        Assert.Equal(5, (await TripOf(golfId)).DistanceTotal_km, 6);      // matched case-insensitively
        Assert.Equal(80, (await TripOf(passat.Id)).DistanceTotal_km, 6);
    }

    [Fact]
    public async Task A_recorded_session_s_codes_are_kept_in_its_file_and_exported_as_CSV_from_the_viewer()
    {
        var session = new DataRecordContainer(DateTime.Now);
        var code = new DTCItemV2("?");
        // Bytes 03 01 make code P0301. The three status flags come back as TF CDTC WIR in the CSV.
        code.SetDtcInfo([0x03, 0x01], true, 6, DTCStatusHelper.TestFailed | DTCStatusHelper.ConfirmedDTC | DTCStatusHelper.WarningIndicatorRequested);
        session.DTCs.Add(code);
        var path = Path.Combine(Path.GetTempPath(), $"dtc_{Guid.NewGuid():N}{DataRecordContainer.Extension}");
        session.Save(path);
        // Files already present are remembered so the new CSV can be told apart from files left by
        // earlier runs.
        var before = Directory.GetFiles(FileSystem.CacheDirectory, "DTC_*.csv").ToHashSet();

        var page = new DataRecorderDTCViewerPage();
        page.ApplyQueryAttributes(new Dictionary<string, object> { [DataRecorderData.ParameterName] = new DataRecorderData(DataRecordContainer.Load(path)) });
        page.ExportCommand.Execute(null);

        string? csv = null;
        // The export finishes after Execute returns, so poll up to 100 times, 50 ms apart (about 5
        // s).
        for (int i = 0; i < 100 && csv == null; i++, await Task.Delay(50))
            csv = Directory.GetFiles(FileSystem.CacheDirectory, "DTC_*.csv").FirstOrDefault(f => !before.Contains(f));
        Assert.NotNull(csv);
        // A short extra wait so the file is fully written before its lines are read.
        await Task.Delay(100);
        Assert.Equal(new[]
        {
            $"\"{Path.GetFileNameWithoutExtension(path)}: 1 DTC\"",
            "\"Diagnostic trouble codes\"",
            "\"P0301 Cylinder 1 Misfire Detected [TF CDTC WIR]\"",
        }, await File.ReadAllLinesAsync(csv));
    }

    static async Task<DriveCycleV2> TripOf(long carId) => Assert.Single(await DriveCycleRepository.Instance.QueryTripsAsync(
        new TripFilter { CarIds = [carId] }, new TripSort { Key = TripSortKey.StartTime }, new PagingOptions())).Data;
}
