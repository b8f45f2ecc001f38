// Stand-in for Plugin.AdMob: UseAdMob, the banner view and the consent service. There are no ads
// here: a banner asks for an ad when it is placed on a page and is told, through OnAdFailedToLoad,
// that there is none ("no ads here"); no consent form is ever needed.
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

        private sealed class AdError : IAdError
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
