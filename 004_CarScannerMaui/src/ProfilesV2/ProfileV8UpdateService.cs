#nullable enable
#if !(ANDROID && DYNAMIC_MODE) && !DEBUGMODE && !iOS
#pragma warning disable MA0004, IDISP004, IDISP017
using System.Security.Cryptography;
using System.Runtime.CompilerServices;
using System.IO.Compression;
using System.Text.Json;
using System.Text.Json.Serialization;
using CarScannerMaui.Common.Services.Core;
using Microsoft.Maui.Storage;

namespace CarScannerMaui.ProfilesV2;

internal sealed class ProfileV8UpdateManifest
{
	private List<ProfileV8FileInfo> files = [];

	[JsonPropertyName("files")]
	public List<ProfileV8FileInfo> Files
	{ [MethodImpl(MethodImplOptions.NoInlining)] set { files = value; } }

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal void Validate()
	{
		// Validate that the manifest contains a flat set of uniquely named files.
		var names = files.Where(f => !string.IsNullOrWhiteSpace(f.Name)).Select(f => f.Name).ToArray();
		if (names.Length != files.Count || names.Distinct(StringComparer.Ordinal).Count() != names.Length)
		{
			throw new InvalidDataException("V8 update manifest must contain every file exactly once.");
		}
	}
}

internal sealed class ProfileV8FileInfo
{
	[JsonPropertyName("name")] public string Name { get; [MethodImpl(MethodImplOptions.NoInlining)]set { field = value; } } = "";
	[JsonPropertyName("size")] public long Size { get; [MethodImpl(MethodImplOptions.NoInlining)]set { field = value; } }
	[JsonPropertyName("sha256")] public string Sha256 { get; [MethodImpl(MethodImplOptions.NoInlining)]set { field = value; } } = "";
}

