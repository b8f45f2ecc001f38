#if !(ANDROID && DYNAMIC_MODE) && !DEBUGMODE && !iOS
using CarScannerMaui.Common.Services.Helpers;
using LocalizationResourceManager.Maui;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System.Collections.ObjectModel;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

namespace CarScannerMaui.ProfilesV2;

public partial class ProfileV2Model
{
	private readonly ProfileDatabaseV8 _db;
	private readonly List<OBDReaderProfileV2> _legacyLoaded = [];
	private readonly ObservableCollection<string> _legacyBrands = [];
	private static string? _baseUrl;
	private static bool _serverSelected;
	public ObservableCollection<string> Brands { [MethodImpl(MethodImplOptions.NoInlining)]get; } = [];
	public bool BrandsLoaded { get; [MethodImpl(MethodImplOptions.NoInlining)]private set; }
	public bool ProfilesLoaded { get; [MethodImpl(MethodImplOptions.NoInlining)]private set; }

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ProfileV2Model()
	{
		ProfileV8StorageBootstrap.EnsureReady();
		try
		{
			_db = new ProfileDatabaseV8();
		}
		catch (Exception ex)
		{
			_db = new ProfileDatabaseV8();
			_db.try_repair();
			throw new InvalidOperationException("Profile V8 database could not be opened and repair was attempted.", ex);
		}
		_legacyLoaded.AddRange(LegacyProfileImportService.LoadLegacyProfiles(_db));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LoadProfiles(bool updateExperimental = false)
	{
		if (ProfilesLoaded)
		{
			return;
		}

		Brands.Clear();
		_legacyBrands.Clear();
		_legacyLoaded.Clear();
		_legacyLoaded.AddRange(LegacyProfileImportService.LoadLegacyProfiles(_db));
		string? brand_folder = null;
		string? legacy_brand_folder = null;
		if (Directory.Exists(ProfilesV2Browser.db_file_name))
		{
			brand_folder = ProfilesV2Browser.db_file_name;
		}

		if (Directory.Exists(ProfilesV2Browser.LegacyDatabasePath))
		{
			legacy_brand_folder = ProfilesV2Browser.LegacyDatabasePath;
		}

		if (brand_folder != null || legacy_brand_folder != null)
		{
			string[] pathes = [..Directory.EnumerateDirectories(brand_folder ?? legacy_brand_folder!)];
			foreach (string folder in pathes)
			{
				string? name = ProfileV2Path.GetFileNameOnly(folder);
				if (name is null)
				{
					continue;
				}
				if (name.StartsWith("ECU", StringComparison.InvariantCultureIgnoreCase))
				{
					continue;
				}
				if (name.StartsWith(".", StringComparison.InvariantCultureIgnoreCase))
				{
					continue;
				}
				Brands.Add(name);
			}
			var v2_custom_profile_folder = Path.Combine(ProfilesV2Browser.AppDataStorage, "Profiles");
			if (ProfileV2Path.HasMarker(v2_custom_profile_folder))
			{
				foreach (string file in Directory.GetFiles(v2_custom_profile_folder))
				{
					try
					{
						string json = File.ReadAllText(file);
						var profile = JsonConvert.DeserializeObject<OBDReaderProfileV2>(json, 
							new JsonSerializerSettings { ContractResolver = new V8ProfileContractResolver() });
						profile.FileName = file;

						if (!global::LocalizationResourceManager.Maui.Globalization.LocalizationResourceManager.Instance.Language.StartsWith("ru"))
						{
							try
							{
								if (!string.IsNullOrEmpty(profile.name_ru))
								{
									JSON_SubInfoRu localText = (JSON_SubInfoRu)LanguageManager.GetSingleton(typeof(JSON_SubInfoRu));
									string local_text = localText.GetText(profile.name_ru);
									if (!string.IsNullOrEmpty(local_text))
									{
										profile.SelectorText = local_text;
									}
								}
							}
							catch
							{}
						}
						foreach (var tag in profile.fitment?.Models ?? [])
						{
							var m = Regex.Match(tag, @"seg:(?<val>[^:]+)");
							if (m.Success)
							{
								var val = m.Groups["val"].Value;
								if (!string.IsNullOrWhiteSpace(val) && !profile.Segments.Contains(val))
									profile.Segments.Add(val);
							}
						}
						if (UserSelectionsHelper.GetCustomProfileIsDemoMode(file))
						{
							profile.IsDemoProfile = true;
						}
						if (profile is not null)
						{
							if (ProfileV2Resolver.ResolveSupported(profile) != ProfileV2Resolver.MayActive || SettingsHelper.ProfileDebugMode())
							{
								_legacyLoaded.Add(profile);
							}
						}
					}
					catch (Exception ex)
					{
						AppTasks.ShowErrorDialog(ex.Message + "\r\n\r\n" + file);
						continue;
					}
				}
			}
		}
		BrandsLoaded = true;
		ProfilesLoaded = true;
		RefreshOfflineCatalogMetadata();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void DeleteUpdated()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void RefreshOfflineCatalogMetadata()
	{
		_db.RebuildOfflineSearchText();
	}
}

internal sealed class V8ProfileContractResolver : DefaultContractResolver
{
	private static readonly IReadOnlyDictionary<string, string> Keys =
		new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
		{
			["ajizikipid"] = nameof(OBDReaderProfileV2.Ajizikipid),
			["ajizikicapid"] = nameof(OBDReaderProfileV2.Ajizikicapid),
			["ajppid"] = nameof(OBDReaderProfileV2.Ajppid),
			["akipid"] = nameof(OBDReaderProfileV2.Akipid),
			["akticapid"] = nameof(OBDReaderProfileV2.Akticapid),
			["cisfpid"] = nameof(OBDReaderProfileV2.Cisfpid),
			["cvalvpid"] = nameof(OBDReaderProfileV2.Cvalvpid),
			["cvpwrpid"] = nameof(OBDReaderProfileV2.Cvpwrpid),
			["dpfpid"] = nameof(OBDReaderProfileV2.Dpfpid),
			["dsspid"] = nameof(OBDReaderProfileV2.Dsspid),
			["dstmppid"] = nameof(OBDReaderProfileV2.Dstmppid),
			["egrpid"] = nameof(OBDReaderProfileV2.Egrpid),
			["emirrorpid"] = nameof(OBDReaderProfileV2.Emirrorpid),
			["engpid"] = nameof(OBDReaderProfileV2.Engpid),
			["etcpid"] = nameof(OBDReaderProfileV2.Etcpid),
			["foilppid"] = nameof(OBDReaderProfileV2.Foilppid),
			["fspid"] = nameof(OBDReaderProfileV2.Fspid),
			["gpfpid"] = nameof(OBDReaderProfileV2.Gpfpid),
			["gsspid"] = nameof(OBDReaderProfileV2.Gsspid),
			["gstmppid"] = nameof(OBDReaderProfileV2.Gstmppid),
			["ltrimpid"] = nameof(OBDReaderProfileV2.Ltrimpid),
			["maf"] = nameof(OBDReaderProfileV2.MAF),
			["mappid"] = nameof(OBDReaderProfileV2.Mappid),
			["matpid"] = nameof(OBDReaderProfileV2.Matpid),
			["nheadpid"] = nameof(OBDReaderProfileV2.Nheadpid),
			["nhoppid"] = nameof(OBDReaderProfileV2.Nhoppid),
			["noxapid"] = nameof(OBDReaderProfileV2.Noxapid),
			["noxafbpid"] = nameof(OBDReaderProfileV2.Noxafbpid),
			["permpid"] = nameof(OBDReaderProfileV2.Permpid),
			["pkppid"] = nameof(OBDReaderProfileV2.Pkppid),
			["rack"] = nameof(OBDReaderProfileV2.RACK),
			["raildpid"] = nameof(OBDReaderProfileV2.Raildpid),
			["railpid"] = nameof(OBDReaderProfileV2.Railpid),
			["raxpid"] = nameof(OBDReaderProfileV2.Raxpid),
			["raypid"] = nameof(OBDReaderProfileV2.Raypid),
			["rnegspid"] = nameof(OBDReaderProfileV2.Rnegspid),
			["rppgpid"] = nameof(OBDReaderProfileV2.Rppgpid),
			["rppnpid"] = nameof(OBDReaderProfileV2.Rppnpid),
			["rpppid"] = nameof(OBDReaderProfileV2.Rpppid),
			["rppspid"] = nameof(OBDReaderProfileV2.Rppspid),
			["rpsmpid"] = nameof(OBDReaderProfileV2.Rpsmpid),
			["rpspid"] = nameof(OBDReaderProfileV2.Rpspid),
			["rpwrgpid"] = nameof(OBDReaderProfileV2.Rpwrgpid),
			["rpwrpid"] = nameof(OBDReaderProfileV2.Rpwrpid),
			["rpwrspid"] = nameof(OBDReaderProfileV2.Rpwrspid),
			["rrmspid"] = nameof(OBDReaderProfileV2.Rrmspid),
			["rtcdpid"] = nameof(OBDReaderProfileV2.Rtcdpid),
			["sacpid"] = nameof(OBDReaderProfileV2.Sacpid),
			["scrpid"] = nameof(OBDReaderProfileV2.Scrpid),
			["serpid"] = nameof(OBDReaderProfileV2.Serpid),
			["sfpowpid"] = nameof(OBDReaderProfileV2.Sfpowpid),
			["slbspid"] = nameof(OBDReaderProfileV2.Slbspid),
			["slcapid"] = nameof(OBDReaderProfileV2.Slcapid),
			["slmspid"] = nameof(OBDReaderProfileV2.Slmspid),
			["sopwrgpid"] = nameof(OBDReaderProfileV2.Sopwrgpid),
			["soxagpid"] = nameof(OBDReaderProfileV2.Soxagpid),
			["speed"] = nameof(OBDReaderProfileV2.Speed),
			["spppid"] = nameof(OBDReaderProfileV2.Spppid),
			["sprateapid"] = nameof(OBDReaderProfileV2.Sprateapid),
			["sraapid"] = nameof(OBDReaderProfileV2.Sraapid),
			["srappid"] = nameof(OBDReaderProfileV2.Srappid),
			["srapspid"] = nameof(OBDReaderProfileV2.Srapspid),
			["srasppid"] = nameof(OBDReaderProfileV2.Srasppid),
			["sraabpid"] = nameof(OBDReaderProfileV2.Sraabpid),
			["sraapwidthpid"] = nameof(OBDReaderProfileV2.Sraapwidthpid),
			["sraheatloadpid"] = nameof(OBDReaderProfileV2.Srheatloadpid),
			["srldmapid"] = nameof(OBDReaderProfileV2.Srldmapid),
			["srlrlepid"] = nameof(OBDReaderProfileV2.Srlrlepid),
			["srpspid"] = nameof(OBDReaderProfileV2.Srpspid),
			["stampid"] = nameof(OBDReaderProfileV2.Stampid),
			["tacpid"] = nameof(OBDReaderProfileV2.Tacpid),
			["tipid"] = nameof(OBDReaderProfileV2.Tipid),
			["tmppid"] = nameof(OBDReaderProfileV2.Tmppid),
			["tpid"] = nameof(OBDReaderProfileV2.TP),
			["tppid"] = nameof(OBDReaderProfileV2.Tppid),
			["tppcapid"] = nameof(OBDReaderProfileV2.Tppcapid),
			["trimpid"] = nameof(OBDReaderProfileV2.Trimpid),
			["tsspid"] = nameof(OBDReaderProfileV2.Tsspid),
			["twlatpid"] = nameof(OBDReaderProfileV2.Twlatpid),
			["twlotpid"] = nameof(OBDReaderProfileV2.Twlotpid),
			["twtmppid"] = nameof(OBDReaderProfileV2.Twtmppid),
			["uapid"] = nameof(OBDReaderProfileV2.Uapid),
			["udcpid"] = nameof(OBDReaderProfileV2.Udcpid),
			["utcdpid"] = nameof(OBDReaderProfileV2.Utcdpid),
			["voltpid"] = nameof(OBDReaderProfileV2.Voltpid),
			["vvtpid"] = nameof(OBDReaderProfileV2.Vvtpid),
			["vvtcapid"] = nameof(OBDReaderProfileV2.Vvtcapid),
			["vvtexpid"] = nameof(OBDReaderProfileV2.Vvtexpid),
			["wlatpid"] = nameof(OBDReaderProfileV2.Wlatpid),
			["wlotpid"] = nameof(OBDReaderProfileV2.Wlotpid),
			["wpidfpid"] = nameof(OBDReaderProfileV2.Wpidfpid),
			["wpowpid"] = nameof(OBDReaderProfileV2.Wpowpid),
			["wpwpwpid"] = nameof(OBDReaderProfileV2.Wpwpwpid),
			["wrateapid"] = nameof(OBDReaderProfileV2.Wrateapid),
			["wtmppid"] = nameof(OBDReaderProfileV2.Wtmppid),
			["wmapospidb1"] = nameof(OBDReaderProfileV2.Wmapospidb1)
		};

	private static readonly Dictionary<string, string> JsonKeys = Keys.ToDictionary(k => k.Value, k => k.Key);

	protected override string ResolvePropertyName(string propertyName) =>
		JsonKeys.TryGetValue(propertyName, out var key) ? key : base.ResolvePropertyName(propertyName);
}
#endif
