using System.Text;
using Microsoft.Maui.Storage;
using Newtonsoft.Json.Linq;

namespace CarScannerMaui.Backup;

/// <summary>
/// The app's settings files (Units, Theme, Favorites...): one JSON file per setting in
/// SettingsDirectory, named NAME.bin. Reading a property loads its file (null when there is none),
/// setting it writes the file (null deletes it). The Connection file starts with its type code
/// (4 bytes, little-endian) before the JSON.
/// </summary>
internal static class Resource
{
    public static string SettingsDirectory => Directory.CreateDirectory(Path.Combine(FileSystem.AppDataDirectory, "settings")).FullName;

    public const string ExtFormatSetting = ".bin";

    public static JToken Units { get => Read(nameof(Units)); set => Write(nameof(Units), value); }
    public static JToken GlobalUserSetting { get => Read(nameof(GlobalUserSetting)); set => Write(nameof(GlobalUserSetting), value); }
    public static JToken FineSetting { get => Read(nameof(FineSetting)); set => Write(nameof(FineSetting), value); }
    public static JToken Connection { get => Read(nameof(Connection), CarScannerMaui.Common.Connection.TypeCode); set => Write(nameof(Connection), value, CarScannerMaui.Common.Connection.TypeCode); }
    public static JToken Theme { get => Read(nameof(Theme)); set => Write(nameof(Theme), value); }
    public static JToken UIColors { get => Read(nameof(UIColors)); set => Write(nameof(UIColors), value); }
    public static JToken Favorites { get => Read(nameof(Favorites)); set => Write(nameof(Favorites), value); }
    public static JToken ExtraLogSetting { get => Read(nameof(ExtraLogSetting)); set => Write(nameof(ExtraLogSetting), value); }
    public static JToken Chart_Item_Info { get => Read(nameof(Chart_Item_Info)); set => Write(nameof(Chart_Item_Info), value); }
    public static JToken Chart_Item_Info2 { get => Read(nameof(Chart_Item_Info2)); set => Write(nameof(Chart_Item_Info2), value); }
    public static JToken Additional { get => Read(nameof(Additional)); set => Write(nameof(Additional), value); }
    public static JToken OilDurability { get => Read(nameof(OilDurability)); set => Write(nameof(OilDurability), value); }

    /// <summary>
    /// The JSON bytes of a settings file. A nonzero typeCode must match the file's leading type
    /// code, which is stripped.
    /// </summary>
    public static byte[] LoadRaw(string path, int typeCode)
    {
        var data = File.ReadAllBytes(path);
        if (typeCode == 0)
            return data;
        if (data.Length < 4 || BitConverter.ToInt32(data, 0) != typeCode)
            throw new InvalidDataException($"{path} is not a settings file of type {typeCode}.");
        return data[4..];
    }

    /// <summary>
    /// True for a path the restore itself works in (its extraction folder), which cannot be the
    /// archive to restore from.
    /// </summary>
    public static bool PathLatched(string path)
    {
        var full = Path.GetFullPath(path);
        var work = Path.GetFullPath(Restore.ExtractionDirectory) + Path.DirectorySeparatorChar;
        return full.StartsWith(work, StringComparison.Ordinal);
    }

    private static string FilePath(string name) => Path.Combine(SettingsDirectory, name + ExtFormatSetting);

    private static JToken Read(string name, int typeCode = 0)
    {
        var path = FilePath(name);
        return File.Exists(path) ? JToken.Parse(Encoding.UTF8.GetString(LoadRaw(path, typeCode))) : null;
    }

    private static void Write(string name, JToken value, int typeCode = 0)
    {
        var path = FilePath(name);
        if (value is null)
        {
            File.Delete(path);
            return;
        }
        var json = Encoding.UTF8.GetBytes(value.ToString(Newtonsoft.Json.Formatting.None));
        var data = typeCode == 0 ? json : [.. BitConverter.GetBytes(typeCode), .. json];
        File.WriteAllBytes(path + ".tmp", data);
        File.Move(path + ".tmp", path, overwrite: true);
    }
}
