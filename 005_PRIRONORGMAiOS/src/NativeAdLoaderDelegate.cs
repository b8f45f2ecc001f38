using ObjCRuntime;
using Foundation;
using UIKit;

namespace PRIRONOR.GMA.iOS
{
	// @protocol GADNativeAdLoaderDelegate <GADAdLoaderDelegate>
	[Protocol, Model]
	[BaseType(typeof(NSObject))]
	interface NativeAdLoaderDelegate : IAdLoaderDelegate
	{
		// @optional -(void)adLoader:(GADAdLoader * _Nonnull)adLoader didFailToReceiveAdWithError:(NSError * _Nonnull)error;
		[Export("adLoader:didFailToReceiveAdWithError:")]
		void DidFailToReceiveAd(AdLoader adLoader, NSError error);

		// @optional -(void)adLoaderDidFinishLoading:(GADAdLoader * _Nonnull)adLoader;
		[Export("adLoaderDidFinishLoading:")]
		void DidFinishLoading(AdLoader adLoader);

		// @optional -(void)adLoader:(GADAdLoader * _Nonnull)adLoader didReceiveNativeAd:(GADNativeAd * _Nonnull)nativeAd;
		[Export("adLoader:didReceiveNativeAd:")]
		void DidReceiveNativeAd(AdLoader adLoader, NativeAd nativeAd);
	}
}
