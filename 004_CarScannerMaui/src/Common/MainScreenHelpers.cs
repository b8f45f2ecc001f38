using CarScannerMaui.OBD2;

namespace CarScannerMaui.Common
{
    /// <summary>The app's usage log: screen views and the adapter traffic log go to the traffic log file (PCLDebugStream).</summary>
    public sealed class TelemetryHelper
    {
        public static TelemetryHelper Instance { get; } = new();

        public void TrackScreenView(string screen) => PCLDebugStream.CurrentInstance?.WriteLineAsync("[Screen] " + screen);

        /// <summary>Opens the traffic log file for this run (AppData/Log/MauiApp_*.txt) when none is open yet.</summary>
        public void OpenLastActiveLogfile()
        {
            if (PCLDebugStream.CurrentInstance == null)
                _ = new PCLDebugStream();
        }
    }

    /// <summary>
    /// The main screen's interstitial ad (Plugin.AdMob's interstitial service): the next one is
    /// prepared after each visit and shown at the next once it has loaded. None with the pro licence.
    /// </summary>
    public sealed class AdLoadingHelper
    {
        public static AdLoadingHelper Instance { get; } = new();

        private Plugin.AdMob.Services.IInterstitialAdService? interstitial;

        private Plugin.AdMob.Services.IInterstitialAdService? Interstitial
        {
            get
            {
                if (interstitial == null && App.ServiceProvider?.GetService(typeof(Plugin.AdMob.Services.IInterstitialAdService)) is Plugin.AdMob.Services.IInterstitialAdService service)
                {
                    service.OnAdFailedToLoad += (_, error) => Services.AdService.Banner.LogVisibilityManager.Log("EventName_InterstitialAdFailedToLoad: " + error.Message);
                    interstitial = service;
                }
                return interstitial;
            }
        }

        public void ShowAd()
        {
            if (!Settings.SharedSettings.Instance.ProFeaturesUnlocked && Interstitial?.IsAdLoaded == true)
                Interstitial.ShowAd();
        }

        public void PrepareAd()
        {
            if (!Settings.SharedSettings.Instance.ProFeaturesUnlocked)
                Interstitial?.PrepareAd();
        }
    }

    /// <summary>Keeps the page that is shown; a page left for another frees its activity frame.</summary>
    public static class PageDisposal
    {
        private static WeakReference<Page>? current;

        public static void OnPageChanged(Page page) => current = new WeakReference<Page>(page);

        public static void DisposeIfNeeded()
        {
            if (current != null && current.TryGetTarget(out var page) && page is Controls.ContentPagePlus plus && page != App.GetCurrentPage())
                MainThread.BeginInvokeOnMainThread(plus.HideActivityFrame);
        }
    }

    /// <summary>Runs an action with the "process is blocking" watch turned off (no watch runs in this build).</summary>
    public static class ProcessBlockingObserver
    {
        public static void WithDisabled(Action action) => action();
    }

    public static class CommonStrings
    {
        public static string Ask_For_Exit => AppResources.Ask_For_Exit;
        public static string Exit => AppResources.Exit;
        public static string Close => AppResources.Close;
    }

    public static class PageDialogExtensions
    {
        /// <summary>A question with accept and cancel buttons; true when accepted.</summary>
        public static Task<bool> ConfirmOrCancelAsync(this Page page, string message, string title, string accept, string cancel) =>
            page.DisplayAlertAsync(title, message, accept, cancel);
    }
}

namespace CarScannerMaui.Controls
{
    /// <summary>The main screen's layout grid; it remembers the page whose menu button is the active one.</summary>
    public class MenuGrid : Grid
    {
        public Page? ActiveMenuPage { get; private set; }

        public void SetActiveMenuButton(Page page) => ActiveMenuPage = page;
    }
}
