using CarScannerMaui.Pages.MainPage;

namespace CarScannerMaui.Pages;

/// <summary>The main screen's own parts: the activity-frame flag, the view set-up and the button layout.</summary>
public partial class SimpleMainPage
{
    /// <summary>True while an activity frame someone showed must stay up over the next visit's set-up.</summary>
    internal static bool IsActivityFrameSet { get; set; }

    /// <summary>The screen binds to the main view model; the reader's state is shown as it is now.</summary>
    private void SetCurrentView()
    {
        MainThread.BeginInvokeOnMainThread(() =>
        {
            AssignMainButtonCommands();
            BindingContext = SimpleMainPageViewModel.Instance;
            page.Content = mainContent;
            SimpleMainPageViewModel.Instance.UpdateOBDControlButtons();
        });
    }

    /// <summary>The store rating prompt: the app asks for no rating here (nothing to restore).</summary>
    private void RestoreRatingIfNeeded()
    {
    }

    /// <summary>Connect and disconnect sit side by side when the screen is wider than tall, else one above the other.</summary>
    private void AdjustConnectButtonsPosition()
    {
        MainThread.BeginInvokeOnMainThread(() =>
        {
            if (connectButtons != null)
                connectButtons.Orientation = Width > Height ? StackOrientation.Horizontal : StackOrientation.Vertical;
        });
    }
}
