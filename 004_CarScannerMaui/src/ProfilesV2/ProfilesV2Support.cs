using System.Security.Cryptography;
using CarScannerMaui.OBD2;
using CarScannerMaui.Settings;

namespace CarScannerMaui.Common.Services.Helpers { }
namespace CarScannerMaui.Common.Services.Core { }

namespace CarScannerMaui.Common.Services.Logs
{
    /// <summary>The verbose log: the adapter log when it is open.</summary>
    public static class LogsService
    {
        public static void VerboseLog(string text) => PCLDebugStream.CurrentInstance?.WriteLineAsync("[profiles] " + text);
    }
}

namespace CarScannerMaui.ProfilesV2
{
    /// <summary>Where the profiles live: the brand folders (one folder per brand, one JSON file per profile) and the user's own profiles.</summary>
    internal static class ProfilesV2Browser
    {
        public static string AppDataStorage => Path.Combine(FileSystem.AppDataDirectory, "ProfilesV2");
        /// <summary>The folder of the brand folders.</summary>
        public static string db_file_name => Path.Combine(AppDataStorage, "brands");
        /// <summary>The brand folders of the older app versions.</summary>
        public static string LegacyDatabasePath => Path.Combine(FileSystem.AppDataDirectory, "Profiles");
    }

    internal static class ProfileV2Path
    {
        public const string Marker = ".owner";

        public static string App(params string[] parts) => Path.Combine([FileSystem.AppDataDirectory, .. parts]);

        public static string Resolve(string root, string name) => Path.Combine(root, name);

        public static string? GetFileNameOnly(string path) => string.IsNullOrEmpty(path) ? null : Path.GetFileName(path.TrimEnd(Path.DirectorySeparatorChar));

        /// <summary>True when the folder was made by the app (the owner marker "folder.owner" stands beside it, so the folder holds only its own files).</summary>
        public static bool HasMarker(string folder) => Directory.Exists(folder) && File.Exists(MarkerOf(folder));

        public static string MarkerOf(string folder) => folder.TrimEnd(Path.DirectorySeparatorChar) + Marker;
    }

    internal static class ProfileV2IO
    {
        /// <summary>Creates the folder with its owner marker.</summary>
        public static void EnsureOwnedDirectory(string path, string name)
        {
            Directory.CreateDirectory(path);
            var marker = ProfileV2Path.MarkerOf(path);
            if (!File.Exists(marker))
                File.WriteAllText(marker, name);
        }

        /// <summary>Deletes the folder only when the app made it.</summary>
        public static void DeleteOwnedDirectory(string path, string name)
        {
            if (!ProfileV2Path.HasMarker(path))
                throw new ArgumentException($"{name}: {path} was not made by the app.");
            Directory.Delete(path, true);
            File.Delete(ProfileV2Path.MarkerOf(path));
        }
    }

