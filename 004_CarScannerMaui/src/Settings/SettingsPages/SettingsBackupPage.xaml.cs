/*
 * Lists the backup files and the legacy database files as tappable cards, and restores the tapped
 * one after the user confirms. An archive goes to RestoreArchiveAsync. Any other file is compared
 * with the current database by SHA-256 and copied over it only when the two differ, after which
 * the charge-session and ABRP services and the settings are restored. Creating a backup saves the
 * local settings before CreateBackupArchiveAsync runs. Restoring from a picked file starts
 * PickAndRestoreAsync without awaiting it. LoadFiles runs after each action so the lists match the
 * disk.
 */
using CarScannerMaui.Abrp;
using CarScannerMaui.Services;
using CarScannerMaui.ChargeStat;
using CarScannerMaui.Common;
using CarScannerMaui.Database;
using CarScannerMaui.Settings;
using CarScannerMaui.UserMessages;
using System.Diagnostics;
using Environment = System.Environment;

namespace CarScannerMaui.Settings.SettingsPages;


public partial class SettingsBackupPage : ContentPage
{
	public SettingsBackupPage()
	{
		InitializeComponent();

        LoadFiles();
    }

	/// <summary>
	/// Clears and rebuilds both stacks, so repeated calls never duplicate cards. Each card is a
	/// Frame whose BindingContext is the full path and whose first label is the file name;
	/// oldBackupFile_Tapped depends on that layout.
	/// </summary>
	void LoadFiles()
	{
        // Takes every file in the backup directory with no extension filter, in the order the file
        // system returns them.
        var test = Directory.EnumerateFiles(DatabaseHelper.ProjBackupDirectoryInternal);

        Debug.WriteLine("LastBackup files: " + Environment.NewLine + string.Join(Environment.NewLine, test));

        stackButtons.Clear();

        foreach (var str in test)
        {
            var fileInfo = new FileInfo(str);

            var btn = new Frame 
            {
                BindingContext = fileInfo.FullName,
                BorderColor = Color.FromArgb("#545454"),
                Margin = 4,
                CornerRadius = 12,
                Padding = new Thickness(4),
                Background = Color.FromArgb("#181818"),
                Content = new VerticalStackLayout
                {
                    Children =
                    {
                        new Label 
                        { 
                            Text = fileInfo.Name,
                            TextColor = Colors.White
                        },
                        new Label
                        {
                            Text = fileInfo.CreationTimeUtc.ToLocalTime().ToString(),
                            FontSize = 12,
                            TextColor = Color.FromArgb("#E8E8E8"),
                        },
                        new Label
                        {
                            Text = $"{fileInfo.Length.BytesToKilobytes()} kb",
                            FontSize = 12,
                            TextColor = Color.FromArgb("#E8E8E8"),
                            HorizontalOptions = LayoutOptions.End
                        }
                    }
                }
            };

            stackButtons.Add(btn);
            var tapGesture = new TapGestureRecognizer
            {
                NumberOfTapsRequired = 1,
            };
            // Backup and legacy cards share this handler, so both go through the same
            // confirm-and-restore path.
            tapGesture.Tapped += oldBackupFile_Tapped;
            btn.GestureRecognizers.Add(tapGesture);
        }

        // Each name is resolved through ProjDatabaseFilename_v1_or_2. Names with no file on disk
        // are skipped, so this stack can end up empty.
        var legacyStr = new[] { "CarScanner.old.v2.db3", "CarScanner.old.db3" };
        legacyBackupStack.Clear();

        foreach (var str in legacyStr)
        {
            var fileInfo = new FileInfo(DatabaseHelper.ProjDatabaseFilename_v1_or_2(str));

            if (!fileInfo.Exists)
                continue;

            var btn = new Frame
            {
                BindingContext = fileInfo.FullName,
                BorderColor = Color.FromArgb("#545454"),
                Margin = 4,
                CornerRadius = 12,
                Padding = new Thickness(4),
                Background = Color.FromArgb("#181818"),
                Content = new VerticalStackLayout
                {
                    Children =
                    {
                        new Label
                        {
                            Text = fileInfo.Name,
                            TextColor = Colors.White
                        },
                        new Label
                        {
                            Text = fileInfo.CreationTimeUtc.ToLocalTime().ToString(),
                            FontSize = 12,
                            TextColor = Color.FromArgb("#E8E8E8"),
                        },
                        new Label
                        {
                            Text = $"{fileInfo.Length.BytesToKilobytes()} kb",
                            FontSize = 12,
                            TextColor = Color.FromArgb("#E8E8E8"),
                            HorizontalOptions = LayoutOptions.End
                        }
                    }
                }
            };

            legacyBackupStack.Add(btn);
            var tapGesture = new TapGestureRecognizer
            {
                NumberOfTapsRequired = 1,
            };
            tapGesture.Tapped += oldBackupFile_Tapped;
            btn.GestureRecognizers.Add(tapGesture);
        }
    }

