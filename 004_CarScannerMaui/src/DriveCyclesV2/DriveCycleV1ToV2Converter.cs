/*
 * Moves drive cycles from the older DriveCycle table into V2 storage, linking each converted cycle
 * to a garage car. The two ImportV1DatabaseAsync overloads read a separate database file opened
 * read-only. They find or create a MyCar per vehicle model, then call ToV2 on each old cycle with
 * that car's id. V1toV2 instead reads the app's own drive-cycle database, logs its columns and
 * per-model counts, and converts every cycle to one given car id. Conversion results only go to
 * the debug log.
 */
using System.Diagnostics;
using CarScannerMaui.Garage;
using CarScannerMaui.ViewModels;
using Newtonsoft.Json;
using SQLite;
using CarScannerMaui.CarScanViewModels;

namespace CarScannerMaui.DriveCyclesV2;

internal class DriveCycleV1ToV2Converter
{
    public static async Task ImportV1DatabaseAsync(string path)
    {
        ArgumentNullException.ThrowIfNull(path);

        // Get all distinct VehicleModel values
        var sourceDb = new SQLiteAsyncConnection( path, SQLite.SQLiteOpenFlags.ReadOnly | SQLite.SQLiteOpenFlags.SharedCache);
        // The distinct non-empty models decide which cars the garage needs before any cycle is
        // converted.
        var models = await sourceDb.QueryScalarsAsync<string>(
            $"SELECT DISTINCT VehicleModel FROM {DriveCycle.TableName} WHERE VehicleModel IS NOT NULL AND VehicleModel <> ''").ConfigureAwait(false);

        // Create cars for models not yet in the garage
        var cars = await MyCarManager.Instance.GetAllAsync().ConfigureAwait(false);
        var modelToCarId = new Dictionary<string, long>();
        // The default model never gets a car, and that comparison is case-sensitive. Matching
        // against existing cars ignores case, so a model Golf reuses a car stored as GOLF.
        foreach (var model in models.Where(m => !string.Equals(m, MyCar.DefaultModel, StringComparison.Ordinal)))
        {
            var match = cars.FirstOrDefault(c => string.Equals(c.Model, model, StringComparison.OrdinalIgnoreCase));
            if (match is not null)
            {
                modelToCarId[model] = match.Id;
            }
            else
            {
                var newCar = new MyCar { Model = model, CarMaker = MyCar.DefaultCarMaker, CarName = MyCar.DefaultCarName, CarRegion = CarRegion.Europe, VehicleType = MyCar.DefaultVehicleType };
                // The value returned by SaveAsync is used as the new car's id.
                modelToCarId[model] = await MyCarManager.Instance.SaveAsync(newCar).ConfigureAwait(false);
            }
        }

        // Convert all cycles
        var allV1 = await sourceDb.Table<DriveCycle>().ToListAsync().ConfigureAwait(false);
        foreach (var v1 in allV1)
        {
            // This overload skips cycles whose model is empty, equals the default, or has no entry
            // in the map. The map uses the default case-sensitive comparer, keyed by the exact
            // strings from the DISTINCT query.
            if (!string.IsNullOrEmpty(v1.VehicleModel) &&
                !string.Equals(v1.VehicleModel, MyCar.DefaultModel, StringComparison.Ordinal) &&
                modelToCarId.TryGetValue(v1.VehicleModel, out long modelCarId))
            {
                long rc = await v1.ToV2(modelCarId);
                Debug.WriteLine($"  V1->V2 [{v1.Id}] -> [{rc}]");
            }
        }
    }

