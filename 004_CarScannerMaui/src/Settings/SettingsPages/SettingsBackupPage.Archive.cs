using CarScannerMaui.Abrp;
using CarScannerMaui.Backup;
using CarScannerMaui.Common;
using CarScannerMaui.Database;
using CarScannerMaui.Services;

namespace CarScannerMaui.Settings.SettingsPages;

/// <summary>
/// The backup page's archive jobs: a .sbkp backup (settings and trip database) is made with its
/// progress on the activity frame, kept in the backup folder the page lists and handed to Share;
/// a listed or picked archive is restored the same way.
/// </summary>
public partial class SettingsBackupPage
{
    static bool IsArchive(string path) => path.EndsWith(".sbkp", StringComparison.OrdinalIgnoreCase);

    void ShowProgress(int percent, string message)
    {
        activityFrame.IsVisible = true;
        activityFrame.Text = $"{percent}% {message}";
    }

    async Task CreateBackupArchiveAsync()
    {
        try
        {
            var (success, result) = await BackupManager.CreateBackupAsync(new Progress<(int Percent, string Message)>(p => ShowProgress(p.Percent, p.Message)));
            if (!success)
            {
                await DisplayAlertAsync(AppResources.Error, result, AppResources.Ok);
                return;
            }
            var kept = Path.Combine(DatabaseHelper.ProjBackupDirectoryInternal, Path.GetFileName(result));
            File.Copy(result, kept, true);
            await Share.Default.RequestAsync(new ShareFileRequest { Title = Path.GetFileName(kept), File = new ShareFile(kept) });
        }
        finally
        {
            activityFrame.IsVisible = false;
        }
    }

    async Task RestoreArchiveAsync(string path)
    {
        try
        {
            var error = await BackupManager.RestoreToDeviceAsync(new FileSystemElement(path), new Progress<string>(p =>
            {
                var parts = p.Split('|', 2);
                ShowProgress(int.TryParse(parts[0], out var percent) ? percent : 0, parts.Length > 1 ? parts[1] : "");
            }));
            if (!string.IsNullOrEmpty(error))
            {
                await DisplayAlertAsync(AppResources.Error, error, AppResources.Ok);
                return;
            }
            // The services that keep settings in memory read the restored ones.
            ServiceHelper.GetService<AbrpSendService>()?.Restore();
            NavigationHelpers.ShowToastNotification(Localization.GetTranslation("restore_complete"));
        }
        finally
        {
            activityFrame.IsVisible = false;
        }
    }

    /// <summary>Restores an archive the user picks (the host's file picker).</summary>
    async Task PickAndRestoreAsync()
    {
        var file = await FilePicker.Default.PickAsync(new PickOptions { PickerTitle = Localization.GetTranslation("obd_maint_restore") });
        if (file == null)
            return;
        await RestoreArchiveAsync(file.FullPath);
        LoadFiles();
    }
}
