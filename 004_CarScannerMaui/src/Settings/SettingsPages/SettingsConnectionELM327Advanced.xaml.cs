/*
 * Three settings pages each take their title from the tab name bound on the page element whenever
 * they are navigated to. The optimizations page also has a button that asks for confirmation and
 * then sends the forced mode 22 learning special command through the shell page. The command is
 * sent only if the shell page is a CommunicationMethods. The button stays disabled from the tap
 * until the prompt and the command finish.
 */
using CarScannerMaui.Requisites;
using CarScannerMaui.Controls;
using CarScannerMaui.Settings;
using CarScannerMaui.Settings.UI;

namespace CarScannerMaui.Settings.SettingsPages;

public partial class SettingsConnectionELM327Advanced : ContentPage
{
	// ==================================================================================================================================================

	public SettingsConnectionELM327Advanced()
	{
		InitializeComponent();
	}

	protected override void OnNavigatedTo(NavigatedToEventArgs args)
	{
		base.OnNavigatedTo(args);

		// The title is read again on every navigation from the tab name bound on page, so it
		// follows whatever that binding holds at that moment.
		Title = SharedSettingsUtilsMaui.GetTabName(page.GetBindingProperty(PageTab.TabNameProperty));
	}

	// ==================================================================================================================================================

}

public partial class SettingsConnectionInit : ContentPage
{
	// ==================================================================================================================================================

	public SettingsConnectionInit()
	{
		InitializeComponent();
	}

	protected override void OnNavigatedTo(NavigatedToEventArgs args)
	{
		base.OnNavigatedTo(args);

		Title = SharedSettingsUtilsMaui.GetTabName(page.GetBindingProperty(PageTab.TabNameProperty));
	}

	// ==================================================================================================================================================

}

public partial class SettingsConnectionOptimizations : ContentPage
{
	// ==================================================================================================================================================

	public SettingsConnectionOptimizations()
	{
		InitializeComponent();
	}

	protected override void OnNavigatedTo(NavigatedToEventArgs args)
	{
		base.OnNavigatedTo(args);

		Title = SharedSettingsUtilsMaui.GetTabName(page.GetBindingProperty(PageTab.TabNameProperty));
	}

	// ==================================================================================================================================================

	private async void btnForceMode22Learning_Tapped(object sender, EventArgs e)
	{
		// Disabling first stops a second tap from opening another prompt or sending the command
		// twice while this call is still awaiting.
		btnForceMode22Learning.Set(JoinProperty.IsEnabledProperty, false);

		// Line breaks in the prompt are replaced by spaces. Because of ConfigureAwait(false), the
		// code after this await may run off the UI thread.
		var confirm = await DisplayAlertAsync(XAML.Confirm, string.Format(Strings.AskForAction1,
			btnForceMode22Learning.Get<string>(SettingsAction.TitleProperty)).Replace(Strings.CharNewLine, Strings.CharSpace), XAML.Yes,
			XAML.No).ConfigureAwait(false);

		if (confirm)
		{
			// When the shell instance is not a CommunicationMethods, no command is sent, and the
			// button is still re-enabled below.
			if (ShellPage.Instance is CommunicationMethods commMethods)
			{
				await commMethods.CommMethod_ExecuteSpecialCommands([SpecialCommands.DTC_ForceMode22Learning],
					Eligibility.PositiveOBDresponseContainer).ConfigureAwait(false);
			}
		}

		// The re-enable is posted to the main thread because the earlier awaits may have left the
		// UI thread. It runs whether or not the user confirmed.
		MainThread.BeginInvokeOnMainThread(new(() =>
		{
			btnForceMode22Learning.Set(JoinProperty.IsEnabledProperty, true);
		}));
	}

	// ==================================================================================================================================================

}
