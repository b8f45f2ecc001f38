/*
 * Lets the user pick a backup file from a list, view its text, and restore it. When the page
 * loads, the list is filled from MQBAdaptationService.GetBackups. Tapping an item stores its path
 * in selectedBackup, and that path decides whether the restore button is enabled and what the log
 * shows. Restore runs on a background task with the service's LoginCode, and the returned lines
 * are joined into the visible log.
 */
using CarScannerMaui.Coding.PagesV2;
using Syncfusion.Maui.Toolkit.NavigationDrawer;

namespace CarScannerMaui.Coding.PagesV2;

public partial class CodingBackupPage : ContentPage
{
    public CodingBackupPage()
    {
        InitializeComponent();
    }

    void btnShowLog_Tapped(object sender, EventArgs e)
    {
        lbLog.IsVisible = true;
        lbLog.Text = selectedBackup == null ? "" : File.ReadAllText(selectedBackup);
    }

    private void btnShowHide_Tapped(object sender, EventArgs e)
    {
        lbLog.IsVisible = !lbLog.IsVisible;
    }

    private void ContentPage_Loaded(object sender, EventArgs e)
    {
        backupsList.ItemsSource = MQB.Adaptations.MQBAdaptationService.GetBackups();
        UpdateRestoreButton();
    }

    private void item_Tapped(object sender, TappedEventArgs e)
    {
        selectedBackup = e.Parameter as string;
        lbSelected.Text = Path.GetFileName(selectedBackup);
        UpdateRestoreButton();
    }

    void UpdateRestoreButton()
    {
        btnRestore.IsEnabled = selectedBackup != null;
    }

    async void btnRestore_Tapped(object sender, EventArgs e)
    {
        if (selectedBackup == null)
            return;
        // The button is disabled while the restore runs so a second tap can't start another one.
        // The path is copied so the background task uses the file chosen at tap time, even if the
        // selection changes meanwhile.
        btnRestore.IsEnabled = false;
        var path = selectedBackup;
        var results = await Task.Run(() => MQB.Adaptations.MQBAdaptationService.RestoreBackup(path, MQB.Adaptations.MQBAdaptationService.LoginCode));
        lbLog.Text = string.Join("\n", results);
        lbLog.IsVisible = true;
        UpdateRestoreButton();
    }

    /// <summary>The backup file chosen in the list.</summary>
    private string? selectedBackup;
}
