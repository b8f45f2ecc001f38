using CarScannerMaui.Garage;
using CarScannerMaui.MainView;
using CarScannerMaui.OBD2;
using CarScannerMaui.OBD2.PIDS;
using CarScannerMaui.ProfilesV2;
using CarScannerMaui.Settings;

namespace CarScannerMaui.Tests;

/// <summary>
/// Vehicle profiles (the shipped data set, the licence filter, the supported-sensors test against
/// the ELM327 stand-in) and the garage (cars in SQLite, the consumption fix).
/// </summary>
[Collection("Shared settings store")]
public class ProfilesAndGarageTests
{
    public ProfilesAndGarageTests()
    {
        AppEnvironment.Ensure();
    }

    [Fact]
    public void Shipped_profiles_load_by_brand_and_a_profile_needing_a_licence_is_left_out()
    {
        SharedSettings.Instance.LicenseFinishDate = DateTime.MinValue;
        var model = new ProfileV2Model();
        Assert.Contains("Changan", model.GetBrands());
        var paid = Path.Combine(ProfilesV2Browser.db_file_name, "Changan", "paid.json");
        File.WriteAllText(paid, """{ "licence": "full", "profile": { "model": "UNI-K", "pids": [] } }""");
        var custom = Path.Combine(ProfilesV2Browser.AppDataStorage, "Profiles", "mine.json");
        File.WriteAllText(custom, """{ "brand": "Changan", "profile": { "model": "Mine", "pids": [] } }""");
        try
        {
            var profiles = new ProfileV2Model().GetProfilesForBrand("Changan");

            var cs75 = Assert.Single(profiles, p => p.Profile.ProfileModelName == "CS75 Plus");
            Assert.Equal("Changan", cs75.ProfileBrandName);
            Assert.Equal("CHANGAN.SPEED", cs75.Speed);
            Assert.Contains("suv", cs75.Segments);
            Assert.Equal(["22F40C", "22F40D", "22F405", "222B1F"], cs75.Profile.GetSupportedPIDs().Select(p => p.Request));
            Assert.Contains(profiles, p => p.Profile.ProfileModelName == "Mine");
            Assert.DoesNotContain(profiles, p => p.Profile.ProfileModelName == "UNI-K");

            SharedSettings.Instance.LicenseFinishDate = DateTime.Now.AddDays(1);
            Assert.Contains(new ProfileV2Model().GetProfilesForBrand("Changan"), p => p.Profile.ProfileModelName == "UNI-K");
        }
        finally
        {
            SharedSettings.Instance.LicenseFinishDate = DateTime.MinValue;
            File.Delete(paid);
            File.Delete(custom);
        }
    }

    [Fact]
    public async Task The_supported_sensors_test_reads_each_profile_sensor_from_the_car()
    {
        using var emulator = new Elm327.Emulator();
        ReaderEnvironment.PointAt(emulator.Start(0));
        var reader = OBDDataReader.Instance;
        try
        {
            ReaderEnvironment.Connect(reader);
            var profile = new ProfileV2Model().GetProfilesForBrand("Changan").Single(p => p.Profile.ProfileModelName == "CS75 Plus");
            var sensors = ProfileV2Model.SelectProfile(profile);
            Assert.Same(sensors[0], VehicleManager.GetAvailablePID("CHANGAN.RPM"));
            var progress = new List<int>();

            await ProfileSupportedPidsTester.InternalTest(profile.Profile, new OBD2Scanner(), this, CancellationToken.None,
                InProgress: new Progress<int>(progress.Add));

            Assert.InRange(sensors.Single(s => s.ShortName == "CHANGAN.RPM").Value, 500, 8000);
            Assert.NotNull(sensors.Single(s => s.ShortName == "CHANGAN.COOLANT").FloatValue);
            Assert.Null(sensors.Single(s => s.ShortName == "CHANGAN.WASTEGATE").FloatValue);
            ReaderEnvironment.WaitFor(() => progress.Count > 0);

            // After a restart the stored selection brings the profile's sensors back when the car's sensors load.
            Profile.CurrentProfile = null;
            ProfileV2Model.RegisterSelectedProfileSensors();
            Assert.Equal("Engine speed", VehicleManager.GetAvailablePID("CHANGAN.RPM")!.Name);
            Assert.DoesNotContain(sensors[0], PIDsLocator.CustomPIDs);
            // The main screen's connect button names the stored profile.
            Assert.Equal($"{AppResources.Connect} CS75 Plus 1.5T 6AT", new MainPageConfigurationProxyItem(MainPageButtons.ConnectECU).LocalizedString.Localized);
        }
        finally
        {
            ReaderEnvironment.Stop(reader);
        }
    }

