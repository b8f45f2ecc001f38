/*
 * Keeps settings in six typed dictionaries (string, int, bool, double, decimal, long) whose keys
 * are names passed through ShortEncode. It loads them from one JSON file written as an array of
 * six objects in that fixed order, and adds a default from Settings for every enum member the file
 * lacks. A save first copies the old file to a .bak file, then writes a temporary file that
 * replaces or becomes the real file. One static lock is shared by every instance and by the static
 * delete, so loads, saves, setters and deletions never overlap. LoadFile must run before any
 * setter or Save, because the dictionaries stay null until it does.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text.Json;
using System.Threading.Tasks;
using CarScannerMaui.Services;

namespace CarScannerMaui.Common;

[BabelRename]
public partial class ObfuscatedSettings
{
    /// <summary>
    /// Suffixes are appended to the full settings file name, so the helper files sit beside it; for
    /// example, the backup's temp copy is the name plus ".bak" plus ".tmp".
    /// </summary>
    private const string BackupSuffix = ".bak";
    private const string TempSuffix = ".tmp";
    private const string RestoreTempSuffix = ".restore.tmp";

    private static readonly object Locker = new();

    private readonly string FileNameWithExtension_ToDeleteInPublish;
    private readonly string FileNameWithPath;
    private readonly string TempFileNameWithPath;
    private readonly string BackupFileNameWithPath;
    private readonly string BackupTempFileNameWithPath;
    private readonly string RestoreTempFileNameWithPath;
    /// <summary>
    /// These stay null until LoadFile assigns them, so a setter called before then throws
    /// NullReferenceException on the indexer.
    /// </summary>
    private Dictionary<string, string> EncodedDicStr = null;
    private Dictionary<string, int> EncodedDicInt = null;
    private Dictionary<string, bool> EncodedDicBool = null;
    private Dictionary<string, double> EncodedDicDouble = null;
    private Dictionary<string, decimal> EncodedDicDecimal = null;
    private Dictionary<string, long> EncodedDicLong = null;

    public ObfuscatedSettings()
    {
        string appDataDirectory = PathHelper.GetSettingsFolder();
        FileNameWithPath = Path.Combine(appDataDirectory, Settings.ObfuscatedSettingsFile1);
        TempFileNameWithPath = Path.Combine(appDataDirectory, Settings.ObfuscatedSettingsFile1 + TempSuffix);
        BackupFileNameWithPath = Path.Combine(appDataDirectory, Settings.ObfuscatedSettingsFile1 + BackupSuffix);
        BackupTempFileNameWithPath = BackupFileNameWithPath + TempSuffix;
        RestoreTempFileNameWithPath = Path.Combine(appDataDirectory, Settings.ObfuscatedSettingsFile1 + RestoreTempSuffix);
        FileNameWithExtension_ToDeleteInPublish = FileNameWithPath;
    }

    /// <summary>
    /// Tries the copy once more after a short blocking pause: 80 ms after an access-denied error,
    /// 140 ms after any other I/O error. A failure on the second try propagates to the caller. The
    /// blocking Wait holds up the thread, which during Save also holds the lock.
    /// </summary>
    private static void CopyWithRetry(string sourceFilename, string destinationFilename)
    {
        try
        {
            File.Copy(sourceFilename, destinationFilename, true);
        }
        catch (UnauthorizedAccessException)
        {
            Task.Delay(80).Wait();
            File.Copy(sourceFilename, destinationFilename, true);
        }
        catch (IOException)
        {
            Task.Delay(140).Wait();
            File.Copy(sourceFilename, destinationFilename, true);
        }
    }

    /// <summary>
    /// Uses the same single-retry pattern as CopyWithRetry, and the move overwrites an existing
    /// destination.
    /// </summary>
    private static void MoveWithRetry(string sourceFilename, string destinationFilename)
    {
        try
        {
            File.Move(sourceFilename, destinationFilename, true);
        }
        catch (UnauthorizedAccessException)
        {
            Task.Delay(80).Wait();
            File.Move(sourceFilename, destinationFilename, true);
        }
        catch (IOException)
        {
            Task.Delay(140).Wait();
            File.Move(sourceFilename, destinationFilename, true);
        }
    }

    /// <summary>
    /// File.Replace puts the temp file's contents into the target and removes the temp file.
    /// Passing null as the backup name keeps no backup here, since WriteToFile makes its own .bak
    /// copy beforehand. It retries once like CopyWithRetry.
    /// </summary>
    private static void Replace(string tempFilename, string filename, string backupFilename)
    {
        try
        {
            File.Replace(tempFilename, filename, backupFilename);
        }
        catch (UnauthorizedAccessException)
        {
            Task.Delay(80).Wait();
            File.Replace(tempFilename, filename, backupFilename);
        }
        catch (IOException)
        {
            Task.Delay(140).Wait();
            File.Replace(tempFilename, filename, backupFilename);
        }
    }

    private static void RestoreFromBackup(string backupFilename, string filename)
    {
        try
        {
            if (File.Exists(backupFilename))
            {
                File.Copy(backupFilename, filename, true);
                LogDebug("Restore", filename, null);
            }
        }
        catch (Exception ex)
        {
            LogDebug("Restore", filename, ex);
        }
    }

    /// <summary>
    /// For each of the nine known file names, removes the file and its .bak, .tmp, .bak.tmp and
    /// .restore.tmp companions. A missing settings folder ends the call at once, and a file that
    /// can't be deleted is only logged, so the loop continues. The ninth name is the file
    /// MainPageConfigurationModel stores the main page layout in, so that layout is removed too.
    /// </summary>
    public static void DeleteAllObfuscatedSettingFiles()
    {
        lock (Locker)
        {
            string appDataDirectory = PathHelper.GetSettingsFolder();
            if (!Directory.Exists(appDataDirectory))
            {
                return;
            }

            string[] allKnownFiles =
            [
                Settings.ObfuscatedSettingsFile1,
                Settings.ObfuscatedSettingsFile2,
                Settings.ObfuscatedSettingsFile3,
                Settings.ObfuscatedSettingsFile4,
                Settings.ObfuscatedSettingsFile5,
                Settings.ObfuscatedSettingsFile6,
                Settings.ObfuscatedSettingsFile7,
                Settings.ObfuscatedSettingsFile8,
                Settings.ObfuscatedSettingsFile9
            ];

            foreach (string relativeFile in allKnownFiles)
            {
                string filename = Path.Combine(appDataDirectory, relativeFile);
                DeleteAndLog(filename);
                DeleteAndLog(filename + BackupSuffix);
                DeleteAndLog(filename + TempSuffix);
                DeleteAndLog(filename + BackupSuffix + TempSuffix);
                DeleteAndLog(filename + RestoreTempSuffix);
            }
        }
    }

    /// <summary>
    /// Delete errors are logged and swallowed, which lets a batch deletion keep going; an absent
    /// file is skipped without logging.
    /// </summary>
    private static void DeleteAndLog(string filename)
    {
        try
        {
            if (File.Exists(filename))
            {
                File.Delete(filename);
                Debug.WriteLine("File deleted: " + filename);
            }
        }
        catch (Exception ex)
        {
            LogDebug("Delete", filename, ex);
        }
    }

    /// <summary>
    /// A null exception logs a success line; otherwise the exception message is appended to an
    /// error line.
    /// </summary>
    private static void LogDebug(string kind, string filename, Exception ex)
    {
        if (ex == null)
        {
            Debug.WriteLine(kind + " OK: " + filename);
            return;
        }

        Debug.WriteLine(kind + " ERROR: " + filename + ". " + ex.Message);
    }

    /// <summary>
    /// Walks every member of the enum that matches the type code and adds its ShortEncode'd name
    /// with the Settings default, but only when that key is absent, so values loaded from the file
    /// always win. Example: if the file holds an int entry for one member, that value stays and
    /// every other int member gets its default. Type codes not listed here change nothing, and the
    /// target dictionary must already exist.
    /// </summary>
    private void AddMissingEntries(TypeCode dataType)
    {
        switch (dataType)
        {
            case TypeCode.Int32:
                {
                    Array values = Enum.GetValues(typeof(eObfuscatedSettingInt));
                    foreach (object o in values)
                    {
                        // The key must be encoded the same way the setters encode it, or a stored
                        // value and its default would sit under different keys.
                        string encoded = ObfuscatedSettings.ShortEncode(o.ToString());
                        if (!EncodedDicInt.ContainsKey(encoded))
                        {
                            EncodedDicInt.Add(encoded, Settings.DefaultInt(o));
                        }
                    }
                    break;
                }
            case TypeCode.Boolean:
                {
                    Array values = Enum.GetValues(typeof(eObfuscatedSettingBool));
                    foreach (object o in values)
                    {
                        string encoded = ObfuscatedSettings.ShortEncode(o.ToString());
                        if (!EncodedDicBool.ContainsKey(encoded))
                        {
                            EncodedDicBool.Add(encoded, Settings.DefaultBool(o));
                        }
                    }
                    break;
                }
            case TypeCode.Decimal:
                {
                    Array values = Enum.GetValues(typeof(eObfuscatedSettingDecimal));
                    foreach (object o in values)
                    {
                        string encoded = ObfuscatedSettings.ShortEncode(o.ToString());
                        if (!EncodedDicDecimal.ContainsKey(encoded))
                        {
                            EncodedDicDecimal.Add(encoded, Settings.DefaultDecimal(o));
                        }
                    }
                    break;
                }
            case TypeCode.Double:
                {
                    Array values = Enum.GetValues(typeof(eObfuscatedSettingDouble));
                    foreach (object o in values)
                    {
                        string encoded = ObfuscatedSettings.ShortEncode(o.ToString());
                        if (!EncodedDicDouble.ContainsKey(encoded))
                        {
                            EncodedDicDouble.Add(encoded, Settings.DefaultDouble(o));
                        }
                    }
                    break;
                }
            case TypeCode.String:
                {
                    Array values = Enum.GetValues(typeof(eObfuscatedSettingString));
                    foreach (object o in values)
                    {
                        string encoded = ObfuscatedSettings.ShortEncode(o.ToString());
                        if (!EncodedDicStr.ContainsKey(encoded))
                        {
                            EncodedDicStr.Add(encoded, Settings.DefaultStr(o));
                        }
                    }
                    break;
                }
            case TypeCode.Int64:
                {
                    Array values = Enum.GetValues(typeof(eObfuscatedSettingLong));
                    foreach (object o in values)
                    {
                        string encoded = ObfuscatedSettings.ShortEncode(o.ToString());
                        if (!EncodedDicLong.ContainsKey(encoded))
                        {
                            EncodedDicLong.Add(encoded, Settings.DefaultLong(o));
                        }
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Creates the folder if needed, copies any existing file to .bak, serializes dataObj to UTF-8
    /// JSON unless it is already a byte array, writes the bytes to the .tmp file and then moves
    /// that file into place.
    /// </summary>
    private static void WriteToFile(string filename, object dataObj)
    {
        string directory = Path.GetDirectoryName(filename);
        if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
        {
            Directory.CreateDirectory(directory);
        }

        // A failed backup copy is only logged, and the write still goes ahead.
        if (File.Exists(filename))
        {
            string backupFilename = filename + BackupSuffix;
            try
            {
                CopyWithRetry(filename, backupFilename);
                LogDebug("WriteToFile - Backup", filename, null);
            }
            catch (Exception ex)
            {
                LogDebug("WriteToFile - Backup", filename, ex);
            }
        }

        string tempFilename = filename + TempSuffix;
        // A byte array is written as it is; anything else is serialized using its runtime type.
        // For the object array from Save, each element is written by its own runtime type, which
        // gives a JSON array of six objects.
        byte[] obfuscated = dataObj as byte[];

        if (obfuscated == null)
        {
            obfuscated = JsonSerializer.SerializeToUtf8Bytes(dataObj, dataObj.GetType());
        }

        // The real file is not touched until this full write has finished.
        File.WriteAllBytes(tempFilename, obfuscated);

        try
        {
            // Replace is used when a target exists; a first write moves the temp file into place
            // instead.
            bool destinationExists = File.Exists(filename);
            if (destinationExists)
            {
                Replace(tempFilename, filename, null);
            }
            else
            {
                MoveWithRetry(tempFilename, filename);
            }

            LogDebug("WriteToFile", filename, null);
        }
        catch (Exception ex)
        {
            LogDebug("WriteToFile", filename, ex);
            // Rethrows after logging so the caller sees the failed save.
            throw;
        }
        finally
        {
            // Removes a temp file left behind when the move into place failed; after a success,
            // Replace or Move has already consumed it.
            if (File.Exists(tempFilename))
            {
                DeleteAndLog(tempFilename);
            }
        }
    }

    /// <summary>
    /// Rebuilds all six dictionaries, which discards any unsaved changes in memory. With no file,
    /// or a file whose top-level JSON is null or has fewer than six elements, every dictionary
    /// starts empty and receives only defaults. Otherwise elements 0 to 5 are read as the string,
    /// int, bool, double, decimal and long maps, in the order Save writes them, and extra elements
    /// are ignored. A file that isn't valid JSON, or an element of the wrong shape, makes
    /// Deserialize throw and the call fails.
    /// </summary>
    public void LoadFile()
    {
        lock (Locker)
        {
            if (!File.Exists(FileNameWithPath))
            {
                EncodedDicStr = new Dictionary<string, string>();
                EncodedDicInt = new Dictionary<string, int>();
                EncodedDicBool = new Dictionary<string, bool>();
                EncodedDicDouble = new Dictionary<string, double>();
                EncodedDicDecimal = new Dictionary<string, decimal>();
                EncodedDicLong = new Dictionary<string, long>();
                AddMissingEntries(TypeCode.String);
                AddMissingEntries(TypeCode.Int32);
                AddMissingEntries(TypeCode.Boolean);
                AddMissingEntries(TypeCode.Decimal);
                AddMissingEntries(TypeCode.Double);
                AddMissingEntries(TypeCode.Int64);
            }
            else
            {
                JsonElement[] parts = JsonSerializer.Deserialize<JsonElement[]>(File.ReadAllBytes(FileNameWithPath));

                // Example: a file containing [{},{},{},{},{}] has five parts and is treated like a
                // missing file.
                if (parts == null || parts.Length < 6)
                {
                    EncodedDicStr = new Dictionary<string, string>();
                    EncodedDicInt = new Dictionary<string, int>();
                    EncodedDicBool = new Dictionary<string, bool>();
                    EncodedDicDouble = new Dictionary<string, double>();
                    EncodedDicDecimal = new Dictionary<string, decimal>();
                    EncodedDicLong = new Dictionary<string, long>();
                    AddMissingEntries(TypeCode.String);
                    AddMissingEntries(TypeCode.Int32);
                    AddMissingEntries(TypeCode.Boolean);
                    AddMissingEntries(TypeCode.Decimal);
                    AddMissingEntries(TypeCode.Double);
                    AddMissingEntries(TypeCode.Int64);
                }
                else
                {
                    // A part that is the JSON literal null deserializes to null and is replaced by
                    // an empty map.
                    EncodedDicStr = parts[0].Deserialize<Dictionary<string, string>>() ?? new Dictionary<string, string>();
                    EncodedDicInt = parts[1].Deserialize<Dictionary<string, int>>() ?? new Dictionary<string, int>();
                    EncodedDicBool = parts[2].Deserialize<Dictionary<string, bool>>() ?? new Dictionary<string, bool>();
                    EncodedDicDouble = parts[3].Deserialize<Dictionary<string, double>>() ?? new Dictionary<string, double>();
                    EncodedDicDecimal = parts[4].Deserialize<Dictionary<string, decimal>>() ?? new Dictionary<string, decimal>();
                    EncodedDicLong = parts[5].Deserialize<Dictionary<string, long>>() ?? new Dictionary<string, long>();

                    AddMissingEntries(TypeCode.String);
                    AddMissingEntries(TypeCode.Int32);
                    AddMissingEntries(TypeCode.Boolean);
                    AddMissingEntries(TypeCode.Decimal);
                    AddMissingEntries(TypeCode.Double);
                    AddMissingEntries(TypeCode.Int64);
                }
            }
        }
    }

    /// <summary>
    /// The array order here is the index order LoadFile reads back, so changing one means changing
    /// the other.
    /// </summary>
    public void Save()
    {
        lock (Locker)
        {
            object[] data = [EncodedDicStr, EncodedDicInt, EncodedDicBool, EncodedDicDouble, EncodedDicDecimal, EncodedDicLong];
            WriteToFile(FileNameWithPath, data);
        }
    }

    /// <summary>
    /// Encodes the key the way AddMissingEntries does, then adds or overwrites the entry; the
    /// change lives only in memory until Save.
    /// </summary>
    public void SetString(string key, string value)
    {
        lock (Locker)
        {
            key = ObfuscatedSettings.ShortEncode(key);
            EncodedDicStr[key] = value;
        }
    }

    public void SetInt(string key, int value)
    {
        lock (Locker)
        {
            key = ObfuscatedSettings.ShortEncode(key);
            EncodedDicInt[key] = value;
        }
    }

    public void SetBool(string key, bool value)
    {
        lock (Locker)
        {
            key = ObfuscatedSettings.ShortEncode(key);
            EncodedDicBool[key] = value;
        }
    }

    public void SetDecimal(string key, decimal value)
    {
        lock (Locker)
        {
            key = ObfuscatedSettings.ShortEncode(key);
            EncodedDicDecimal[key] = value;
        }
    }

    public void SetDouble(string key, double value)
    {
        lock (Locker)
        {
            key = ObfuscatedSettings.ShortEncode(key);
            EncodedDicDouble[key] = value;
        }
    }

    public void SetLong(string key, long value)
    {
        lock (Locker)
        {
            key = ObfuscatedSettings.ShortEncode(key);
            EncodedDicLong[key] = value;
        }
    }
}
