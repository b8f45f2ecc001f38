using Foundation;

namespace PRIRONOR.GMA.iOS
{
	// The completion handlers of the binding's loads. They name this binding's own ad classes, so
	// they are declared here beside them.
	public delegate void GADQueryInfoCreationCompletionHandler(GADQueryInfo queryInfo, NSError error);

	public delegate void GADRewardedAdLoadCompletionHandler(GADRewardedAd rewardedAd, NSError error);

	public delegate void GADRewardedInterstitialAdLoadCompletionHandler(GADRewardedInterstitialAd rewardedInterstitialAd, NSError error);
}
