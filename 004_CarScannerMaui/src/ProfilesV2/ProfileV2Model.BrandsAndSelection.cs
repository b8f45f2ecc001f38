using System.ComponentModel;
using System.Text.RegularExpressions;
using CarScannerMaui.OBD2.PIDS;
using CarScannerMaui.Settings;

namespace CarScannerMaui.ProfilesV2;

/// <summary>The brand list, a brand's profiles and the selected profile's sensors.</summary>
public partial class ProfileV2Model : INotifyPropertyChanged
{
	public event PropertyChangedEventHandler? PropertyChanged;

	/// <summary>The brand whose profiles were asked for last.</summary>
	public string Brand
	{
		get => field ?? "";
		private set
		{
			field = value;
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Brand)));
		}
	}

	public List<string> GetBrands()
	{
		LoadProfiles();
		return [.. Brands];
	}

	/// <summary>
	/// The brand's profiles the app may use: the brand folder's and the user's own for that brand.
	/// A profile needing a licence the app does not hold is left out (ProfileV2Resolver).
	/// </summary>
	public List<OBDReaderProfileV2> GetProfilesForBrand(string brand)
	{
		LoadProfiles();
		Brand = brand;
		var folder = Directory.Exists(ProfilesV2Browser.db_file_name) ? ProfilesV2Browser.db_file_name : ProfilesV2Browser.LegacyDatabasePath;
		var result = new List<OBDReaderProfileV2>();
		foreach (var profile in _db.ReadBrandFolder(Path.Combine(folder, brand)))
		{
			foreach (var tag in profile.fitment?.Models ?? [])
			{
				var m = Regex.Match(tag, @"seg:(?<val>[^:]+)");
				if (m.Success && !profile.Segments.Contains(m.Groups["val"].Value))
					profile.Segments.Add(m.Groups["val"].Value);
			}
			if (ProfileV2Resolver.ResolveSupported(profile) != ProfileV2Resolver.MayActive || SettingsHelper.ProfileDebugMode())
				result.Add(profile);
		}
		result.AddRange(_legacyLoaded.Where(p => string.Equals(p.ProfileBrandName, brand, StringComparison.OrdinalIgnoreCase)));
		return result;
	}

	/// <summary>The profile the settings name (SharedSettings.SelectedProfile, its file), or null.</summary>
	public static OBDReaderProfileV2? LoadSelectedProfile()
	{
		var file = SharedSettings.Instance.SelectedProfile;
		if (string.IsNullOrEmpty(file) || !File.Exists(file))
			return null;
		var profile = ProfileDatabaseV8.ReadProfile(file);
		return ProfileV2Resolver.ResolveSupported(profile) != ProfileV2Resolver.MayActive || SettingsHelper.ProfileDebugMode() ? profile : null;
	}

	/// <summary>
	/// Makes the profile the selected one: stored in the settings, and its sensors registered with
	/// the sensor registry (available, so the sensor lists show them).
	/// </summary>
	public static List<CustomPID> SelectProfile(OBDReaderProfileV2 profile)
	{
		SharedSettings.Instance.SelectedProfile = profile.FileName ?? "";
		SharedSettings.Instance.Save();
		Profile.CurrentProfile ??= new Profile();
		Profile.CurrentProfile.VehicleProfile = profile;
		var sensors = RegisterSensors(profile);
		VehicleManager.RaiseSupportedPIDsChanged();
		return sensors;
	}

	/// <summary>The selected profile's sensors join the registry (called when the car's sensors are loaded).</summary>
	public static void RegisterSelectedProfileSensors()
	{
		var profile = Profile.CurrentProfile?.VehicleProfile ?? LoadSelectedProfile();
		if (profile != null)
			RegisterSensors(profile);
	}

	private static readonly List<CustomPID> profileSensors = [];

	private static List<CustomPID> RegisterSensors(OBDReaderProfileV2 profile)
	{
		var sensors = profile.Profile.GetSupportedPIDs();
		lock (profileSensors)
		{
			foreach (var old in profileSensors)
			{
				old.IsAvailable = false;
				PIDsLocator.CustomPIDs.Remove(old);
			}
			profileSensors.Clear();
			profileSensors.AddRange(sensors);
		}
		foreach (var sensor in sensors)
		{
			sensor.IsAvailable = true;
			PIDsLocator.Register(sensor);
		}
		return sensors;
	}
}
