/*
 * Packs stored preferences, encoded settings files and a snapshot of the trip database into a zip
 * archive, and restores them from one. Both public operations wait on one shared semaphore, so a
 * backup and a restore never run at the same time. A backup is written to a temporary file in a
 * fresh work directory and renamed into place only after the marker entry, which is written last.
 * A restore copies the chosen archive locally and extracts it into a staging directory, checking
 * sizes and CRCs. It refuses archives without the marker or with legacy entries, then applies the
 * settings and installs the staged files. ByteProgress and ProgressSlice turn byte counts into
 * whole-percent reports, and each operation maps them onto its own part of the overall range.
 */
using CarScannerMaui.Common;
using CarScannerMaui.Interfaces;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.IO.Compression;
using System.Reflection;

namespace CarScannerMaui.Backup;

// ============================================================================
// ARCHIVE FORMAT  (zip)
//
//   AndroidManifest.xml        version marker. Written LAST.
//   databases/drivecyclesv2.db snapshot of the trip database.
//   properties/*.prop          one per stored preference.
//   settings/*.bin             the settings files in their double-conv encoding.
// ============================================================================

/// <summary>
/// Backup and restore of the SQLite database, trip records and settings.
/// </summary>
internal static partial class BackupManager
{
    /// <summary>
    /// One file to put in the archive; a missing Required file aborts the backup, while a missing
    /// optional one is dropped from the list.
    /// </summary>
    private sealed record BackupSource(string Path, string Name, bool Required);
    /// <summary>
    /// Leaf name taken from the archive entry, paired with the path where the extracted bytes were
    /// staged in the work directory.
    /// </summary>
    private sealed record StagedFile(string Name, string Path);

    /// <summary>
    /// Name of the snapshot inside the work directory; the archive entry is named after the live
    /// database file instead.
    /// </summary>
    private const string DbBackupFileName = "drivecyclesv2.db.bak";

    /// <summary>
    /// Running byte counter for long copies. Reports whole percents to the callback
    /// on the copying thread, at most once per percent.
    /// </summary>
    private sealed class ByteProgress
    {
        private readonly Action<int> _report;
        private readonly double _total;
        private double _done;
        /// <summary>
        /// Highest percent reported so far; it starts at 0, so the first report is at least 1.
        /// </summary>
        private int _last;

        public ByteProgress(Action<int> report, double total)
        {
            _report = report;
            _total = total;
        }

        public void Advance(long count)
        {
            _done += count;
            Emit(false);
        }

        // Several copies may share one instance; only the first close report fires.
        public void Complete() => Emit(true);

        public int Percent => _last;

        /// <summary>
        /// Worked example with total 1000: done 5 gives ceil(0.5) = 1 and reports 1; done 995 gives
        /// ceil(99.5) = 100, which is capped to 99. A null callback or a total of zero or less
        /// reports nothing, not even on completion.
        /// </summary>
        private void Emit(bool finished)
        {
            if (_report is null || _total <= 0)
                return;
            // Once 100 has been reported, further byte advances are ignored.
            if (!finished && _last >= 100)
                return;
            // Byte counts stop at 99, so 100 is only ever reported by Complete.
            var p = finished ? 100 : Math.Min(99, (int)Math.Ceiling(_done * 100.0 / _total));
            // Reports only when the percent rises, so repeated calls within one percent stay
            // silent.
            if (p >= _last + 1)
            {
                _last = p;
                _report(p);
            }
        }
    }

    /// <summary>
    /// Caps one copy's contribution to a shared <see cref="ByteProgress"/> at its own budget.
    /// </summary>
    private sealed class ProgressSlice
    {
        private readonly ByteProgress _progress;
        private readonly long _budget;
        private long _credited;

        public ProgressSlice(ByteProgress progress, long budget)
        {
            _progress = progress;
            _budget = budget;
        }

