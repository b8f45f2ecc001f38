// Stand-in for the Google Mobile Ads SDK: the loader, option, delegate, handler and enum types that
// 005's binding names but does not define. They carry no state: nothing is ever loaded here, so no
// delegate or handler of these types is ever called with an ad.
using Foundation;
using ObjCRuntime;

namespace PRIRONOR.GMA.iOS
{
    [Register("GADAdLoader", true)]
    public class AdLoader : NSObject
    {
    }

    public interface IAdLoaderDelegate : INativeObject, IDisposable
    {
    }

    [Register("GADAdLoaderOptions", true)]
    public class GADAdLoaderOptions : NSObject
    {
    }

    [Register("GADAppEventDelegate", false)]
    [Model]
    public class GADAppEventDelegate : NSObject
    {
    }

    public interface IGADNativeAdDelegate : INativeObject, IDisposable
    {
    }

    public interface IGADVideoControllerDelegate : INativeObject, IDisposable
    {
    }

    public interface IGAMBannerAdLoaderDelegate : INativeObject, IDisposable
    {
    }

    public interface IGADAdMetadataProvider : INativeObject, IDisposable
    {
    }

    [Register("GADAdMetadataDelegate", false)]
    [Model]
    public class GADAdMetadataDelegate : NSObject
    {
    }

    public interface IGADAdNetworkExtras : INativeObject, IDisposable
    {
    }

    [Register("GADAdNetworkExtras", false)]
    [Model]
    public class GADAdNetworkExtras : NSObject, IGADAdNetworkExtras
    {
    }

    [Register("GADFullScreenPresentingAd", true)]
    public class GADFullScreenPresentingAd : NSObject
    {
        protected GADFullScreenPresentingAd(NSObjectFlag t)
            : base(t)
        {
        }

        protected internal GADFullScreenPresentingAd(NativeHandle handle)
            : base(handle)
        {
        }
    }

    [Register("GADMuteThisAdReason", true)]
    public class GADMuteThisAdReason : NSObject
    {
    }

    [Register("GADAdValue", true)]
    public class GADAdValue : NSObject
    {
    }

    public delegate void GADPaidEventHandler(GADAdValue value);

    public delegate void GADUserDidEarnRewardHandler();

    public enum GADAdFormat : long
    {
        Banner,
        Native,
        Rewarded,
        RewardedInterstitial,
    }

    public enum GADPublisherPrivacyPersonalizationState : long
    {
        Default,
        Enabled,
        Disabled,
    }
}