    public static async Task ImportV1DatabaseAsync(string path, IList<MyCar> cars)
    {
        ArgumentNullException.ThrowIfNull(path);
        ArgumentNullException.ThrowIfNull(cars);
        // Cars created during this run, keyed case-insensitively, so later cycles of the same
        // model reuse the first created car instead of adding another.
        var createdCarIds = new Dictionary<string, long>(StringComparer.OrdinalIgnoreCase);

        var sourceDb = new SQLiteAsyncConnection( path, SQLite.SQLiteOpenFlags.ReadOnly | SQLite.SQLiteOpenFlags.SharedCache);
        var allV1 = await sourceDb.Table<DriveCycle>().ToListAsync().ConfigureAwait(false);

        foreach (var v1 in allV1)
        {
            // Stays 0 for empty or default models. Unlike the first overload, such cycles are
            // still converted, with car id 0.
            long carId = 0;
            if (!string.IsNullOrEmpty(v1.VehicleModel) &&
                !string.Equals(v1.VehicleModel, MyCar.DefaultModel, StringComparison.Ordinal))
            {
                var match = cars.FirstOrDefault(c => string.Equals(c.Model, v1.VehicleModel, StringComparison.OrdinalIgnoreCase));
                // When no existing car matches, the created-car cache is checked first.
                // TryGetValue fills carId on a hit, and only a miss creates and caches a new car.
                if (match is null && !createdCarIds.TryGetValue(v1.VehicleModel, out carId))
                {
                    var newCar = new MyCar { Model = v1.VehicleModel, CarMaker = MyCar.DefaultCarMaker, CarName = MyCar.DefaultCarName, CarRegion = CarRegion.Europe, VehicleType = MyCar.DefaultVehicleType };
                    carId = await MyCarManager.Instance.SaveAsync(newCar).ConfigureAwait(false);
                    createdCarIds[v1.VehicleModel] = carId;
                }
                else if (match is not null)
                {
                    carId = match.Id;
                }
            }

            // ToV2 runs for every cycle, and its result is only logged.
            long rc = await v1.ToV2(carId);
            Debug.WriteLine($"  V1->V2 [{v1.Id}] -> [{rc}]");
        }
    }

    /// <summary>
    /// filename appears only in log messages; the data comes from the drive-cycle database held by
    /// VehicleDataSensorManager.
    /// </summary>
    public static async Task V1toV2(string filename, long carId)
    {
        ArgumentNullException.ThrowIfNull(filename);

        // Get all columns of DriverCycle table
        var v1Columns = VehicleDataSensorManager.Instance.DatabaseDriveCycles.DriveCycleDb.Connection.GetTableInfoAsync(DriveCycle.TableName).Result;

        Debug.WriteLine($"V1Columns [{v1Columns.Count}]: [{JsonConvert.SerializeObject(v1Columns.Where(col => !string.IsNullOrEmpty(col.Name)).Select(col => col.Name))}]");

        List<DriveCycle> allDriveCyclesV1 = await VehicleDataSensorManager.Instance
            .DatabaseDriveCycles.DriveCycleDb.Connection.Table<DriveCycle>().ToListAsync();

        Debug.WriteLine($"All DriveCyclesV1 from [{filename}]: [{allDriveCyclesV1.Count}]");

        if (allDriveCyclesV1.Count == 0)
        {
            Debug.WriteLine($"No DriveCyclesV1 found in [{filename}]");
            return;
        }

        // Lists the non-default models only for the per-model count log below. These counts do not
        // change which cycles are converted or to which car.
        var vehicleModels = (await VehicleDataSensorManager.Instance.DatabaseDriveCycles.DriveCycleDb.Connection
            .QueryScalarsAsync<string>($"SELECT DISTINCT VehicleModel FROM {DriveCycle.TableName} " +
                                $"WHERE (VehicleModel IS NOT NULL AND VehicleModel != '' AND VehicleModel != \"\")"))
            .Where(vm=>!vm.Equals(MyCar.DefaultModel)).ToList();

        Debug.WriteLine($"Distinct VehicleModel in old table [{vehicleModels.Count}]: " +
                        $"{JsonConvert.SerializeObject(vehicleModels)}");

        foreach(var model in vehicleModels)
        {            
            int driveCycleCnt = await VehicleDataSensorManager.Instance
                .DatabaseDriveCycles.DriveCycleDb.Connection
                .ExecuteScalarAsync<int>($"SELECT COUNT(*) FROM {DriveCycle.TableName} WHERE (VehicleModel = ?)", model);

            Debug.WriteLine($"DriveCyclesV1 with VehicleModel '{model}' count: [{driveCycleCnt}]");
        }

        // Every cycle is converted with the single carId argument, whatever its model.
        foreach (var v in allDriveCyclesV1)
        {
            long rc = await v.ToV2(carId);
            Debug.WriteLine($"ST: Save DriveCycleV2 [{v.Id}] -> [{rc}]");
        }
    }
}