        /// <summary>
        /// Credit is clamped to what remains of the budget. With budget 100, credited 90 and count
        /// 30, only 10 is passed on, so an entry that yields more than its declared length cannot
        /// push the shared counter past its share.
        /// </summary>
        public void Advance(long count)
        {
            // A zero or negative budget credits nothing, and Complete then adds nothing either.
            if (_budget <= 0)
                return;
            var credit = Math.Min(count, _budget - _credited);
            if (credit <= 0)
                return;
            _credited += credit;
            _progress.Advance(credit);
        }

        /// <summary>
        /// Tops up any shortfall, for example when fewer bytes were read than declared, so the
        /// shared total still reaches the sum of all budgets.
        /// </summary>
        public void Complete()
        {
            if (_budget > _credited)
                _progress.Advance(_budget - _credited);
        }
    }

    /// <summary>
    /// Limits used during extraction: the entry count, the bytes per entry (16 GiB), the whole
    /// archive (64 GiB) and a settings entry held in memory (64 MiB).
    /// </summary>
    private const int MaxEntries = 100_000;
    private const long MaxEntrySize = 16L * 1024 * 1024 * 1024;
    private const long MaxUncompressedSize = 64L * 1024 * 1024 * 1024;
    private const long MaxSettingSize = 64L * 1024 * 1024;

    /// <summary>
    /// No BOM, and invalid byte sequences throw instead of being replaced, so corrupt decoded
    /// settings fail the restore.
    /// </summary>
    private static readonly System.Text.UTF8Encoding StrictUtf8 = new(false, true);
    /// <summary>
    /// Single-permit gate shared by backup and restore.
    /// </summary>
    private static readonly SemaphoreSlim OperationGate = new(1, 1);
    private static readonly uint[] CrcTable;
    private static readonly string[] PropertiesList = CarScannerMaui.Settings.SharedSettings.BackupPreferenceKeys;
    /// <summary>
    /// Compared without regard to case; the set decides both which settings files are written and
    /// which restored settings entries are applied.
    /// </summary>
    private static readonly HashSet<string> SettingsNames = new(StringComparer.OrdinalIgnoreCase)
    {
        "Units", "GlobalUserSetting", "FineSetting", "Connection",
        "Theme", "UIColors", "Favorites", "ExtraLogSetting",
        "Chart_Item_Info", "Chart_Item_Info2", "Additional",
        "OilDurability"
    };

    /// <summary>
    /// Builds the byte-wise lookup table for reflected CRC-32, the checksum zip stores per entry,
    /// which ExtractAsync uses to verify entries.
    /// </summary>
    static BackupManager()
    {
        CrcTable = new uint[256];
        for (uint i = 0; i < 256; i++)
        {
            var c = i;
            for (var k = 0; k < 8; k++)
                c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
            CrcTable[i] = c;
        }
    }

    #region Extract

    /// <summary>
    /// Settings are held in memory keyed by full entry name; other files are staged on disk keyed
    /// by leaf name, so a later entry with the same leaf replaces the earlier one in the
    /// dictionary.
    /// </summary>
    private sealed class ExtractedBackup
    {
        public Dictionary<string, byte[]> Settings { get; } = new(StringComparer.OrdinalIgnoreCase);
        public Dictionary<string, StagedFile> Files { get; } = new(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Set when the manifest entry is seen; the manifest itself is not extracted.
        /// </summary>
        public bool HasMarker { get; set; }
        // Legacy 2.x archives carried the database and records as opaque binary blobs.
        public bool HasLegacyGarage => Files.Keys.Any(k => IsLegacyGarage(Path.GetFileName(k)));
        public bool HasLegacyTrips => Files.ContainsKey("drive_list.dat") || Files.Keys.Any(k => k.StartsWith("drive_files_", StringComparison.OrdinalIgnoreCase));
        /// <summary>
        /// Null when no database entry was staged.
        /// </summary>
        public string DatabaseBackupPath => Files.TryGetValue(BackupFormat.DatabaseEntry, out var file) ? file.Path : null;
    }

    /// <summary>
    /// Best effort: failures are logged, not thrown, so cleanup cannot replace the caller's result
    /// with an exception.
    /// </summary>
    private static void TryDelete(string path)
    {
        try
        {
            if (!string.IsNullOrEmpty(path) && File.Exists(path))
                File.Delete(path);
        }
        catch (Exception e)
        {
            Log($"TryDelete failed for {path}: {e}");
        }
    }