    internal static class V8Files
    {
        public static void WriteString(string path, string text)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path)!);
            File.WriteAllText(path, text);
        }

        public static void SafeDelete(string path)
        {
            try
            {
                if (File.Exists(path))
                    File.Delete(path);
                else if (Directory.Exists(path))
                    Directory.Delete(path, true);
            }
            catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
            {
                RecordNonFatalFailure(ex);
            }
        }

        public static void RecordNonFatalFailure(Exception ex) => Common.Services.Logs.LogsService.VerboseLog("non-fatal: " + ex.Message);
    }

    internal static class ProfileV8Diff
    {
        /// <summary>A shard diff starts with "V8D" and its shard number.</summary>
        public static void ValidateHeader(int shard, Stream decodedDiff)
        {
            var header = new byte[4];
            if (decodedDiff.Read(header, 0, 4) != 4 || header[0] != 'V' || header[1] != '8' || header[2] != 'D' || header[3] != shard)
                throw new InvalidDataException($"Diff for shard {shard} has a bad header.");
        }

        public static void ValidateRebuiltShardSize(Stream reconstructed)
        {
            if (reconstructed.Length == 0)
                throw new InvalidDataException("Rebuilt shard is empty.");
        }
    }

    internal static class ProfileV8Update
    {
        /// <summary>The SHA-256 of the stream's first len bytes, as hex.</summary>
        public static string HexHash(Stream stream, long len, string name)
        {
            if (stream.Length < len)
                throw new InvalidDataException(name + " is shorter than expected.");
            var buffer = new byte[len];
            stream.ReadExactly(buffer);
            return Convert.ToHexString(SHA256.HashData(buffer));
        }
    }

    internal static partial class ProfileV8UpdateService
    {
        private const string EmbeddedPrefix = "Profiles/";

        /// <summary>The profile files shipped with the app (embedded resources "Profiles/brand/file.json").</summary>
        internal static IEnumerable<string> EmbeddedProfileNames() =>
            typeof(ProfileV8UpdateService).Assembly.GetManifestResourceNames().Where(n => n.StartsWith(EmbeddedPrefix));

        /// <summary>The hash of the shipped data set (names and bytes), so a new app version installs its data again.</summary>
        private static string EmbeddedFingerprint()
        {
            if (_embeddedFingerprint != null)
                return _embeddedFingerprint;
            using var sha = IncrementalHash.CreateHash(HashAlgorithmName.SHA256);
            foreach (var name in EmbeddedProfileNames().Order(StringComparer.Ordinal))
            {
                sha.AppendData(System.Text.Encoding.UTF8.GetBytes(name));
                using var stream = typeof(ProfileV8UpdateService).Assembly.GetManifestResourceStream(name)!;
                using var copy = new MemoryStream();
                stream.CopyTo(copy);
                sha.AppendData(copy.ToArray());
            }
            return _embeddedFingerprint = Convert.ToHexString(sha.GetHashAndReset());
        }

        /// <summary>Copies the shipped profiles into the brand folders when they are missing or the data set changed.</summary>
        internal static void InstallEmbeddedProfiles(bool force)
        {
            var assembly = typeof(ProfileV8UpdateService).Assembly;
            foreach (var name in EmbeddedProfileNames())
            {
                var relative = name[EmbeddedPrefix.Length..].Split('/', '\\');
                var target = Path.Combine([ProfilesV2Browser.db_file_name, .. relative]);
                if (File.Exists(target) && !force)
                    continue;
                Directory.CreateDirectory(Path.GetDirectoryName(target)!);
                using var stream = assembly.GetManifestResourceStream(name)!;
                using var file = File.Create(target);
                stream.CopyTo(file);
            }
        }
    }

    internal static class ProfileV8StorageBootstrap
    {
        /// <summary>The profile folders exist and hold the shipped data set.</summary>
        public static void EnsureReady()
        {
            var installed = File.Exists(ProfileV2Path.App("profiles", "version", "embedded.txt"))
                ? File.ReadAllText(ProfileV2Path.App("profiles", "version", "embedded.txt")).Trim() : "";
            ProfileV8UpdateService.EnsureStorageReady();
            var current = File.ReadAllText(ProfileV2Path.App("profiles", "version", "embedded.txt")).Trim();
            ProfileV8UpdateService.InstallEmbeddedProfiles(force: installed != current);
            ProfileV2IO.EnsureOwnedDirectory(Path.Combine(ProfilesV2Browser.AppDataStorage, "Profiles"), "CustomProfiles");
        }
    }

    internal static class LegacyProfileImportService
    {
        /// <summary>The profiles of the older app versions' brand folders (none when that folder is absent).</summary>
        public static IEnumerable<OBDReaderProfileV2> LoadLegacyProfiles(ProfileDatabaseV8 db)
        {
            if (!Directory.Exists(ProfilesV2Browser.LegacyDatabasePath))
                yield break;
            foreach (var brand in Directory.EnumerateDirectories(ProfilesV2Browser.LegacyDatabasePath))
                foreach (var profile in db.ReadBrandFolder(brand))
                    yield return profile;
        }
    }

    /// <summary>Whether a profile may be used: one that needs a licence the app does not hold "may become active" (after a purchase) and is not offered.</summary>
    internal static class ProfileV2Resolver
    {
        public const int Supported = 0;
        public const int MayActive = 1;

        public static int ResolveSupported(OBDReaderProfileV2 profile) =>
            string.IsNullOrEmpty(profile.Licence) || SharedSettings.Instance.LicenseFinishDate > DateTime.Now ? Supported : MayActive;
    }

    internal static class UserSelectionsHelper
    {
        /// <summary>A custom profile saved as "name.demo.json" runs in demo mode.</summary>
        public static bool GetCustomProfileIsDemoMode(string file) => file.EndsWith(".demo.json", StringComparison.OrdinalIgnoreCase);
    }

    internal static class SettingsHelper
    {
        public static bool ProfileDebugMode() => SharedSettings.Instance.ProfileDebugMode;
    }

    internal static class AppTasks
    {
        public static void ShowErrorDialog(string message) =>
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                var page = Application.Current?.Windows.FirstOrDefault()?.Page;
                if (page != null)
                    await page.DisplayAlert("Error", message, "OK");
            });
    }

    internal static class LanguageManager
    {
        private static readonly Dictionary<Type, object> singletons = [];

        public static object GetSingleton(Type type)
        {
            lock (singletons)
                return singletons.TryGetValue(type, out var o) ? o : singletons[type] = Activator.CreateInstance(type)!;
        }
    }

    /// <summary>The local texts of the profiles' Russian names (profiles' "name_ru"), from the string table key "profile_" + name.</summary>
    internal sealed class JSON_SubInfoRu
    {
        public string GetText(string nameRu) => CarScannerMaui.Resources.ResourceManager.GetString("profile_" + nameRu) ?? "";
    }

    /// <summary>ECU header comparison: "7E0", "7e0" and "07E0" are one ECU; no header means the functional address.</summary>
    internal static class Ecu
    {
        public static bool IsSameECU(string? a, string? b) =>
            string.Equals((a ?? "").Replace(" ", "").TrimStart('0'), (b ?? "").Replace(" ", "").TrimStart('0'), StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>Waits until the reader hands on a reply to the command (or the time is up).</summary>
    internal sealed class ResponseReceivedEventWaiter
    {
        private readonly TaskCompletionSource done = new(TaskCreationOptions.RunContinuationsAsynchronously);

        public ResponseReceivedEventWaiter(OBD2Scanner scanner, string cmd)
        {
            ResponseReceivedDelegate handler = null!;
            handler = (request, _) =>
            {
                if (request.RequestCMD.Replace(" ", "") == cmd.Replace(" ", ""))
                {
                    scanner.ResponseReceivedEvent -= handler;
                    done.TrySetResult();
                }
            };
            scanner.ResponseReceivedEvent += handler;
            if (!scanner.SendMessage(cmd, true))
            {
                scanner.ResponseReceivedEvent -= handler;
                done.TrySetResult();
            }
        }

        public Task Wait(int ms) => Task.WhenAny(done.Task, Task.Delay(ms));
    }

    /// <summary>While it lives, every reply of the reader is handed to the scanner's ResponseReceivedEvent.</summary>
    internal sealed class DisposableResponseWaiter : IDisposable
    {
        private readonly OBD2Scanner scanner;

        public DisposableResponseWaiter(OBD2Scanner scanner)
        {
            this.scanner = scanner;
            OBDDataReader.Instance.ReplyHandedOn += OnReply;
        }

        private void OnReply(OBDRequest request, string data) => scanner.RaiseResponseReceived(request, data);

        public void Dispose() => OBDDataReader.Instance.ReplyHandedOn -= OnReply;
    }
}
