global using Prefs = CarScannerMaui.Settings.SharedSettings;

namespace CarScannerMaui
{
    /// <summary>The current profile: the selected vehicle profile and the selected garage car.</summary>
    public partial class Profile
    {
        public ProfilesV2.OBDReaderProfileV2? VehicleProfile { get; set; }
    }

    /// <summary>The selected garage car as the trips see it.</summary>
    public partial class ProfileCar
    {
        public ProfileCar()
        {
        }

        public ProfileCar(Garage.MyCar car)
        {
            Id = car.ID;
            Name = car.Name;
        }

        public string Name { get; set; } = "";
    }
}