    [Fact]
    public void A_profiles_sensors_stay_available_when_the_calculated_sensors_are_initialised_without_GPS()
    {
        PIDsLocator.Clear();
        var profile = new ProfileV2Model().GetProfilesForBrand("Changan").Single(p => p.Profile.ProfileModelName == "CS75 Plus");
        var sensors = ProfileV2Model.SelectProfile(profile);

        PIDsLocator.InitializeCalculated();   // no GPS fix: the altitude sensor is off
        Assert.False(PIDsLocator.Find(nameof(OBD2.PIDS.CalculatedPIDs.Common.PID_GPSAltitude))!.IsAvailable);
        Assert.All(sensors, s => Assert.True(s.IsAvailable));
        GPS.GpsSensorFeed.Instance.ErrorOccurred(new Exception("no fix"));
        Assert.All(sensors, s => Assert.True(s.IsAvailable));
    }

    [Fact]
    public void A_profile_of_the_older_app_versions_brand_folders_is_offered()
    {
        var legacy = Path.Combine(ProfilesV2Browser.LegacyDatabasePath, "Changan");
        Directory.CreateDirectory(legacy);
        File.WriteAllText(Path.Combine(legacy, "old.json"), """{ "profile": { "model": "Old", "pids": [] } }""");
        try
        {
            Assert.Contains(new ProfileV2Model().GetProfilesForBrand("Changan"), p => p.Profile.ProfileModelName == "Old");
        }
        finally
        {
            Directory.Delete(ProfilesV2Browser.LegacyDatabasePath, true);
        }
    }

    [Fact]
    public void An_own_profile_selected_stays_selected_after_a_restart()
    {
        var custom = Path.Combine(ProfilesV2Browser.AppDataStorage, "Profiles", "mine2.json");
        File.WriteAllText(custom, """{ "brand": "Changan", "profile": { "model": "Mine", "pids": [] } }""");
        try
        {
            ProfileV2Model.SelectProfile(new ProfileV2Model().GetProfilesForBrand("Changan").Single(p => p.Profile.ProfileModelName == "Mine"));

            Assert.Equal(custom, new SharedSettings().SelectedProfile);   // what a restart reads back
            Assert.Equal("Mine", ProfileV2Model.LoadSelectedProfile()!.Profile.ProfileModelName);
        }
        finally
        {
            File.Delete(custom);
        }
    }

    private static async Task<GarageModel> EmptyGarage()
    {
        foreach (var car in await Garage.database.database.get_cars())
            await Garage.database.database.delete_car(car);
        var garage = new GarageModel();
        await garage.Load();
        return garage;
    }

    [Fact]
    public async Task Cars_are_added_selected_renamed_and_deleted_and_the_database_keeps_them()
    {
        var garage = await EmptyGarage();
        await garage.AddNewCar("First", 2015);
        await garage.AddNewCar("Second", 2020);
        garage.CurrentCar = garage.Cars[1];
        garage.Cars[1].Name = "Renamed";
        garage.Save();

        var reloaded = new GarageModel();
        await reloaded.Load();
        Assert.Equal(["First", "Renamed"], reloaded.Cars.Select(c => c.Name));
        Assert.True(reloaded.Cars[1].IsSelected);
        Assert.Equal(reloaded.Cars[1].ID, Profile.CurrentProfile!.Car!.Id);

        var message = await reloaded.DeleteCurrentCar();
        reloaded.Save();
        Assert.StartsWith("The car Renamed has been deleted", message);
        var after = new GarageModel();
        await after.Load();
        Assert.True(Assert.Single(after.Cars).IsSelected);
    }

    [Fact]
    public async Task The_consumption_fix_is_written_back_to_the_database()
    {
        var garage = await EmptyGarage();
        await garage.AddNewCar("Car", 2018);

        await garage.FixConsumptionValues(250);

        var stored = Assert.Single(await Garage.database.database.get_cars());
        Assert.Contains("\"cir_city\":{\"done\":true", stored.Circuits);
        Assert.Equal(stored.Circuits, garage.Cars[0].Circuits);
        await garage.CleanOldConsumptionValues();
        Assert.Contains("\"done\":false", Assert.Single(await Garage.database.database.get_cars()).Circuits);
    }
}
