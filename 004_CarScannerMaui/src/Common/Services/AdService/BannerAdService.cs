using System.Diagnostics;
using CarScannerMaui.Controls;
using CarScannerMaui.PlatformAdapters;
using CarScannerMaui.Settings;

namespace CarScannerMaui.Common.Services.AdService.Banner
{
    /// <summary>
    /// The banner of an ad slot (ComplexAdViewV2): it asks the platform head for a banner
    /// (IPlatformCommonService.CreateBanner, the AdMob banner on Android), shows it in its View
    /// while it loads and reports the result. With the pro licence no banner is asked for and the
    /// slot is hidden.
    /// </summary>
    public sealed class BannerAdService : IDisposable
    {
        private readonly Action<bool> showAdContainer;
        private IAdmobView? banner;
        private EventHandler? loaded;
        private EventHandler<string>? failed;

        /// <summary>
        /// showAdContainer shows or hides the slot. The time-management offer (needTimeManagementDownload,
        /// showCarManagerEhance) is not offered: this service has no content of its own for it.
        /// </summary>
        public BannerAdService(View mainContainer, Action<bool> showAdContainer, Action needTimeManagementDownload, bool showCarManagerEhance)
        {
            this.showAdContainer = showAdContainer;
        }

        /// <summary>The banner's frame: the ad itself, a load cursor and a progress bar.</summary>
        public BannerAdView View { get; } = new();

        public void LoadAd(EventHandler onLoaded, EventHandler<string> onFailed)
        {
            if (SharedSettings.Instance.ProFeaturesUnlocked)
            {
                showAdContainer(false);
                return;
            }
            showAdContainer(true);
            loaded = onLoaded;
            failed = onFailed;
            var platform = App.ServiceProvider?.GetService(typeof(IPlatformCommonService)) as IPlatformCommonService;
            banner = platform?.CreateBanner();
            if (banner == null)
            {
                onFailed(this, "No ad to show.");
                return;
            }
            banner.OnBannerAdLoaded += Banner_Loaded;
            banner.OnBannerAdFailedToLoad += Banner_Failed;
            View.SetAd((View)banner);
        }

        private void Banner_Loaded(object? sender, EventArgs e) => loaded?.Invoke(this, e);

        private void Banner_Failed(object? sender, string e)
        {
            Debug.WriteLine($"[ad] banner: {e}");
            failed?.Invoke(this, e);
        }

        public void Dispose()
        {
            if (banner != null)
            {
                banner.OnBannerAdLoaded -= Banner_Loaded;
                banner.OnBannerAdFailedToLoad -= Banner_Failed;
                (banner as IDisposable)?.Dispose();
                banner = null;
            }
            loaded = null;
            failed = null;
        }
    }

    /// <summary>The banner's frame: the ad view, the cursor that runs across while it loads, and the progress bar.</summary>
    public sealed class BannerAdView : Grid
    {
        private readonly ContentView adHolder = new();

        public BannerAdView()
        {
            RowDefinitions = [new RowDefinition(GridLength.Auto), new RowDefinition(new GridLength(2))];
            StyleId = "bannerAdView";
            Grid.SetRow(BodyProgress, 1);
            Grid.SetRow(Cursor, 1);
            Children.Add(adHolder);
            Children.Add(BodyProgress);
            Children.Add(Cursor);
        }

        public BoxView Cursor { get; } = new() { WidthRequest = 12, HorizontalOptions = LayoutOptions.Start, Color = Colors.White };

        public BoxView BodyProgress { get; } = new() { Color = Color.FromArgb("#FFBB12") };

        internal void SetAd(View ad) => adHolder.Content = ad;

        /// <summary>Moves the cursor to the end of the frame (width) and then calls done (true: it is there).</summary>
        public void EndCursorAnim(double width, Action<bool> done)
        {
            Dispatcher.Dispatch(() =>
            {
                Cursor.TranslationX = Math.Max(0, width - Cursor.WidthRequest);
                done(true);
            });
        }
    }

    /// <summary>A banner provider's shared limits.</summary>
    public interface IBaseBannerAdProvider
    {
        /// <summary>How many promoted notices must have arrived before their row is shown.</summary>
        const int RusBannersCountFirstLoadThreshold = 1;
    }

    /// <summary>The timings of the promoted notices under the banner.</summary>
    public static class RusAdsController
    {
        public static int RusFirstTimerIntervalInSeconds { get; set; } = 10;
    }

    /// <summary>
    /// The promoted notices shown under the banner when it is tapped. There is no notice network in
    /// this build, so there are none to show.
    /// </summary>
    public static class RusRewardedAdService
    {
        public static CancellationTokenSource? ImpressionsAbortionTokenSource { get; private set; }

        public static object? GetRandomImpressionsAwaitable() => null;
    }

    /// <summary>The ad slots' log (debug output and the app's traffic log): what they loaded, failed to load or showed.</summary>
    public static class LogVisibilityManager
    {
        public static void Log(string text)
        {
            Debug.WriteLine("[ad] " + text);
            _ = CarScannerMaui.OBD2.PCLDebugStream.CurrentInstance?.WriteLineAsync("[ad] " + text);
        }
    }
}
