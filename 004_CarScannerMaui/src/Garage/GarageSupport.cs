using System.Globalization;
using System.Text.Json;
using System.Text.Json.Serialization;
using SQLite;
using CarScannerMaui.Settings;

namespace CarScannerMaui.Garage.database
{
    /// <summary>The garage's SQLite database (table "cars") in the app's data folder.</summary>
    public static class database
    {
        private static readonly object sync = new();
        private static SQLiteConnection? connection;
        private static string? openedPath;

        public static string DatabasePath => Path.Combine(FileSystem.AppDataDirectory, "garage.db3");

        private static T Run<T>(Func<SQLiteConnection, T> action)
        {
            lock (sync)
            {
                if (connection == null || openedPath != DatabasePath)
                {
                    connection?.Dispose();
                    Directory.CreateDirectory(Path.GetDirectoryName(DatabasePath)!);
                    connection = new SQLiteConnection(DatabasePath);
                    connection.CreateTable<MyCar>();
                    openedPath = DatabasePath;
                }
                return action(connection);
            }
        }

        /// <summary>Stores a new car; the returned row carries its new ID.</summary>
        public static Task<MyCar> add_new_car(MyCar car) => Task.Run(() => Run(db =>
        {
            db.Insert(car);
            return db.Query<MyCar>("select * from cars where id = ?", car.ID).Single();
        }));

        public static Task<List<MyCar>> get_cars() => Task.Run(() => Run(db => db.Query<MyCar>("select * from cars order by id")));

        /// <summary>The car stored as selected (the first one by ID), or null.</summary>
        public static Task<MyCar?> get_last_selected_car() => Task.Run(() => Run(db =>
            db.Query<MyCar>("select * from cars where is_selected = ? order by id limit 1", true).FirstOrDefault()));

        public static Task<int> delete_car(MyCar car) => Task.Run(() => Run(db => db.Execute("delete from cars where id = ?", car.ID)));

        public static Task<int> update_car(MyCar car) => Task.Run(() => update_car_now(car));

        public static int update_car_now(MyCar car) => Run(db => db.Update(car));
    }
}

namespace CarScannerMaui.Garage
{
    public partial class GarageModel
    {
        /// <summary>Writes every car of the list (name, year, description, selection, equipment, circuits, colours) to the database.</summary>
        public void Save()
        {
            foreach (var car in Cars.ToList())
                database.database.update_car_now(car);
        }
    }

    /// <summary>A stats gauge of a car: units, upper limit and where its value comes from once connected.</summary>
    public sealed class CarStatGauge
    {
        private Func<string>? valueFrom;

        public bool Metric { get; set; } = true;

        public float Limit { get; private set; } = 140f;

        public void SetLimit(float limit) => Limit = limit;

        public void AssignWhenConnected_ValueFrom(Func<string> source) => valueFrom = source;

        public string Text => valueFrom?.Invoke() ?? "";
    }

    /// <summary>A car's stats as the garage shows them (speedometer gauges) and keeps them in cargs_{id}.pgs.</summary>
    public sealed class CarStats
    {
        public CarStats(MyCar car) => Load(car);

        public CarStats(CarStatsLight light)
        {
            CarId = light.CarId;
            CarName = light.CarName;
            Year = light.Year;
            VisualOdoMph.Metric = PhysicalOdoMph.Metric = light.Metric;
            VisualOdoMph.SetLimit(light.OdoLimit);
            PhysicalOdoMph.SetLimit(light.OdoLimit);
        }

        public long CarId { get; private set; }
        public string CarName { get; private set; } = "";
        public int Year { get; private set; }
        public CarStatGauge VisualOdoMph { get; } = new();
        public CarStatGauge PhysicalOdoMph { get; } = new();

        public void Load(MyCar car)
        {
            CarId = car.ID;
            CarName = car.Name;
            Year = car.Year;
        }

