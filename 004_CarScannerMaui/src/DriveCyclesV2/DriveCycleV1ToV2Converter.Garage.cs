using CarScannerMaui.DriveCyclesV2;
using SQLite;

namespace CarScannerMaui.Garage
{
    /// <summary>The regions a garage car can be filed under (a V1 import files its cars under Europe).</summary>
    public enum CarRegion { Europe, America, Asia, Other }

    /// <summary>
    /// What the V1 trip import needs of a garage car: the model its V1 trips were logged under, its
    /// maker, region and vehicle type (stored in the "cars" table), and the defaults of a new car.
    /// </summary>
    public partial class MyCar
    {
        /// <summary>The model a car gets when none is known; V1 trips under it are not tied to a car.</summary>
        public const string DefaultModel = "Default";
        public const string DefaultCarMaker = "";
        public const string DefaultCarName = "My car";
        public const string DefaultVehicleType = "Car";

        [Ignore]
        public long Id => ID;

        [Column("model")]
        public string Model { get; set; } = DefaultModel;

        [Column("car_maker")]
        public string CarMaker { get; set; } = DefaultCarMaker;

        /// <summary>The car's shown name (the row's name).</summary>
        [Ignore]
        public string CarName { get => Name; set => Name = value; }

        [Column("region")]
        public CarRegion CarRegion { get; set; }

        [Column("vehicle_type")]
        public string VehicleType { get; set; } = DefaultVehicleType;
    }

    /// <summary>The garage's cars as the V1 import reads and adds them (over the garage database).</summary>
    public sealed class MyCarManager
    {
        public static MyCarManager Instance { get; } = new();

        public Task<List<MyCar>> GetAllAsync() => database.database.get_cars();

        /// <summary>Stores a new car and returns its id.</summary>
        public async Task<long> SaveAsync(MyCar car) => (await database.database.add_new_car(car).ConfigureAwait(false)).ID;
    }
}

namespace CarScannerMaui.DriveCyclesV2
{
    /// <summary>The app's trip log as V1toV2 reaches it (the repository and its database).</summary>
    public sealed class VehicleDataSensorManager
    {
        public static VehicleDataSensorManager Instance { get; } = new();

        public DriveCycleRepository DatabaseDriveCycles => DriveCycleRepository.Instance;
    }
}
