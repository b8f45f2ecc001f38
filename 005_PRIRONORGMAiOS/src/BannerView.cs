using ObjCRuntime;
using Foundation;
using UIKit;

namespace PRIRONOR.GMA.iOS
{
	// @interface GAMBannerView : GADBannerView
	[BaseType(typeof(GADBannerView))]
	[DesignatedDefaultCtor]
	[Sealed]
	public interface GAMBannerView
	{
		// @property (copy, nonatomic) NSArray<NSValue *> * _Nullable validAdSizes;
		[NullAllowed, Export("validAdSizes", ArgumentSemantic.Copy)]
		NSValue[] ValidAdSizes { set; }

		// @property (nonatomic) BOOL enableManualImpressions;
		[Export("enableManualImpressions")]
		bool EnableManualImpressions { set; }

		// @property (nonatomic, weak) id<GADAppEventDelegate> _Nullable appEventDelegate;
		[NullAllowed, Export("appEventDelegate", ArgumentSemantic.Weak)]
		GADAppEventDelegate AppEventDelegate { set; }

		// -(void)recordImpression;
		[Export("recordImpression")]
		void RecordImpression();

		// -(void)resize:(GADAdSize)size;
		[Export("resize:")]
		void Resize(GADAdSize size);

		// -(void)setAdOptions:(NSArray<GADAdLoaderOptions *> * _Nullable)adOptions;
		[Export("setAdOptions:")]
		void SetAdOptions([NullAllowed] GADAdLoaderOptions[] adOptions);
	}
}