        public CarStatsLight GetPersistentCarStats() => new()
        {
            CarId = CarId,
            CarName = CarName,
            Year = Year,
            Metric = VisualOdoMph.Metric,
            OdoLimit = VisualOdoMph.Limit,
        };
    }

    /// <summary>The stored form of CarStats.</summary>
    public sealed class CarStatsLight
    {
        public long CarId { get; set; }
        public string CarName { get; set; } = "";
        public int Year { get; set; }
        public bool Metric { get; set; } = true;
        public float OdoLimit { get; set; } = 140f;
    }

    public enum TestCarSpeedRange
    {
        Test60Km,
        Test100Km,
        Test60Mi,
    }

    /// <summary>A car's equipment (engine torque and speed, mass, acceleration test), stored as JSON in the car row.</summary>
    public sealed class Equipment
    {
        /// <summary>The equipment of the selected car.</summary>
        public static Equipment car_equipment_final { get; set; } = new("");

        public Equipment(string? json)
        {
            if (string.IsNullOrWhiteSpace(json))
                return;
            try
            {
                var stored = JsonSerializer.Deserialize<Equipment>(json);
                if (stored != null)
                    CopyFrom(stored);
            }
            catch (JsonException)
            {
                // A damaged equipment text gives the defaults.
            }
        }

        public Equipment(Equipment other) => CopyFrom(other);

        [JsonConstructor]
        public Equipment()
        {
        }

        private void CopyFrom(Equipment other)
        {
            DragResult = new DragResults { best_test = other.DragResult.best_test };
            DivergenceTolerance = other.DivergenceTolerance;
            Odo = new OdoValues { Mph = new UnitValue { Value = other.Odo.Mph.Value }, Mass = other.Odo.Mass };
            Torque = new TorqueValues { NM = other.Torque.NM };
            RPM = other.RPM;
        }

        public DragResults DragResult { get; set; } = new();
        public double DivergenceTolerance { get; set; } = 0.25;
        public OdoValues Odo { get; set; } = new();
        public TorqueValues Torque { get; set; } = new();
        public double RPM { get; set; } = 5000;

        public string Stringify() => JsonSerializer.Serialize(this);

        public sealed class DragResults
        {
            public TestCarSpeedRange best_test { get; set; } = TestCarSpeedRange.Test60Mi;
        }

        public sealed class OdoValues
        {
            public UnitValue Mph { get; set; } = new();
            public double Mass { get; set; } = SharedSettings.Instance.VehicleMass;
        }

        public sealed class TorqueValues
        {
            public double NM { get; set; } = 200;
        }

        public sealed class UnitValue
        {
            public double Value { get; set; }

            public string FormatWithUnit(string unit) => Value.ToString("0.#", CultureInfo.CurrentCulture) + " " + unit;
        }
    }

    public static class Consumption
    {
        /// <summary>Litres per US gallon.</summary>
        public const double c_gal_q = 3.785411784;
        /// <summary>Energy of a litre of petrol, MJ.</summary>
        public const double c_ICEF_GASOLINE_ENERGY = 34.2;
    }

    public static class UnitConstants
    {
        public const string km = "km";
        public const string mi = "mi";
    }

    /// <summary>The app's settings as the garage reloads them after a car change.</summary>
    public static class Settings
    {
        public static void LoadSettings() => SharedSettings.Instance.Reload();
    }

    /// <summary>The app's settings as a car keeps a copy of them (MyCar.SettingsString).</summary>
    public static class Preferences
    {
        public static StatePreferences GetCurrentSettings() => new();

        public sealed class StatePreferences
        {
            /// <summary>The stored settings (the backup's keys) as JSON.</summary>
            public string ExportToString() => JsonSerializer.Serialize(SharedSettings.BackupPreferenceKeys
                .ToDictionary(k => k, k => Microsoft.Maui.Storage.Preferences.Default.Get<string?>(k, null)));
        }
    }
}
