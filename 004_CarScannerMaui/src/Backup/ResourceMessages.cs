namespace CarScannerMaui.Backup;

/// <summary>The backup and restore messages, from the app's string table.</summary>
internal static class ResourceMessages
{
    /// <summary>The backup file name's start (not translated: file names stay the same in every language).</summary>
    public const string BackupFilePrefix = "CarScanner_backup_";

    public static string BackupFilesUnavailable => Localization.GetTranslation("backup_files_unavailable");
    public static string CopyingData => Localization.GetTranslation("backup_copying_data");
    public static string FinalizingArchive => Localization.GetTranslation("backup_finalizing_archive");
    public static string SaveAndShareComplete => Localization.GetTranslation("backup_save_and_share_complete");
    public static string BackupCacheVolumeFull => Localization.GetTranslation("backup_cache_volume_full");
    public static string DriveDataArchiveUnreadable => Localization.GetTranslation("restore_archive_unreadable");
    public static string RestoreScanningFile => Localization.GetTranslation("restore_scanning_file");
    public static string CopyingFile => Localization.GetTranslation("restore_copying_file");
    public static string RestoreUnavailable => Localization.GetTranslation("restore_unavailable");
    public static string RestoringFile => Localization.GetTranslation("restore_restoring_file");
}