internal static partial class ProfileV8UpdateService
{
	private static readonly object StateLock = new();
	private static readonly string[] EmbeddedFiles =
	[
		"multiprofileiddata.json",
		"screens.json",
		"ids_4x4_2761806b7cd3.json",
		"ids_8wa_cloud_ext_7e6b8e97.json",
		"ids_8wa_core_ext_733185a7.json",
		"ids_absent_1ad5e2f8.json",
		"ids_actpres_7a89dfd0.json",
		"ids_aj_aac_1e1d7df1.json",
		"ids_aj_suspension_0ea82386.json",
		"ids_aj_suspension_3528c1ca.json",
		"ids_aj_suspension_40b4091f.json",
		"ids_aj_suspension_484e324c.json",
		"ids_aj_suspension_582bd453.json",
		"ids_aj_suspension_6adfaf87.json",
		"ids_aj_suspension_7038c6d3.json",
		"ids_aj_suspension_723703d9.json",
		"ids_aj_suspension_74225ed5.json",
		"ids_aj_suspension_78480dd7.json",
		"ids_aj_suspension_787dfa7e.json",
		"ids_aj_suspension_9c87c531.json",
		"ids_aj_suspension_a7e5a74c.json",
		"ids_aj_suspension_b284e0c6.json",
		"ids_aj_suspension_bdaf4b56.json",
		"ids_aj_suspension_bf44acbe.json",
		"ids_aj_suspension_c9886599.json",
		"ids_aj_suspension_ce43ea90.json",
		"ids_aj_suspension_cf401fe1.json",
		"ids_aj_suspension_d88adcdf.json",
		"ids_aj_suspension_e1b144d8.json",
		"ids_aj_suspension_e4fc084b.json",
		"ids_aj_suspension_edd3db6e.json",
		"ids_aj_suspension_eec51e3d.json",
		"ids_aj_suspension_f95071e6.json",
		"ids_aj_vacuum_0077a5ed.json",
		"ids_aj_vacuum_02bba480.json",
		"ids_aj_vacuum_19586f77.json",
		"ids_aj_vacuum_1b36dd78.json",
		"ids_aj_vacuum_389dbc06.json",
		"ids_aj_vacuum_e98bc3bf.json",
		"ids_aj_wastegate_31d1c4bc.json",
		"ids_ajizikipid_87b24e0e.json",
		"ids_ajppid_04f84080.json",
		"ids_ajppid_29cd23af.json",
		"ids_ajppid_2d68ceb5.json",
		"ids_akipid_0dc029dd.json",
		"ids_akticapid_bccb0465.json",
		"ids_alppid_a58d4c29.json",
		"ids_az3_c4000f6b.json",
		"ids_bgu_a2e07d0d.json",
		"ids_bgu_c2a95fc7.json",
		"ids_cisfpid_312f4749.json",
		"ids_cvalvpid_fe5e6aa7.json",
		"ids_cvpwrpid_2984b3bd.json",
		"ids_dpfpid_008fb9e5.json",
		"ids_dsspid_ec066d57.json",
		"ids_dstmppid_6a419b2a.json",
		"ids_egrpid_aaac2ab7.json",
		"ids_emirrorpid_55520e50.json",
		"ids_engpid_d4aeb5d1.json",
		"ids_ext_arbitration_75dae661.json",
		"ids_ext_ecm_reads_e21878d0.json",
		"ids_ext_maintext_a7e7d52.json",
		"ids_ext_mediaext_a54cb22e.json",
		"ids_ext_mediasrqext_b6370d34.json",
		"ids_ext_mediasrqslow_18c771f9.json",
		"ids_ext_onmoveext_0b20061a.json",
		"ids_ext_onmoveext_5b880db5.json",
		"ids_ext_pidsrv_4a0ea496.json",
		"ids_ext_popup_50c5c42.json",
		"ids_ext_popup_8210537a.json",
		"ids_ext_popup_e5446e60.json",
		"ids_ext_repairmodext_10317b27.json",
		"ids_ext_speedfix_4e4a4f9b.json",
		"ids_ext_speedfix_ee486b60.json",
		"ids_ext_speedparser_5bec7a20.json",
		"ids_ext_speedparser_7925ba28.json",
		"ids_ext_speedreqoverride_086c4057.json",
		"ids_ext_speedreqoverride_452e12cb.json",
		"ids_ext_speedreqoverride_83dc6dc6.json",
		"ids_ext_speedreqoverride_95afaeea.json",
		"ids_ext_speedreqoverride_b1d8cd30.json",
		"ids_ext_speedreqoverride_bc9d08b6.json",
		"ids_ext_speedreqoverride_c2de75b6.json",
		"ids_ext_speedreqoverride_e5926555.json",
		"ids_ext_speedreqoverride_eccdb7ca.json",
		"ids_ext_speedreqoverride_fbbedcb5.json",
		"ids_fordabs_c97321d5.json",
		"ids_fordcore_58b4c1eb.json",
		"ids_fordextended_9169f536.json",
		"ids_fordjlrpnd_791f0a50.json",
		"ids_fordjpada_9f726dd3.json",
		"ids_fordpcm_c3a78d2f.json",
		"ids_foreauto_c87ec31a.json",
		"ids_foreauto_f7934b9f.json",
		"ids_foilppid_19b83f54.json",
		"ids_fordpdi_53172cca.json",
		"ids_fordpdi_d2a9fe2a.json",
		"ids_fordpdi_d52bd527.json",
		"ids_fordpdi_fa7c21d5.json",
		"ids_fspid_3e0ac805.json",
		"ids_gasonly_08d5df48.json",
		"ids_gasonly_2b8bfee8.json",
		"ids_gasonly_44ffabef.json",
		"ids_gasonly_76eeae98.json",
		"ids_gasonly_f4edb7bc.json",
		"ids_gavage_383bc9c2.json",
		"ids_gavage_607d1aca.json",
		"ids_gavage_8ee07b21.json",
		"ids_gavage_97c57344.json",
		"ids_gavage_d3b72d4d.json",
		"ids_gavage_d42b0d58.json",
		"ids_gclud2311_b35ee017.json",
		"ids_gcludahdr23mc_36220edb.json",
		"ids_gcludahev39_960f44a4.json",
		"ids_gcludahfcv23_7e6592ef.json",
		"ids_gcludahfcv26_32029a47.json",
		"ids_gcludahph39_0c2ef943.json",
		"ids_gclue39_8c652510.json",
		"ids_gfp_7a2c7cfa.json",
		"ids_gfibpr_c5eb2d74.json",
		"ids_gfin_ffc45886.json",
		"ids_gpfpid_b782a050.json",
		"ids_gsspid_788fb2c9.json",
		"ids_gstmppid_a2eeab19.json",
		"ids_gpfsp_50d48236.json",
		"ids_gpfsp_95487948.json",
		"ids_gpfsp_c2d630da.json",
		"ids_hevbatt_0b6df9a8.json",
		"ids_kwppspacc_60b35cdd.json",
		"ids_lab7_296961b6.json",
		"ids_ltrimpid_02489dd3.json",
		"ids_main_live_134ae324.json",
		"ids_main_live_223384fb.json",
		"ids_main_live_37de70f8.json",
		"ids_main_live_5a9fa577.json",
		"ids_main_live_64803396.json",
		"ids_main_live_71d162e6.json",
		"ids_main_live_7e83cbdd.json",
		"ids_main_live_9c1b694f.json",
		"ids_main_live_a77580d5.json",
		"ids_main_live_b6290323.json",
		"ids_main_live_b80094ea.json",
		"ids_main_live_c3c00c62.json",
		"ids_main_live_ce0d0898.json",
		"ids_main_live_f4a87ef3.json",
		"ids_maf_3d97e14c.json",
		"ids_mappid_b9e0c297.json",
		"ids_matpid_0dd65f57.json",
		"ids_mhev_11d65be7.json",
		"ids_natgas_515136b9.json",
		"ids_natgas_eb1ae43d.json",
		"ids_natgas_ef3ed40e.json",
		"ids_natgas_fd9c3550.json",
		"ids_natgaslsp_d52d03c6.json",
		"ids_nheadpid_fbd2b260.json",
		"ids_nhoppid_2ea7f342.json",
		"ids_noxapid_391a5eb.json",
		"ids_noxafbpid_374baadf.json",
		"ids_orig_ammonia_40e61e18.json",
		"ids_orig_extern_1302b24a.json",
		"ids_orig_extern_f54cbe7.json",
		"ids_orig_hev_gbox456_d961ef12.json",
		"ids_orig_hev_mgpow_9493b32c.json",
		"ids_orig_hev_specifichev_0c09d01c.json",
		"ids_orig_link_speeds_586d2723.json",
		"ids_orig_sfiing_e5a13d99.json",
		"ids_orig_spdtest_65487e2.json",
		"ids_permpid_cad500f3.json",
		"ids_pkeca_f9c8a706.json",
		"ids_pkppid_5287bfca.json",
		"ids_petrolonly_b0bc0fcf.json",
		"ids_rack_6cb7927f.json",
		"ids_raildpid_b18cb57c.json",
		"ids_railpid_46674495.json",
		"ids_raxpid_b6e981ff.json",
		"ids_raypid_7fa6321c.json",
		"ids_rnegspid_d244c05b.json",
		"ids_rppgpid_28a78678.json",
		"ids_rppnpid_e64c38e4.json",
		"ids_rpppid_4b7f5e27.json",
		"ids_rppspid_2604be22.json",
		"ids_rpsmpid_2b1f3fe6 - Copy.json",
		"ids_rpspid_677fae6f.json",
		"ids_rpwrgpid_b81e66d3.json",
		"ids_rpwrpid_5cd9ddbd.json",
		"ids_rpwrspid_45ae5607.json",
		"ids_rrmspid_687ce7e9.json",
		"ids_rtcdpid_d9311d9d.json",
		"ids_sac2_e4630efa.json",
		"ids_sacpid_506cdebf.json",
		"ids_scrpid_c7b8c0e8.json",
		"ids_serpid_24ccf870.json",
		"ids_sfpowpid_0000f463.json",
		"ids_slbspid_e6b4e7c7.json",
		"ids_slcapid_66fbb01b.json",
		"ids_slmspid_e374cbc0.json",
		"ids_soppid_19bb0f32.json",
		"ids_soxagpid_31c0bd3f.json",
		"ids_speed_5d09c4cb.json",
		"ids_spppid_be12b561.json",
		"ids_sprateapid_80ac556c.json",
		"ids_sraapid_499f06dc.json",
		"ids_srappid_8c3a0683.json",
		"ids_srapspid_631a12e6.json",
		"ids_srasppid_53d04318.json",
		"ids_sraabpid_4982d134.json",
		"ids_sraapwidthpid_349bc3ab.json",
		"ids_sraheatloadpid_06abaf58.json",
		"ids_srldmapid_2b7a3157.json",
		"ids_srlrlepid_12076b2e.json",
		"ids_srpspid_e145fc5a.json",
		"ids_stampid_732afab3.json",
		"ids_tacpid_083860c8.json",
		"ids_tipid_5676a01d.json",
		"ids_tmppid_58543c93.json",
		"ids_tppid_1fc0c641.json",
		"ids_tppcapid_15393fb1.json",
		"ids_tpid_cb66a644.json",
		"ids_trimpid_01834cbd.json",
		"ids_tsspid_fb8a1b4f.json",
		"ids_twlatpid_cfa35a87.json",
		"ids_twlotpid_12829466.json",
		"ids_twtmppid_c16efd09.json",
		"ids_uapid_4e58b251.json",
		"ids_udcpid_e2606da6.json",
		"ids_usdmgp_d2ecf105.json",
		"ids_utcdpid_9424d193.json",
		"ids_voltpid_046b974a.json",
		"ids_vvtpid_55222aaf.json",
		"ids_vvtcapid_19ce20ac.json",
		"ids_vvtexpid_f9f49541.json",
		"ids_wlatpid_21ba1035.json",
		"ids_wlotpid_e7b0cf20.json",
		"ids_wpidfpid_04400e56.json",
		"ids_wpowpid_94989bdd.json",
		"ids_wpwpwpid_eff61bc6.json",
		"ids_wrateapid_8ea6ee67.json",
		"ids_wtmppid_ae81ecaa.json",
		"ids_wtmappid_6b045dcb.json",
		"ids_wtopolpid_6b045dcb.json",
		"ids_x1xe_3b367815.json",
		"ids_x1xe_4ccb7a64.json",
		"ids_x1xe_52264a3f.json",
		"ids_x1xe_add26b41.json",
		"ids_x1xe_afe3cdec.json",
		"ids_x1xe_d69fffba.json",
		"ids_xfr_extern_6fb750d4.json"
	];
	private static bool _initialized;
	private static string? _embeddedFingerprint;
	private static string Root { [MethodImpl(MethodImplOptions.NoInlining)]get => ProfileV2Path.App("profiles","version"); }
	private static string LegacyCacheRoot { [MethodImpl(MethodImplOptions.NoInlining)]get => ProfileV2Path.App("profiles.v8"); }
	private static string ActiveFile { [MethodImpl(MethodImplOptions.NoInlining)]get => ProfileV2Path.Resolve(Root, "version.txt"); }
	private static string BaseFile { [MethodImpl(MethodImplOptions.NoInlining)]get => ProfileV2Path.Resolve(Root, "embedded.txt"); }
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static void WriteActiveMarker(string version)
	{
		if (string.IsNullOrWhiteSpace(version))
			return;
		lock (StateLock)
		{
			if (string.Equals(File.Exists(ActiveFile) ? File.ReadAllText(ActiveFile).Trim() : "", version, StringComparison.Ordinal))
				return;
			V8Files.WriteString(ActiveFile, version);
		}
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void EnsureStorageReady()
	{
		lock (StateLock)
		{
			ProfileV2IO.EnsureOwnedDirectory(Root, nameof(Root));
			ProfileV2IO.EnsureOwnedDirectory(ProfilesV2Browser.AppDataStorage, nameof(ProfilesV2Browser.AppDataStorage));
			ProfileV2IO.EnsureOwnedDirectory(ProfilesV2Browser.db_file_name, nameof(ProfilesV2Browser.db_file_name));
			var cache = File.Exists(BaseFile) ? File.ReadAllText(BaseFile).Trim() : "";
			var fp = EmbeddedFingerprint();
			if (!cache.Equals(fp, StringComparison.Ordinal))
			{
				try { V8Files.WriteString(BaseFile, fp); }
				catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
				{
					throw new InvalidOperationException(ex.Message, ex);
				}
			}
			if (!_initialized) { DeleteUpdated(); _initialized = true; }
		}
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void ValidateDiffHeader(int shard, Stream decodedDiff) => ProfileV8Diff.ValidateHeader(shard, decodedDiff);
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void ValidateRebuiltShardSize(Stream reconstructed) => ProfileV8Diff.ValidateRebuiltShardSize(reconstructed);
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void DeleteUpdated()
	{
		lock (StateLock)
		{
			V8Files.SafeDelete(ActiveFile);
			if (!Directory.Exists(LegacyCacheRoot)) return;
			foreach (var dir in Directory.EnumerateDirectories(LegacyCacheRoot, "build-*"))
				try { ProfileV2IO.DeleteOwnedDirectory(dir, nameof(LegacyCacheRoot)); }
				catch (Exception ex) when (ex is IOException or UnauthorizedAccessException or ArgumentException) { V8Files.RecordNonFatalFailure(ex); }
			V8Files.SafeDelete(LegacyCacheRoot);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private static void VerifyDigest(Stream stream, long expectedLength, string expectedHash, string name)
	{
		var actual = ProfileV8Update.HexHash(stream, expectedLength, name);
		if (!string.Equals(actual, expectedHash, StringComparison.OrdinalIgnoreCase))
		{
			throw new InvalidDataException(name + " SHA256 mismatch.");
		}
	}
}
#endif
