/*
 * Page base class that listens to Shell Navigating and Navigated events while the page is current.
 * It subscribes on each NavigatedTo and unsubscribes on NavigatedFrom. When
 * UnsubscribeFromNavigationEventsOnBackButtonPressed is set, it also unsubscribes as soon as a
 * PopToRoot navigation begins or completes. Both steps do nothing while Shell.Current is null.
 */
namespace CarScannerMaui.Controls;

public partial class ContentPagePlus : ContentPage
{
	#region Navigation

	public ContentPagePlus() : base()
	{ }
	#endregion Navigation

	#region Back button pressed

	private bool unsubscribeFromNavigationEventsOnBackButtonPressed;

	public bool UnsubscribeFromNavigationEventsOnBackButtonPressed { set => unsubscribeFromNavigationEventsOnBackButtonPressed = value; }

	#endregion Back button pressed
	#region AppearingWithRouteParameters

	protected override void OnNavigatedTo(NavigatedToEventArgs args)
	{
		base.OnNavigatedTo(args);

		// No current shell yet while the window that will hold the page is being made.
		if (Shell.Current is null)
			return;
		Shell.Current.Navigating += Current_Navigating;
		Shell.Current.Navigated += Current_Navigated;
	}

	private void Current_Navigating(object? sender, ShellNavigatingEventArgs e)
	{
		// A pop to root detaches the handlers early, before NavigatedFrom, if the flag was set.
		if (unsubscribeFromNavigationEventsOnBackButtonPressed 
			&& e.Source == ShellNavigationSource.PopToRoot)
		{
			UnsubscribeFromShellNavigationEvents();
		}
	}

	private void Current_Navigated(object? sender, ShellNavigatedEventArgs e)
	{
        if (unsubscribeFromNavigationEventsOnBackButtonPressed 
			&& e.Source == ShellNavigationSource.PopToRoot)
		{
			UnsubscribeFromShellNavigationEvents();
		}
	}

	#endregion AppearingWithRouteParameters

	#region Disappeared

	protected override void OnNavigatedFrom(NavigatedFromEventArgs args)
	{
		base.OnNavigatedFrom(args);

		// Handlers are removed from whichever Shell is current at this point.
		UnsubscribeFromShellNavigationEvents();
	}

	protected void UnsubscribeFromShellNavigationEvents()
	{
		if (Shell.Current is null)
			return;
		Shell.Current.Navigating -= Current_Navigating;
		Shell.Current.Navigated -= Current_Navigated;
	}
	#endregion Disappeared
}
