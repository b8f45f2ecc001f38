using CarScannerMaui.Backup;
using CarScannerMaui.Common;
using CarScannerMaui.Settings;
using Microsoft.Maui.Storage;
using Newtonsoft.Json.Linq;
using SQLite;

namespace CarScannerMaui.Tests;

/// <summary>The tests that change the shared settings store run one after another.</summary>
[CollectionDefinition("Shared settings store")]
public class SharedSettingsCollection { }

[Collection("Shared settings store")]
public class BackupTests
{
    public BackupTests()
    {
        AppEnvironment.Ensure();
        // Host.Install leaves its main-loop context on the thread that called it; no loop runs in
        // the tests, so an await that captured it would never resume.
        SynchronizationContext.SetSynchronizationContext(null);
    }

    [Fact]
    public async Task A_backup_restores_settings_and_the_trip_database_into_a_fresh_data_folder()
    {
        var settings = SharedSettings.Instance;
        settings.ABRP.AbrpCarModel = "Backup test EV";   // changed, not saved yet: the backup saves it
        settings.ABRP.AbrpToken = "token-1";
        Resource.Units = new JObject { ["speed"] = "mph" };
        var database = Path.Combine(FileSystem.AppDataDirectory, BackupFormat.DatabaseEntry);
        using (var db = new SQLiteConnection(database))
        {
            db.Execute("CREATE TABLE IF NOT EXISTS trips (Id INTEGER PRIMARY KEY AUTOINCREMENT, CarId INTEGER, DistanceTotalMm INTEGER)");
            // The table is emptied first, so the one row inserted here is the only row for CarId 7
            // that the check after the restore can find.
            db.Execute("DELETE FROM trips");
            // 12_345_000 mm is 12.345 km; an INTEGER column that survives the round trip keeps it
            // exactly.
            db.Execute("INSERT INTO trips (CarId, DistanceTotalMm) VALUES (?, ?)", 7, 12_345_000);
        }

        var created = new List<int>();
        var (success, archive) = await BackupManager.CreateBackupAsync(new SyncProgress<(int Percent, string Message)>(p => created.Add(p.Percent)));
        Assert.True(success, archive);
        Assert.EndsWith(".sbkp", archive);
        // The last progress report must be 100, proving the backup ran to the end.
        Assert.Equal(100, created.Last());

        // A fresh data folder: no database, no settings file, none of the settings.
        File.Delete(database);
        Resource.Units = null;
        Preferences.Default.Remove("SharedSettings.AbrpCarModel");
        Preferences.Default.Remove("SharedSettings.AbrpToken");
        // Reload drops the in-memory values, so the next line shows that the store really is empty
        // before the restore.
        settings.Reload();
        Assert.Equal("", settings.ABRP.AbrpCarModel);

        var restored = new List<string>();
        var error = await BackupManager.RestoreToDeviceAsync(new FileSystemElement(archive), new SyncProgress<string>(restored.Add));

        // An empty error string means the restore succeeded.
        Assert.Equal(string.Empty, error);
        // Restore reports are "percent|message"; the last one is at 100.
        Assert.StartsWith("100|", restored.Last());
        Assert.Equal("Backup test EV", settings.ABRP.AbrpCarModel);
        // A new SharedSettings reads from the store, so this shows the token was written to
        // preferences and not only set on the shared instance.
        Assert.Equal("token-1", new SharedSettings().ABRP.AbrpToken);
        Assert.Equal("mph", (string)Resource.Units!["speed"]!);
        using (var db = new SQLiteConnection(database))
            Assert.Equal(12_345_000L, db.ExecuteScalar<long>("SELECT DistanceTotalMm FROM trips WHERE CarId = 7"));
    }

    [Fact]
    public async Task An_archive_without_the_marker_or_with_a_bad_entry_is_refused()
    {
        var folder = Directory.CreateDirectory(Path.Combine(FileSystem.CacheDirectory, "backup-tests")).FullName;
        var noMarker = Path.Combine(folder, "no-marker.sbkp");
        using (var zip = System.IO.Compression.ZipFile.Open(noMarker, System.IO.Compression.ZipArchiveMode.Create))
            using (var writer = new StreamWriter(zip.CreateEntry("properties/SharedSettings.AbrpToken.prop").Open()))
                writer.Write("stolen");
        var badSettings = Path.Combine(folder, "bad-settings.sbkp");
        using (var zip = System.IO.Compression.ZipFile.Open(badSettings, System.IO.Compression.ZipArchiveMode.Create))
        {
            using (var writer = new StreamWriter(zip.CreateEntry("settings/Units.bin").Open()))
                writer.Write("not the settings encoding");
            // This one has the marker, but its settings entry cannot be decoded, so the whole
            // archive is refused.
            zip.CreateEntry(BackupFormat.ManifestEntry);
        }

        Assert.Equal(ResourceMessages.RestoreUnavailable, await BackupManager.RestoreToDeviceAsync(new FileSystemElement(noMarker)));
        Assert.Equal(ResourceMessages.RestoreUnavailable, await BackupManager.RestoreToDeviceAsync(new FileSystemElement(badSettings)));
        // A file that does not exist gives a different message from an archive that is refused.
        Assert.Equal(ResourceMessages.DriveDataArchiveUnreadable, await BackupManager.RestoreToDeviceAsync(new FileSystemElement(Path.Combine(folder, "missing.sbkp"))));
        Assert.NotEqual("stolen", new SharedSettings().ABRP.AbrpToken);
    }

    /// <summary>Reports on the calling thread, so the reports are all in when the call returns.</summary>
    private sealed class SyncProgress<T>(Action<T> report) : IProgress<T>
    {
        /// <summary>
        /// Progress&lt;T&gt; posts each report to a context or the thread pool, so reports could
        /// still arrive after the awaited call returns.
        /// </summary>
        public void Report(T value) => report(value);
    }
}