    /// <param name="onPercent">
    /// Progress of the extraction, once per whole percent. May be null.
    /// </param>
    private static async Task<ExtractedBackup> ExtractAsync(string archivePath, string workDir, Action<int> onPercent)
    {
        var result = new ExtractedBackup();
        using var fs = File.OpenRead(archivePath);
        using var zip = new ZipArchive(fs, ZipArchiveMode.Read, leaveOpen: false);

        if (zip.Entries.Count > MaxEntries)
            throw new InvalidOperationException($"Backup has too many entries ({zip.Entries.Count}).");

        // The total is the declared length of every entry, skipped ones included; those never
        // advance, so the final Complete is what brings the report to 100.
        var progress = onPercent is null
            ? null
            : new ByteProgress(onPercent, zip.Entries.Sum(e => (double)e.Length));
        long totalUncompressed = 0;
        foreach (var entry in zip.Entries)
        {
            // Backslashes are normalised so the prefix checks and the directory test also match
            // archives written with Windows separators.
            var name = entry.FullName.Replace('\\', '/');
            if (name.EndsWith("/", StringComparison.Ordinal)) continue;
            if (entry.Length > MaxEntrySize)
                throw new InvalidDataException($"Archive entry '{name}' is too large ({entry.Length} bytes).");
            // A sum that overflows a long throws OverflowException rather than wrapping below the
            // limit.
            checked { totalUncompressed += entry.Length; }
            if (totalUncompressed > MaxUncompressedSize)
                throw new InvalidDataException($"Backup expands to more than {MaxUncompressedSize} bytes.");

            if (name == BackupFormat.ManifestEntry) { result.HasMarker = true; continue; }

            var isSettings = name.StartsWith("settings", StringComparison.OrdinalIgnoreCase);
            var isDatabase = name.StartsWith("databases", StringComparison.OrdinalIgnoreCase);
            var isProperty = name.StartsWith("properties", StringComparison.OrdinalIgnoreCase);
            if (!isSettings && !isDatabase && !isProperty)
                continue;

            var leaf = Path.GetFileName(name);
            string dest = null;
            // Settings entries keep dest null and go to memory only; every other entry gets a file
            // under workDir.
            if (!isSettings)
            {
                if (!IsAllowedEntry(leaf))
                    continue;
                var dir = Path.Combine(workDir, isDatabase ? "databases" : "properties");
                Directory.CreateDirectory(dir);
                dest = EntryPath(dir, name);
            }

            // The header length can be absent or wrong, so the copy enforces the limit itself.
            var limit = isSettings ? MaxSettingSize : MaxEntrySize;
            // Exactly one of memory and file is non-null, and output points at that one.
            using var memory = isSettings ? new MemoryStream() : null;
            await using var file = dest is null ? null : new FileStream(dest, FileMode.Create, FileAccess.Write, FileShare.None, 81920, useAsync: true);
            Stream output = isSettings ? memory : file;
            await using var input = entry.Open();
            var buffer = new byte[81920];
            long written = 0;
            // CRC-32 starts with all bits set and is inverted at the end before comparing.
            var crc = 0xFFFFFFFFu;
            var slice = progress is null ? null : new ProgressSlice(progress, entry.Length);
            int read;
            while ((read = await input.ReadAsync(buffer).ConfigureAwait(false)) > 0)
            {
                written += read;
                // Checked against bytes actually read, so a header that understates the length
                // cannot get past the limit.
                if (written > limit)
                    throw new InvalidDataException($"Archive entry '{name}' is larger than {limit} bytes.");
                for (var i = 0; i < read; i++)
                    crc = CrcTable[(crc ^ buffer[i]) & 0xFF] ^ (crc >> 8);
                await output.WriteAsync(buffer.AsMemory(0, read)).ConfigureAwait(false);
                slice?.Advance(read);
            }
            if (~crc != entry.Crc32)
                throw new InvalidDataException($"Archive entry '{name}' failed its CRC check.");
            // The slice is topped up only after the CRC passes.
            slice?.Complete();

            if (isSettings)
                result.Settings[name] = memory.ToArray();
            else
                result.Files[leaf] = new StagedFile(leaf, dest);
        }

        progress?.Complete();
        return result;
    }

