// Stand-in for the Google Mobile Ads SDK: the banner view, its size and its delegate. No ad server
// exists here, so a banner shows nothing and every request it loads fails with "no ads here".
using CoreGraphics;
using Foundation;
using ObjCRuntime;
using UIKit;

namespace PRIRONOR.GMA.iOS
{
    public struct GADAdSize(CGSize size, nuint flags)
    {
        public CGSize Size { get; set; } = size;

        public nuint Flags { get; set; } = flags;
    }

    [Register("GADBannerView", true)]
    public class GADBannerView(GADAdSize adSize) : UIView
    {
        public GADAdSize AdSize { get; set; } = adSize;

        public string? AdUnitID { get; set; }

        public UIViewController? RootViewController { get; set; }

        public GADBannerViewDelegate? Delegate { get; set; }

        /// <summary>
        /// The request is typed NSObject here: GADRequest is defined in 005's binding, which builds on
        /// this stand-in. The load fails at once and tells the delegate.
        /// </summary>
        public void LoadRequest(NSObject? request)
        {
            Delegate?.DidFailToReceiveAd(this, GADNoFill.Error());
        }
    }

    [Register("GADBannerViewDelegate", false)]
    [Model]
    public class GADBannerViewDelegate : NSObject
    {
        [Export("bannerView:didFailToReceiveAdWithError:")]
        public virtual void DidFailToReceiveAd(GADBannerView bannerView, NSError error)
        {
        }
    }

    /// <summary>
    /// The answer every ad load gets here: there is no ad to fill the request.
    /// </summary>
    public static class GADNoFill
    {
        public static NSString Domain { get; } = new("com.google.admob");

        public static NSError Error() =>
            new(Domain, 1, NSDictionary.FromObjectAndKey(new NSString("no ads here"), NSError.LocalizedDescriptionKey));
    }
}
