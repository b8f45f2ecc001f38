// Stand-in for Plugin.AdMob: UseAdMob, the banner view, the interstitial service and the consent
// service. There are no ads here: a banner asks for an ad when it is placed on a page, and an
// interstitial when it is prepared, and each is told, through OnAdFailedToLoad, that there is none
// ("no ads here"); no consent form is ever needed.
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Hosting;
using Plugin.AdMob.Services;

namespace Plugin.AdMob
{
    public static class AdMobAppBuilderExtensions
    {
        public static MauiAppBuilder UseAdMob(this MauiAppBuilder builder, string adUnitOrAppId)
        {
            builder.Services.AddSingleton<IAdConsentService, AdConsentService>();
            builder.Services.AddSingleton<IInterstitialAdService, InterstitialAdService>();
            return builder;
        }
    }

    public interface IAdError
    {
        string Message { get; }
    }

    public class BannerAd : View
    {
        public event EventHandler<IAdError> OnAdFailedToLoad;

        public event EventHandler OnAdLoaded;

        /// <summary>Placed on a page, the banner asks for an ad; the answer (none) comes on the next turn of the UI loop.</summary>
        protected override void OnParentSet()
        {
            base.OnParentSet();
            if (Parent == null)
                return;
            var failed = new AdError("no ads here");
            if (Dispatcher != null)
                Dispatcher.Dispatch(() => OnAdFailedToLoad?.Invoke(this, failed));
            else
                OnAdFailedToLoad?.Invoke(this, failed);
        }

        internal sealed class AdError : IAdError
        {
            public AdError(string message)
            {
                Message = message;
            }

            public string Message { get; }
        }
    }
}

namespace Plugin.AdMob.Services
{
    public interface IInterstitialAdService
    {
        event EventHandler OnAdLoaded;
        event EventHandler<IAdError> OnAdFailedToLoad;

        bool IsAdLoaded { get; }

        void PrepareAd(string adUnitId = null);

        void ShowAd();
    }

    internal sealed class InterstitialAdService : IInterstitialAdService
    {
        public event EventHandler OnAdLoaded;
        public event EventHandler<IAdError> OnAdFailedToLoad;

        /// <summary>No interstitial ever loads here.</summary>
        public bool IsAdLoaded => false;

        /// <summary>Asks for an interstitial; the answer (none) comes on the UI loop when there is one.</summary>
        public void PrepareAd(string adUnitId = null)
        {
            var failed = new BannerAd.AdError("no ads here");
            var dispatcher = Application.Current?.Dispatcher;
            if (dispatcher != null)
                dispatcher.Dispatch(() => OnAdFailedToLoad?.Invoke(this, failed));
            else
                OnAdFailedToLoad?.Invoke(this, failed);
        }

        /// <summary>With no loaded interstitial nothing is shown, as the library does.</summary>
        public void ShowAd()
        {
        }
    }

    public interface IAdConsentService
    {
        void LoadAndShowConsentFormIfRequired();
    }

    internal sealed class AdConsentService : IAdConsentService
    {
        /// <summary>No ads are served, so no consent form is required and none is shown.</summary>
        public void LoadAndShowConsentFormIfRequired()
        {
        }
    }
}
