/*
 * Loads reader profiles from per-brand folders under the profile root and indexes them for lookup.
 * RebuildOfflineSearchText walks each folder through ReadBrandFolder and ReadProfile. It builds a
 * case-insensitive brand map, a map from each alias to the models naming it, and a one-shard
 * catalogue. try_repair drops that state, after which BrandNames is empty and ShardCount is 0
 * until the next rebuild.
 */
using System.IO.Compression;
using System.Collections.Concurrent;
using Newtonsoft.Json.Linq;

namespace CarScannerMaui.ProfilesV2;

internal sealed class ProfileDatabaseV8
{
    private ProfileCatalogV8? _catalog;
    private Dictionary<string, List<ProfileCatalogFitmentV8>>? _aliases;
    private Dictionary<string, List<ProfileCatalogFitmentV8>>? _brands;
    private List<OBDReaderProfileV2>? _cachedProfiles;
    private int _cachedShard;
    private string? _loadedVersion;
    private string? _catalogVersion;

    public IReadOnlyCollection<string> BrandNames 
    { 
        get => _brands?.Keys ?? (IReadOnlyCollection<string>)Array.Empty<string>();
    }

    public int ShardCount
    {
        get => _catalog?.ShardCount ?? 0;
    }

    /// <summary>Forgets the catalogue and the cached profiles; the next search rebuilds them from the brand folders.</summary>
    public void try_repair()
    {
        _catalog = null;
        _brands = null;
        _aliases = null;
        _cachedProfiles = null;
    }

    /// <summary>Builds the catalogue (brands and their models) from the brand folders.</summary>
    public void RebuildOfflineSearchText()
    {
        // Keys ignore case, so folders differing only in letter case share one key, and the folder
        // enumerated later replaces the earlier one's models.
        var brands = new Dictionary<string, List<ProfileCatalogFitmentV8>>(StringComparer.OrdinalIgnoreCase);
        if (Directory.Exists(ProfilesV2Browser.db_file_name))
            foreach (var folder in Directory.EnumerateDirectories(ProfilesV2Browser.db_file_name))
            {
                var brand = Path.GetFileName(folder);
                // Aliases fall back to an empty list when fitment or its Models is null, so the
                // alias grouping below never meets null.
                brands[brand] = ReadBrandFolder(folder).Select(p => new ProfileCatalogFitmentV8
                {
                    Name = p.Profile.ProfileModelName,
                    Description = p.SelectorText,
                    Aliases = p.fitment?.Models ?? [],
                    Brand = brand,
                }).ToList();
            }
        _brands = brands;
        // Flattens every (alias, model) pair and groups by alias ignoring case; an alias such as
        // "Golf" found in two brands maps to a list of both models.
        _aliases = brands.Values.SelectMany(f => f).SelectMany(f => f.Aliases.Select(a => (a, f)))
            .GroupBy(x => x.a, StringComparer.OrdinalIgnoreCase).ToDictionary(g => g.Key, g => g.Select(x => x.f).ToList());
        // The model lists inside the catalogue are the same instances held in _brands.
        _catalog = new ProfileCatalogV8
        {
            SchemaVersion = 8,
            ShardCount = 1,
            Brands = brands.Select(b => new ProfileCatalogBrandV8 { Name = b.Key, Models = b.Value }).ToList(),
        };
    }

    /// <summary>The profiles of one brand folder (one JSON file each); the brand is the folder's name when the file names none.</summary>
    public IEnumerable<OBDReaderProfileV2> ReadBrandFolder(string folder)
    {
        // A missing folder yields nothing rather than throwing; files are then read lazily, one
        // per iteration, in ordinal name order, so results keep a stable order.
        if (!Directory.Exists(folder))
            yield break;
        foreach (var file in Directory.EnumerateFiles(folder, "*.json").Order(StringComparer.Ordinal))
        {
            var profile = ReadProfile(file);
            // Fills the brand only when the file left it null; a brand named in the file wins.
            profile.ProfileBrandName ??= Path.GetFileName(folder);
            yield return profile;
        }
    }

    public static OBDReaderProfileV2 ReadProfile(string file)
    {
        // The V8 contract resolver maps the JSON; text that deserialises to null, such as the
        // literal null, raises InvalidDataException naming the file.
        var profile = Newtonsoft.Json.JsonConvert.DeserializeObject<OBDReaderProfileV2>(File.ReadAllText(file),
            new Newtonsoft.Json.JsonSerializerSettings { ContractResolver = new V8ProfileContractResolver() })
            ?? throw new InvalidDataException(file + " holds no profile.");
        profile.FileName = file;
        return profile;
    }
}

/// <summary>
/// Restore and Omit pair JSON key names with Newtonsoft token values, while BooleanKeys lists key
/// names alone.
/// </summary>
internal static class ProfilePidsV8Codec
{
    private const string Prefix = "v8:";
    private const string MaskKey = "~";
    private static readonly (string Key, JToken Value)[] Restore;
    private static readonly (string Key, JToken Value)[] Omit;
    private static readonly string[] BooleanKeys;
}