    #endregion

    #region Copy

    /// <summary>
    /// Database entries use the format's compression level; all others use Fastest.
    /// </summary>
    private static async Task AddFileEntryAsync(ZipArchive zip, string filePath, string entryName, Action<long> onCopied)
    {
        await using var source = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read, 81920, useAsync: true);
        var entry = zip.CreateEntry(entryName, entryName.StartsWith("databases/", StringComparison.Ordinal)
            ? BackupFormat.DatabaseCompressionLevel
            : System.IO.Compression.CompressionLevel.Fastest);
        await using var target = entry.Open();
        await CopyStreamAsync(source, target, onCopied).ConfigureAwait(false);
    }

    /// <summary>
    /// Reports each chunk's byte count after it is written.
    /// </summary>
    private static async Task CopyFileAsync(string source, string destination, Action<long> onCopied)
    {
        await using var input = new FileStream(source, FileMode.Open, FileAccess.Read, FileShare.Read, 81920, useAsync: true);
        await using var output = new FileStream(destination, FileMode.Create, FileAccess.Write, FileShare.None, 81920, useAsync: true);
        var buffer = new byte[81920];
        int read;
        while ((read = await input.ReadAsync(buffer).ConfigureAwait(false)) > 0)
        {
            await output.WriteAsync(buffer.AsMemory(0, read)).ConfigureAwait(false);
            onCopied?.Invoke(read);
        }
    }

    private static async Task CopyStreamAsync(Stream input, Stream output, Action<long> onCopied)
    {
        var buffer = new byte[81920];
        int read;
        while ((read = await input.ReadAsync(buffer).ConfigureAwait(false)) > 0)
        {
            await output.WriteAsync(buffer.AsMemory(0, read)).ConfigureAwait(false);
            onCopied?.Invoke(read);
        }
    }

    /// <summary>
    /// Known property entries go to the verification directory under their preference file name,
    /// and everything else goes to the databases directory. Bytes go to a .tmp file first and are
    /// moved over the target, so the target is never left half-written by the copy.
    /// </summary>
    private static async Task InstallStagedFileAsync(StagedFile file, Action<long> onCopied)
    {
        var target = IsKnownPropertyEntry(file.Name)
            ? Path.Combine(Restore.VerificationDirectory("properties").FullName, BackupFormat.PreferenceFileName(file.Name))
            : Path.Combine(BackupFormat.DatabasesDirectory, file.Name);
        Directory.CreateDirectory(Path.GetDirectoryName(target));
        var temp = target + ".tmp";
        await using (var input = new FileStream(file.Path, FileMode.Open, FileAccess.Read, FileShare.Read, 81920, useAsync: true))
        await using (var output = new FileStream(temp, FileMode.Create, FileAccess.Write, FileShare.None, 81920, useAsync: true))
            await CopyStreamAsync(input, output, onCopied).ConfigureAwait(false);
        File.Move(temp, target, overwrite: true);
    }

    #endregion

    #region Create backup

    /// <summary>
    /// Overload that includes the trip records.
    /// </summary>
    public static Task<(bool Success, string Message)> CreateBackupAsync(
        IProgress<(int Percent, string Message)> progress = null)
        => CreateBackupAsync(true, progress);

