using Microsoft.Maui.Storage;

namespace CarScannerMaui.Backup;

/// <summary>
/// The archive's entry rules (which leaves are taken, where they are unpacked) and the last step
/// of a restore: the restored preferences go back into Preferences.
/// </summary>
internal static partial class BackupManager
{
    /// <summary>The trip database and the stored preferences of PropertiesList.</summary>
    private static bool IsAllowedEntry(string leaf)
        => string.Equals(leaf, BackupFormat.DatabaseEntry, StringComparison.Ordinal) || IsKnownPropertyEntry(leaf);

    private static bool IsKnownPropertyEntry(string leaf)
        => PropertiesList.Any(key => string.Equals(BackupFormat.PreferenceStorageName(key, TypeCode.String), leaf, StringComparison.Ordinal));

    /// <summary>The garage blobs of 2.x archives (garage*.dat).</summary>
    private static bool IsLegacyGarage(string leaf)
        => leaf.StartsWith("garage", StringComparison.OrdinalIgnoreCase) && leaf.EndsWith(".dat", StringComparison.OrdinalIgnoreCase);

    /// <summary>
    /// The file an entry is unpacked to: its leaf name in dir. A name that would leave dir
    /// (such as "..") throws.
    /// </summary>
    private static string EntryPath(string dir, string entryName)
    {
        var root = Path.GetFullPath(dir) + Path.DirectorySeparatorChar;
        var path = Path.GetFullPath(Path.Combine(root, Path.GetFileName(entryName)));
        if (!path.StartsWith(root, StringComparison.Ordinal) || path.Length == root.Length)
            throw new InvalidDataException($"Archive entry '{entryName}' points outside the restore folder.");
        return path;
    }

    /// <summary>
    /// Writes the restored preference files (named by their keys) into Preferences, removes them,
    /// and has the settings store read its values again.
    /// </summary>
    private static void ApplyRestoredPreferences()
    {
        foreach (var file in Restore.VerificationDirectory("properties").GetFiles())
        {
            if (PropertiesList.Contains(file.Name, StringComparer.Ordinal))
                Preferences.Default.Set(file.Name, StrictUtf8.GetString(File.ReadAllBytes(file.FullName)));
            TryDelete(file.FullName);
        }
        CarScannerMaui.Settings.SharedSettings.Instance.Reload();
    }
}
