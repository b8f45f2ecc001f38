/*
 * Shows a crash report in the editor and lets the user copy it, send it via CrashTracker, or
 * discard it; a successful send or a skip returns to the first page.
 */
using CarScannerMaui.Controls;
using CarScannerMaui.Crash;

namespace CarScannerMaui.Pages;

public partial class CrashPage : AutoAdjustableContentPage
{
	public CrashPage()
	{
		InitializeComponent();
	}

	private async void btnCopy_Clicked(object sender, EventArgs e)
	{
		await Clipboard.SetTextAsync(editor.Text);
	}

	private async void btnSend_Clicked(object sender, EventArgs e)
	{
		try
		{
			// Locks the other buttons during the send; a false result and a thrown exception both
			// show the alert and restore them.
			btnSkip.IsVisible = false;
			btnCopy.IsVisible = false;
			btnSend.IsEnabled = false;
			var sent = await CrashTracker.SendPendingReportAsync();
			if (sent)
			{
				App.Instance?.ShowFirstPage();
				return;
			}
			await DisplayAlertAsync("Error", Localization.Resources.ReportWasNotSent, "OK");
			btnSkip.IsVisible = true;
			btnCopy.IsVisible = true;
			btnSend.IsEnabled = true;
		}
		catch
		{
			await DisplayAlertAsync("Error", Localization.Resources.ReportWasNotSent, "OK");
			btnSkip.IsVisible = true;
			btnCopy.IsVisible = true;
			btnSend.IsEnabled = true;
		}
	}

	private async void btnSkip_Clicked(object sender, EventArgs e)
	{
		CrashTracker.DiscardPendingReport();
		App.Instance?.ShowFirstPage();
	}
}
