/*
 * Describes the JSON shape of a profile catalogue. A catalogue holds a schema version, a shard
 * count and a list of brands; each brand lists its models; each model carries a name, description,
 * aliases, a shard number and an experimental flag. Newtonsoft attributes map one-letter JSON keys
 * to these properties.
 */
using Newtonsoft.Json;

namespace CarScannerMaui.ProfilesV2;

public sealed class ProfileCatalogV8
{
    private int _SchemaVersion;
    private int _ShardCount;
    private List<ProfileCatalogBrandV8> _Brands;

    [JsonProperty("v")]
    public int SchemaVersion 
    {
        get => _SchemaVersion;
        set => _SchemaVersion = value;
    }

    [JsonProperty("sc")]
    public int ShardCount 
    {
        get => _ShardCount;
        set => _ShardCount = value;
    }

    [JsonProperty("b")]
    public List<ProfileCatalogBrandV8> Brands 
    {
        get => _Brands;
        set => _Brands = value;
    }
}

/// <summary>
/// One brand entry; when the database builds a catalogue, Models is the same list instance it keeps
/// for that brand.
/// </summary>
public sealed class ProfileCatalogBrandV8
{
    private string _Name;
    private List<ProfileCatalogFitmentV8> _Models;

    [JsonProperty("n")]
    public string Name 
    {
        get => _Name;
        set => _Name = value;
    }

    [JsonProperty("m")]
    public List<ProfileCatalogFitmentV8> Models 
    {
        get => _Models;
        set => _Models = value;
    }
}

public sealed class ProfileCatalogFitmentV8
{
    private string _Name;
    private string _Description;
    private List<string> _Aliases;
    private int _Shard;
    private bool _IsExperimental;
    private string _Brand;

    [JsonProperty("n")]
    public string Name 
    {
        get => _Name;
        set => _Name = value;
    }

    [JsonProperty("d")]
    public string Description 
    {
        get => _Description;
        set => _Description = value;
    }

    [JsonProperty("a")]
    public List<string> Aliases 
    {
        get => _Aliases;
        set => _Aliases = value;
    }

    /// <summary>
    /// The database's rebuild never sets this, so its models keep shard 0 while the catalogue's
    /// ShardCount is 1.
    /// </summary>
    [JsonProperty("s")]
    public int Shard 
    {
        get => _Shard;
        set => _Shard = value;
    }

    [JsonProperty("e")]
    public bool IsExperimental 
    {
        get => _IsExperimental;
        set => _IsExperimental = value;
    }

    /// <summary>
    /// Not part of the JSON; code fills it in, so a model reached through its alias still knows its
    /// brand.
    /// </summary>
    [JsonIgnore]
    public string Brand 
    {
        get => _Brand;
        set => _Brand = value;
    }
}
