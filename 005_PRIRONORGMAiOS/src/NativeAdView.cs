using System;
using ObjCRuntime;
using Foundation;
using UIKit;

namespace PRIRONOR.GMA.iOS
{
	// @interface GADNativeAd : NSObject
	[BaseType(typeof(NSObject), Name = "GADNativeAd")]
	[DisableDefaultCtor]
	[Sealed]
	public interface NativeAd
	{
		// @property (nonatomic, weak) id<GADNativeAdDelegate> _Nullable delegate;
		[NullAllowed, Export("delegate", ArgumentSemantic.Weak)]
		GADNativeAdDelegate Delegate { set; }

		// @property (copy, nonatomic, readwrite, nullable) GADPaidEventHandler paidEventHandler;
		[NullAllowed, Export("paidEventHandler", ArgumentSemantic.Copy)]
		GADPaidEventHandler PaidEventHandler { set; }

		// @property (nonatomic) NSInteger placementID;
		[Export("placementID")]
		long PlacementID { set; }

		// @property (nonatomic, weak, nullable) UIViewController * rootViewController;
		[NullAllowed, Export("rootViewController", ArgumentSemantic.Weak)]
		UIViewController RootViewController { set; }

		// -(void)muteThisAdWithReason:(GADMuteThisAdReason)reason;
		[Export("muteThisAdWithReason:")]
		void MuteThisAd(GADMuteThisAdReason reason);

		// -(void)registerAdView:(UIView * _Nonnull)adView clickableAssetViews:(NSDictionary<GADNativeAssetIdentifier,UIView *> * _Nullable)clickableAssetViews nonclickableAssetViews:(NSDictionary<GADNativeAssetIdentifier,UIView *> * _Nullable)nonclickableAssetViews __attribute__((warn_unused_result));
		[Export("registerAdView:clickableAssetViews:nonclickableAssetViews:")]
		void RegisterAdView(UIView adView, [NullAllowed] NSDictionary<NSString, UIView> clickableAssetViews, [NullAllowed] NSDictionary<NSString, UIView> nonclickableAssetViews);

		// -(void)unregisterAdView;
		[Export ("unregisterAdView")]
		void UnregisterAdView ();
	}
}
