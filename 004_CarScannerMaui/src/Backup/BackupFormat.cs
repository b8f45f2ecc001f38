using System.IO.Compression;
using System.Text;
using Microsoft.Maui.Storage;
using SQLite;

namespace CarScannerMaui.Backup;

/// <summary>
/// Names and encodings of the .sbkp archive (a zip): the marker entry, the trip database entry,
/// one properties/KEY.prop entry per stored preference, and settings/NAME.bin entries.
/// </summary>
internal static class BackupFormat
{
    /// <summary>The trip database's file name, under databases/ in the archive.</summary>
    public const string DatabaseEntry = "drivecyclesv2.db";

    /// <summary>Where the app keeps its databases.</summary>
    public static string DatabasesDirectory => FileSystem.AppDataDirectory;

    /// <summary>The database snapshot is stored as is.</summary>
    public const CompressionLevel DatabaseCompressionLevel = CompressionLevel.NoCompression;

    public const string FileStampFormat = "yyyyMMdd_HHmmss";

    /// <summary>The version marker, written last; restore refuses an archive without it.</summary>
    public const string ManifestEntry = "AndroidManifest.xml";

    public static byte[] ManifestBytes => Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<backup format=\"sbkp\" version=\"1\" />\n");

    public const string SettingsEntryPrefix = "settings/";

    private const string PropertyExtension = ".prop";

    /// <summary>
    /// The archive leaf of a stored preference: its key and ".prop". Only text preferences are
    /// stored (the settings store keeps every value as text).
    /// </summary>
    public static string PreferenceStorageName(string key, object sqliteKind)
    {
        if (sqliteKind is not TypeCode.String)
            throw new NotSupportedException($"Preference '{key}' is not stored as text ({sqliteKind}).");
        return key + PropertyExtension;
    }

    /// <summary>The preference key an archive leaf stands for (the file name it is restored under).</summary>
    public static string PreferenceFileName(string entryLeaf)
        => entryLeaf.EndsWith(PropertyExtension, StringComparison.Ordinal)
            ? entryLeaf[..^PropertyExtension.Length]
            : entryLeaf;
}

/// <summary>The consistent copy of the live trip database that goes into a backup.</summary>
internal static class Backup
{
    /// <summary>
    /// Copies the trip database to snapshotPath through SQLite's backup API, so a trip being
    /// written meanwhile leaves a consistent copy. Without a database nothing is written.
    /// </summary>
    public static void CreateDatabase(string snapshotPath)
    {
        var source = Path.Combine(BackupFormat.DatabasesDirectory, BackupFormat.DatabaseEntry);
        if (!File.Exists(source))
            return;
        using var connection = new SQLiteConnection(source, SQLiteOpenFlags.ReadOnly | SQLiteOpenFlags.FullMutex);
        connection.Backup(snapshotPath);
    }
}

/// <summary>The folders a restore works in.</summary>
internal static class Restore
{
    /// <summary>Where the archive is copied and unpacked; deleted when the restore ends.</summary>
    public static string ExtractionDirectory => Path.Combine(FileSystem.CacheDirectory, "restore_work");

    /// <summary>Where restored files of one kind wait until they are checked and applied.</summary>
    public static DirectoryInfo VerificationDirectory(string name)
        => Directory.CreateDirectory(Path.Combine(FileSystem.AppDataDirectory, "restore_verification", name));
}

/// <summary>
/// The settings files' archive encoding: "FSD2", the plain length (8 bytes, little-endian), then
/// the plain bytes deflated. Decode checks both and throws on a mismatch.
/// </summary>
internal static class FSD
{
    private static readonly byte[] Magic = "FSD2"u8.ToArray();

    public static byte[] EncodeDoubleConv(byte[] plain)
    {
        using var output = new MemoryStream();
        output.Write(Magic);
        output.Write(BitConverter.GetBytes((long)plain.Length));
        using (var deflate = new DeflateStream(output, CompressionLevel.Optimal, leaveOpen: true))
            deflate.Write(plain);
        return output.ToArray();
    }

    public static byte[] DecodeDoubleConv(byte[] encoded)
    {
        const int header = 4 + 8;
        if (encoded.Length < header || !encoded.AsSpan(0, Magic.Length).SequenceEqual(Magic))
            throw new InvalidDataException("Not a settings file encoding.");
        var length = BitConverter.ToInt64(encoded, Magic.Length);
        using var input = new DeflateStream(new MemoryStream(encoded, header, encoded.Length - header), CompressionMode.Decompress);
        using var plain = new MemoryStream();
        var buffer = new byte[81920];
        int read;
        // Stops as soon as the data outgrows its stated length, so a small entry cannot expand
        // without bound.
        while ((read = input.Read(buffer)) > 0 && plain.Length <= length)
            plain.Write(buffer, 0, read);
        if (plain.Length != length)
            throw new InvalidDataException($"Settings data has {plain.Length} bytes, expected {length}.");
        return plain.ToArray();
    }
}