	async void oldBackupFile_Tapped(object? sender, EventArgs e)
	{
        // The cast holds because the handler is only attached to Frames built in LoadFiles.
        var f = (Frame)sender!;
		var v = (VerticalStackLayout)f.Content;

		// The title is the first label's text, i.e. the file name. A card for "a.db3" puts "a.db3"
		// into the dialog.
		string title = ((Label)v.Children[0]).Text;

        // A restore is refused while a foreground scan is active, and the method returns before
        // asking the user.
        if (ScannerActivity.ForegroundScanActive)
        {
			var msg = new StandardMessageView(AppResources.Strings.obd_recording_stop, null, "Ok", UserMessageID.NeverShow, UserMessageType.Error);
            msg.Show();

            return;
        }

        bool restore = await Shell.Current.DisplayAlert("Restore database?", $"To fail and revert restored database[" + $"{title}" + "] back to default" + $", delete or rename backup file[{title}] manually.", "Restore", "Cancel");

		// Only a confirmed archive goes to RestoreArchiveAsync. Every other confirmed file is
		// treated as a raw database file.
		if (restore && IsArchive((string)f.BindingContext))
		{
			await RestoreArchiveAsync((string)f.BindingContext);
			LoadFiles();
		}
		else if (restore)
		{
			var bkpDb = new FileInfo(((string)f.BindingContext));
			
			string pathFrom = bkpDb.FullName;

			string defFileName = DatabaseHelper.ProjDatabaseFilename;
			string pathTo = Path.Combine(DatabaseHelper.ProjDatabaseDirectoryInternal, defFileName);

			var defDb = new FileInfo(pathTo);

            // Both hashes start empty so the catch block can still log them when hashing throws.
            string defSHA256b64 = string.Empty, bkpSHA256b64 = string.Empty;

            try
            {
                defSHA256b64 = defDb.ComputeSHA256Base64();
                bkpSHA256b64 = bkpDb.ComputeSHA256Base64();

                // Equal hashes mean the contents already match, so nothing is copied and only the
                // log line is written.
                if (bkpSHA256b64 != defSHA256b64)
                {
                    // The current database is copied to the backup filename first, overwriting any
                    // earlier copy, so its contents survive the overwrite on the next line.
                    defDb.CopyTo(DatabaseHelper.ProjDatabaseFilename_Backup, true);
                    bkpDb.CopyTo(pathTo, true);

                    // After the copy, the malformed-database cleanup runs before the services
                    // reload their state from the restored file.
                    AppInit.CleanupMalformedDatabaseForLocation(DatabaseLocation.Internal);

                    var localSettings = ServiceHelper.GetService<LocalSettings>();
                    ServiceHelper.GetService<ChargeSessionService>().Restore();

                    ServiceHelper.GetService<AbrpSendService>().Restore();

                    ServiceHelper.GetService<SharedSettings>().Save();

                    // These preferences come from the LocalSettings fetched before the service
                    // restores. The finally block then saves them.
                    localSettings.RestorePreferences();

                    Debug.WriteLine($"DEFAULT DATABASE RESTORED: from {pathFrom} to {pathTo}." + Environment.NewLine + $"OLD_SHA256: {defSHA256b64}" + Environment.NewLine + $"NEW_SHA256: {DatabaseHelper.INSTANCE!.NewDatabaseHash}");
                }
                else
                    Debug.WriteLine($"NOT NEED RESTORING DEFAULT DATABASE FROM SHA256 CHECK: from {pathFrom} to {pathTo}."+ Environment.NewLine + $"OLD_SHA256: {defSHA256b64}" + Environment.NewLine + $"NEW_SHA256: {bkpSHA256b64}");
            }
            catch (Exception ex)
            {
                // A failure here is logged and shown to the user, and the steps stop where they are.
                // Files already copied stay as they are.
                Debug.WriteLine($"DEFAULT DATABASE RESTORED: from {pathFrom} to {pathTo}." + Environment.NewLine + $"OLD_SHA256: {defSHA256b64}" + Environment.NewLine + $"NEW_SHA256: {DatabaseHelper.INSTANCE?.NewDatabaseHash}");
                Log(ex);
                await Shell.Current.DisplayAlert("Restore failed", $"Database [{title}] could not be restored: {ex.Message}", "Ok");
            }
            finally
            {
                // Runs after success, after equal hashes and after a failure, so the local
                // settings are saved and the list is refreshed in every case.
                var localSettings = ServiceHelper.GetService<LocalSettings>();
                localSettings.Save();

                LoadFiles();
            }
        }
		else
		{
            // Cancelling also saves the local settings and refreshes the list, as the restore
            // paths do.
            var localSettings = ServiceHelper.GetService<LocalSettings>();
            localSettings.Save();

            LoadFiles();
        }
	}

	async void btnCreateBackup_Tapped(object? sender, EventArgs e)
	{
        var localSettings = ServiceHelper.GetService<LocalSettings>();

        // The local settings are prepared and saved before the archive is created, then the list
        // is reloaded so a new file in the backup directory appears.
        localSettings.PrepareSave();
        localSettings.Save();
        await CreateBackupArchiveAsync();

        LoadFiles();

        NavigationHelpers.ShowToastNotification($"{AppResources.Strings.backup_plan_complete}, {DateTime.Now}");
    }

    void btnRestoreFromBackup_Tapped(object? sender, EventArgs e)
    {
        NavigationHelpers.ShowToastNotification("Correct restoring requires application restart. Backup will be restored after application exit with considered approach with batched copy. DO NOT kill application before it ends.");
        // The toast appears before the picker. The restore runs unawaited, and its exceptions go
        // to Log.
        PickAndRestoreAsync().SafeFireAndForget(Log);
    }

    /// <summary>
    /// Failures are written only to debug output as the message followed by the stack trace.
    /// </summary>
    static void Log(Exception ex) => Debug.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
}