    /// <param name="includeRecords">
    /// When true the trip database is snapshotted into the archive as well.
    /// </param>
    public static async Task<(bool Success, string Message)> CreateBackupAsync(
        bool includeRecords,
        IProgress<(int Percent, string Message)> progress = null)
    {
        // The gate is taken before anything else, including the settings save below.
        await OperationGate.WaitAsync().ConfigureAwait(false);
        try
        {
            progress?.Report((0, "Preparing backup..."));
            // Settings changed but not yet saved go to Preferences first, so the archive has them.
            CarScannerMaui.Settings.SharedSettings.Instance.Save();

            // A new GUID name per run, so the directory never picks up files from an earlier one.
            var workDir = Path.Combine(FileSystem.CacheDirectory, "backup_work_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(workDir);
            string tempZip = null;
            try
            {
                var databaseFiles = new List<string>();
                AddFilesIfExists(databaseFiles, BackupFormat.DatabasesDirectory, ".db");
                var selected = new List<string>();
                // With includeRecords false nothing is selected, so the archive holds only
                // properties, settings and the marker.
                if (includeRecords)
                    AddFirstMatch(selected, databaseFiles, BackupFormat.DatabaseEntry);

                var sources = new List<BackupSource>();
                // Runs at most once, because AddFirstMatch adds no more than one path.
                foreach (var database in selected)
                {
                    // Snapshot rather than a raw copy: the live file may be written mid-trip.
                    var snapshot = Path.Combine(workDir, DbBackupFileName);
                    Backup.CreateDatabase(snapshot);
                    sources.Add(new BackupSource(snapshot, "databases/" + Path.GetFileName(database), true));
                }

                // Iterates over a copy because sources is modified inside the loop.
                foreach (var source in sources.ToList())
                {
                    if (File.Exists(source.Path))
                        continue;
                    if (source.Required)
                        return (false, ResourceMessages.BackupFilesUnavailable);
                    sources.Remove(source);
                }

                // Sizes are read before copying and become the per-file budgets for the slices.
                var sizes = sources.Select(s => new FileInfo(s.Path).Length).ToArray();
                // Maps copy progress 0–100 onto 0–80 of the overall report; for example, 50
                // becomes 40.
                var copyProgress = new ByteProgress(
                    p => progress?.Report((p * 80 / 100, ResourceMessages.CopyingData)),
                    sizes.Sum());
                progress?.Report((0, ResourceMessages.CopyingData));

                var stamp = DateTime.Now.ToString(BackupFormat.FileStampFormat);
                tempZip = Path.Combine(workDir, ResourceMessages.BackupFilePrefix + stamp + ".zip.tmp");
                var archivePath = Path.Combine(FileSystem.CacheDirectory, ResourceMessages.BackupFilePrefix + stamp + ".sbkp");

                using (var fs = File.Create(tempZip))
                using (var zip = new ZipArchive(fs, ZipArchiveMode.Create, leaveOpen: false))
                {
                    // Only keys present in Preferences are written; each value is stored as its
                    // UTF-8 string bytes.
                    foreach (var p in PropertiesList)
                    {
                        if (Preferences.Default.ContainsKey(p))
                        {
                            var entry = "properties/" + BackupFormat.PreferenceStorageName(p, PreferencesSqlite.Get(p));
                            var data = System.Text.Encoding.UTF8.GetBytes(Preferences.Default.Get(p, string.Empty));
                            WriteEntry(zip, entry, data);
                        }
                    }

                    WriteSettingsEntries(zip);

                    for (var i = 0; i < sources.Count; i++)
                    {
                        var source = sources[i];
                        var slice = new ProgressSlice(copyProgress, sizes[i]);
                        await AddFileEntryAsync(zip, source.Path, source.Name, slice.Advance).ConfigureAwait(false);
                        slice.Complete();
                    }

                    // Reports the copy's 100, which maps to 80; with a total size of zero this
                    // reports nothing.
                    copyProgress.Complete();

                    progress?.Report((80, ResourceMessages.FinalizingArchive));
                    // Written last, so an archive cut short before this point has no marker, and
                    // restore refuses it.
                    WriteEntry(zip, BackupFormat.ManifestEntry, BackupFormat.ManifestBytes);
                }

                File.Move(tempZip, archivePath, overwrite: true);
                // Cleared so the finally block does not try to delete the path that has just been
                // moved.
                tempZip = null;
                progress?.Report((100, ResourceMessages.SaveAndShareComplete));
                // On success the message slot carries the archive path rather than text.
                return (true, archivePath);
            }
            catch (Exception e)
            {
                // Every failure is reported with the same cache-full message; the real exception
                // goes only to the debug log.
                Log($"zip: {e}");
                return (false, ResourceMessages.BackupCacheVolumeFull);
            }
            finally
            {
                if (tempZip != null)
                    TryDelete(tempZip);
                // Removed on success too, which deletes the database snapshot.
                TryDeleteDirectory(workDir);
            }
        }
        finally
        {
            OperationGate.Release();
        }
    }

    /// <summary>
    /// Encodes every settings file first, then writes them, so a failed read
    /// leaves no half-written settings set in the archive.
    /// </summary>
    private static void WriteSettingsEntries(ZipArchive zip)
    {
        var sourceDir = Resource.SettingsDirectory;
        var names = SettingsNames;

        var encoded = new List<(string Entry, byte[] Data)>();
        foreach (var name in names)
        {
            var sourcePath = Path.Combine(sourceDir, name + Resource.ExtFormatSetting);
            if (!File.Exists(sourcePath))
                continue;
            var typeCode = name == "Connection" ? CarScannerMaui.Common.Connection.TypeCode : 0;
            var plain = Resource.LoadRaw(sourcePath, typeCode);
            encoded.Add((BackupFormat.SettingsEntryPrefix + name + Resource.ExtFormatSetting, FSD.EncodeDoubleConv(plain)));
        }

        foreach (var (entryName, data) in encoded)
            WriteEntry(zip, entryName, data);
    }

    /// <summary>
    /// The manifest and the database entry are stored uncompressed, and everything else uses
    /// Fastest.
    /// </summary>
    private static void WriteEntry(ZipArchive zip, string name, byte[] data)
    {
        var level = name == BackupFormat.ManifestEntry || name == BackupFormat.DatabaseEntry
            ? System.IO.Compression.CompressionLevel.NoCompression
            : System.IO.Compression.CompressionLevel.Fastest;
        var entry = zip.CreateEntry(name, level);
        using (var s = entry.Open())
            s.Write(data, 0, data.Length);
    }

    #endregion

    #region Restore to device

    /// <summary>
    /// Returns an empty string on success and a message otherwise; progress is sent as
    /// "percent|message".
    /// </summary>
    public static async Task<string> RestoreToDeviceAsync(
        CarScannerMaui.Common.FileSystemElement fse,
        IProgress<string> progress = null)
    {
        await OperationGate.WaitAsync().ConfigureAwait(false);
        try
        {
            void tell(int p, string m) => progress?.Report(Math.Clamp(p, 0, 100) + "|" + m);

            // Missing, empty or latched sources are refused before the work directory is touched.
            if (fse is null || !fse.Exists || fse.Length == 0 || Resource.PathLatched(fse.Path))
                return ResourceMessages.DriveDataArchiveUnreadable;

            var workDir = Restore.ExtractionDirectory;
            tell(0, ResourceMessages.RestoreScanningFile);
            try
            {
                // Restore always works from a plain local copy of the archive.
                Directory.CreateDirectory(workDir);
                var archivePath = Path.Combine(workDir, "restore" + Path.GetExtension(fse.Path));
                // Progress ranges: the local copy covers 0–10, extraction 10–40 and installation
                // 40–100. For example, extraction at 50 reports 10 + 15 = 25.
                var copyProgress = new ByteProgress(p => tell(p * 10 / 100, ResourceMessages.CopyingFile), fse.Length);
                var copySlice = new ProgressSlice(copyProgress, fse.Length);
                await CopyFileAsync(fse.Path, archivePath, copySlice.Advance).ConfigureAwait(false);
                copySlice.Complete();

                var extracted = await ExtractAsync(archivePath, workDir,
                    p => tell(10 + p * 30 / 100, ResourceMessages.RestoreScanningFile)).ConfigureAwait(false);

                if (!extracted.HasMarker)
                    return ResourceMessages.RestoreUnavailable;

                // Any entry not on the whitelist is rejected outright.
                if (extracted.Files.Keys.Any(n => !IsAllowedEntry(Path.GetFileName(n))))
                    return ResourceMessages.RestoreUnavailable;

                // Legacy 2.x database and record archives remain unreadable.
                if (extracted.HasLegacyGarage || extracted.HasLegacyTrips)
                    return ResourceMessages.RestoreUnavailable;

                var decoded = new List<(PropertyInfo Property, object Value)>();
                // Every setting is decoded before any is applied, so a bad entry throws and leaves
                // the current settings untouched. Unknown names, and names without a public static
                // property on Resource, are skipped.
                foreach (var (name, data) in extracted.Settings)
                {
                    var settingName = Path.GetFileNameWithoutExtension(name);
                    if (!SettingsNames.Contains(settingName))
                        continue;
                    // Rejects settings entries shorter than 15 bytes.
                    RequireLength(name, data, 15);
                    var property = typeof(Resource).GetProperty(settingName, BindingFlags.Public | BindingFlags.Static);
                    if (property is null)
                        continue;
                    var json = StrictUtf8.GetString(FSD.DecodeDoubleConv(data));
                    decoded.Add((property, JsonConvert.DeserializeObject(json, property.PropertyType)));
                }
                // Settings change before the files are installed, so a failure while installing
                // leaves the new settings in place.
                ApplySettings(decoded);

                var staged = extracted.Files.Values.ToList();
                var filesProgress = new ByteProgress(
                    p => tell(40 + p * 60 / 100, ResourceMessages.RestoringFile),
                    staged.Sum(f => (double)new FileInfo(f.Path).Length));
                foreach (var file in staged)
                {
                    var slice = new ProgressSlice(filesProgress, new FileInfo(file.Path).Length);
                    await InstallStagedFileAsync(file, slice.Advance).ConfigureAwait(false);
                    slice.Complete();
                }
                filesProgress.Complete();
                // Runs only after every staged file has been installed.
                ApplyRestoredPreferences();

                return string.Empty;
            }
            catch (Exception e)
            {
                Log($"RestoreToDeviceAsync: {e}");
                return ResourceMessages.RestoreUnavailable;
            }
            finally
            {
                // The extraction directory is removed whatever the outcome.
                TryDeleteDirectory(workDir);
            }
        }
        finally
        {
            OperationGate.Release();
        }
    }

    /// <summary>
    /// Sets each static property in the order the settings were decoded.
    /// </summary>
    private static void ApplySettings(List<(PropertyInfo Property, object Value)> decoded)
    {
        foreach (var (property, value) in decoded)
            property.SetValue(null, value);
    }

    /// <summary>
    /// Also decodes the data once and discards the result, so a malformed encoding throws here; the
    /// caller decodes it again to use it.
    /// </summary>
    private static void RequireLength(string name, byte[] data, int length)
    {
        if (data.Length > MaxSettingSize)
            throw new InvalidDataException(name + " is too large: " + data.Length + " B.");
        if (data.Length < length)
            throw new InvalidDataException(name + " should be at least " + length + " B, but is " + data.Length + " B.");
        FSD.DecodeDoubleConv(data);
    }

    #endregion

    #region Helpers

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void AddFilesIfExists(List<string> list, string directory, string extension = null)
    {
        if (!Directory.Exists(directory)) return;
        foreach (var f in extension == null ? Directory.GetFiles(directory) : Directory.GetFiles(directory, "*" + extension))
            list.Add(f);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void AddFirstMatch(List<string> selected, List<string> files, string name)
    {
        var match = files.FirstOrDefault(p => Path.GetFileName(p).Equals(name, StringComparison.OrdinalIgnoreCase));
        if (match != null) selected.Add(match);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void TryDeleteDirectory(string path)
    {
        try
        {
            if (!string.IsNullOrWhiteSpace(path) && Directory.Exists(path))
                Directory.Delete(path, recursive: true);
        }
        catch (Exception e) { Log($"TryDeleteDirectory: {e}"); }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void Log(string message)
        => System.Diagnostics.Debug.WriteLine($"[BackupManager] {message}");

    #endregion
}
