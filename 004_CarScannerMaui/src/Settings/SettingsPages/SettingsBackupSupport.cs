using System.Security.Cryptography;
using CarScannerMaui.Settings;
using CommunityToolkit.Maui.Alerts;

namespace CarScannerMaui.Database
{
    /// <summary>Where the backup page finds the active database, its backups and the legacy databases.</summary>
    public sealed class DatabaseHelper
    {
        public static DatabaseHelper? INSTANCE { get; } = new();

        /// <summary>The folder the backup page lists: the .sbkp archives made on this device.</summary>
        public static string ProjBackupDirectoryInternal => Directory.CreateDirectory(Path.Combine(FileSystem.AppDataDirectory, "Backup")).FullName;

        public static string ProjDatabaseDirectoryInternal => FileSystem.AppDataDirectory;

        /// <summary>The active (trip) database.</summary>
        public static string ProjDatabaseFilename => Backup.BackupFormat.DatabaseEntry;

        /// <summary>The copy of the active database kept before a database file replaces it.</summary>
        public static string ProjDatabaseFilename_Backup => Path.Combine(ProjDatabaseDirectoryInternal, ProjDatabaseFilename + ".bak");

        /// <summary>A database of an earlier app version, beside the active one.</summary>
        public static string ProjDatabaseFilename_v1_or_2(string name) => Path.Combine(ProjDatabaseDirectoryInternal, name);

        /// <summary>The SHA-256 of the active database as it is now.</summary>
        public string NewDatabaseHash
        {
            get
            {
                var file = new FileInfo(Path.Combine(ProjDatabaseDirectoryInternal, ProjDatabaseFilename));
                return file.Exists ? CarScannerMaui.Common.SettingsTaskExtensions.ComputeSHA256Base64(file) : "";
            }
        }
    }

    public enum DatabaseLocation { Internal }

    public static class AppInit
    {
        /// <summary>Removes the SQLite side files a replaced database left behind, so the next open reads the new file alone.</summary>
        public static void CleanupMalformedDatabaseForLocation(DatabaseLocation location)
        {
            var db = Path.Combine(DatabaseHelper.ProjDatabaseDirectoryInternal, DatabaseHelper.ProjDatabaseFilename);
            foreach (var side in new[] { db + "-wal", db + "-shm", db + "-journal" })
                if (File.Exists(side))
                    File.Delete(side);
        }
    }
}

namespace CarScannerMaui.ChargeStat
{
    /// <summary>The charging statistics service: after a restore it reads the restored settings again.</summary>
    public sealed class ChargeSessionService
    {
        public void Restore() => SharedSettings.Instance.Reload();
    }
}

namespace CarScannerMaui.UserMessages
{
    public enum UserMessageID { NeverShow }

    public enum UserMessageType { Info, Error }

    /// <summary>A message shown on the current page with one button.</summary>
    public sealed class StandardMessageView
    {
        private readonly string text, title, button;

        public StandardMessageView(string text, string? title, string button, UserMessageID id, UserMessageType type)
        {
            this.text = text;
            this.title = title ?? (type == UserMessageType.Error ? AppResources.Error : "");
            this.button = button;
        }

        public async void Show()
        {
            var page = App.GetCurrentPage();
            if (page != null)
                await page.DisplayAlertAsync(title, text, button);
        }
    }
}

namespace CarScannerMaui.Common
{
    /// <summary>Whether a scan records in the foreground (a restore would replace its database).</summary>
    public static class ScannerActivity
    {
        public static bool ForegroundScanActive { get; set; }
    }

    public static class NavigationHelpers
    {
        public enum AnimationDirection { BottomToUp }

        public static void ShowToastNotification(string text) => UserControls.ToastHelper.DisplayToast(text);

        /// <summary>Pushes page on from's navigation stack; without a page a toast says it is not available.</summary>
        public static async Task NavigateToToComponentPageAsync(Page? page, Page from, AnimationDirection direction)
        {
            if (page == null)
            {
                ShowToastNotification(string.Format(Localization.GetTranslation("settings_PageNotAvailable"), ""));
                return;
            }
            await from.Navigation.PushAsync(page);
        }
    }

    public static class SettingsTaskExtensions
    {
        public static long BytesToKilobytes(this long bytes) => bytes / 1024;

        public static string ComputeSHA256Base64(this FileInfo file)
        {
            using var stream = file.OpenRead();
            return Convert.ToBase64String(SHA256.HashData(stream));
        }

        /// <summary>Waits for the task; a failure goes to onError and answers default.</summary>
        public static T WaitAndGetResult<T>(this Task<T> task, Action<Exception> onError)
        {
            try
            {
                return task.GetAwaiter().GetResult();
            }
            catch (Exception ex)
            {
                onError(ex);
                return default!;
            }
        }

        public static async void SafeFireAndForget(this Task task, Action<Exception> onError)
        {
            try
            {
                await task;
            }
            catch (Exception ex)
            {
                onError(ex);
            }
        }
    }
}

namespace CarScannerMaui.Settings
{
    /// <summary>
    /// The settings as the backup page saves and restores them: PrepareSave writes the changed
    /// settings to Preferences, Save keeps them there, RestorePreferences reads the restored ones.
    /// </summary>
    public sealed class LocalSettings
    {
        public void PrepareSave() => SharedSettings.Instance.Save();

        public void Save() => SharedSettings.Instance.Save();

        public void RestorePreferences() => SharedSettings.Instance.Reload();
    }
}
