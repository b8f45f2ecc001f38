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
        // Before the brand index is built this yields an empty collection rather than null.
        get => _brands?.Keys ?? (IReadOnlyCollection<string>)Array.Empty<string>();
    }

    public int ShardCount
    {
        // Reads 0 until a catalog is loaded, the same as a catalog whose shard count is 0.
        get => _catalog?.ShardCount ?? 0;
    }
}

internal static class ProfilePidsV8Codec
{
    private const string Prefix = "v8:";
    private const string MaskKey = "~";
    private static readonly (string Key, JToken Value)[] Restore;
    private static readonly (string Key, JToken Value)[] Omit;
    private static readonly string[] BooleanKeys;
}
