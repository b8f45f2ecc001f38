/*
 * Declares managed classes registered with the Objective-C runtime for the ad request,
 * configuration, rewarded, signal and video types, and for their delegates. Only the Load and
 * CreateQueryInfo methods have bodies. Each one runs the supplied completion handler right away,
 * on the calling thread and before returning, with a null result and the error from
 * GADNoFill.Error(). All property setters, configuration calls, Present, Play and Dispose have
 * empty bodies, so no type stores state, no data passes between them, and calls may come in any
 * order. The properties are write-only, so a value that is set can never be read back.
 */
using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Security;
using AdSupport;
using CoreGraphics;
using Foundation;
using ObjCRuntime;
using UIKit;
using WebKit;

namespace PRIRONOR.GMA.iOS
{
	/// <summary>
	/// Register with false marks this as a managed class exported to Objective-C rather than a
	/// wrapper over an existing native class, and Model marks it as a protocol model. Every
	/// callback has an empty body, so an instance reacts to nothing unless a subclass overrides the
	/// virtual methods.
	/// </summary>
	[Register("ApiDefinition__MT_GMA_iOS_GADNativeAdDelegate", false)]
	[Model]
	public class GADNativeAdDelegate : NSObject, IGADNativeAdDelegate, INativeObject, IDisposable, INSObjectFactory
	{
		[Export("nativeAdDidDismissScreen:")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void DidDismissScreen(NativeAd nativeAd)
		{
		}

		[Export("nativeAdDidRecordClick:")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void DidRecordClick(NativeAd nativeAd)
		{
		}

		[Export("nativeAdDidRecordImpression:")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void DidRecordImpression(NativeAd nativeAd)
		{
		}

		[Export("nativeAdDidRecordSwipeGestureClick:")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void DidRecordSwipeGestureClick(NativeAd nativeAd)
		{
		}

		/// <summary>
		/// Unlike the other callbacks this method is not virtual, so a subclass can only hide it
		/// with new, not override it. Code that calls it through a base-class reference always runs
		/// this empty body.
		/// </summary>
		[Export("nativeAdIsMuted:")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void IsMuted(NativeAd nativeAd)
		{
		}

		[Export("nativeAdWillDismissScreen:")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void WillDismissScreen(NativeAd nativeAd)
		{
		}

		[Export("nativeAdWillPresentScreen:")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void WillPresentScreen(NativeAd nativeAd)
		{
		}
	}

	/// <summary>
	/// The class has only an empty static constructor. Instances have no members of their own
	/// beyond those inherited from NSObject.
	/// </summary>
	[Register("GADNativeAdImage", true)]
	public sealed class GADNativeAdImage : NSObject, INSObjectFactory, INativeObject
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		static GADNativeAdImage()
		{
		}
	}

	/// <summary>
	/// Both overloads report failure synchronously. A caller that awaits an asynchronous callback
	/// will find it has already run by the time CreateQueryInfo returns.
	/// </summary>
	[Register("GADQueryInfo", true)]
	public sealed class GADQueryInfo : NSObject, INSObjectFactory, INativeObject
	{
		[Export("createQueryInfoWithRequest:adFormat:completionHandler:")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void CreateQueryInfo(GADRequest request, GADAdFormat adFormat, GADQueryInfoCreationCompletionHandler completionHandler)
		{
			// The handler gets a null query info and the no-fill error. The request and format are
			// never read, so a null request does not change the result. A null completionHandler
			// throws NullReferenceException when it is invoked.
			completionHandler(null, GADNoFill.Error());
		}

		/// <summary>
		/// This overload also ignores adUnitID and behaves exactly like the one above, whatever
		/// unit ID is passed.
		/// </summary>
		[Export("createQueryInfoWithRequest:adFormat:adUnitID:completionHandler:")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void CreateQueryInfo(GADRequest request, GADAdFormat adFormat, string adUnitID, GADQueryInfoCreationCompletionHandler completionHandler)
		{
			completionHandler(null, GADNoFill.Error());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static GADQueryInfo()
		{
		}
	}

	/// <summary>
	/// Every targeting property on this request is a setter with an empty body. Building a
	/// GADRequest and passing it to Load therefore has no effect on the outcome, which is always
	/// the no-fill error.
	/// </summary>
	[Register("GADRequest", true)]
	public sealed class GADRequest : NSObject, INSCopying, INativeObject, IDisposable, INSObjectFactory
	{
		/// <summary>
		/// There is no getter, and the setter keeps nothing, so the assigned URL cannot be read
		/// back or observed later.
		/// </summary>
		public string ContentURL
		{
			[Export("setContentURL:")]
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public NSDictionary<NSString, NSObject> CustomTargeting
		{
			[Export("setCustomTargeting:", ArgumentSemantic.Strong)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public string[] Keywords
		{
			[Export("setKeywords:", ArgumentSemantic.Strong)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public string[] NeighboringContentURLs
		{
			[Export("setNeighboringContentURLStrings:", ArgumentSemantic.Strong)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public long PlacementID
		{
			[Export("setPlacementID:")]
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public string RequestAgent
		{
			[Export("setRequestAgent:")]
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// The Copy semantic is declared on the export, but the empty body means the scene is
		/// neither copied nor retained.
		/// </summary>
		public UIWindowScene Scene
		{
			[Export("setScene:", ArgumentSemantic.Copy)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// The override's body is empty and does not call base.Dispose, so disposing a request runs
		/// no cleanup code from this class.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected sealed override void Dispose(bool disposing)
		{
		}

		/// <summary>
		/// Registered extras are not stored, so the matching RemoveAdNetworkExtras below has
		/// nothing to remove and is also a no-op.
		/// </summary>
		[Export("registerAdNetworkExtras:")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RegisterAdNetworkExtras(IGADAdNetworkExtras extras)
		{
		}

		[Export("removeAdNetworkExtrasFor:")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RemoveAdNetworkExtras(Class aClass)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static GADRequest()
		{
		}
	}

	/// <summary>
	/// Every setting on this configuration, including the child-directed and under-age flags, is
	/// accepted and discarded. Setting them in any order leaves no trace that later calls can see.
	/// </summary>
	[Register("GADRequestConfiguration", true)]
	public sealed class GADRequestConfiguration : NSObject, INSObjectFactory, INativeObject
	{
		[Export("setPublisherFirstPartyIDEnabled:")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetPublisherFirstPartyIDEnabled(bool enabled)
		{
		}

		public string MaxAdContentRating
		{
			[Export("setMaxAdContentRating:")]
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public GADPublisherPrivacyPersonalizationState PublisherPrivacyPersonalizationState
		{
			[Export("setPublisherPrivacyPersonalizationState:", ArgumentSemantic.Assign)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// The NSNumber may be null or any value. Since nothing is stored, no range is checked.
		/// </summary>
		public NSNumber TagForChildDirectedTreatment
		{
			[Export("setTagForChildDirectedTreatment:", ArgumentSemantic.Strong)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public NSNumber TagForUnderAgeOfConsent
		{
			[Export("setTagForUnderAgeOfConsent:", ArgumentSemantic.Strong)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public string[] TestDeviceIdentifiers
		{
			[Export("setTestDeviceIdentifiers:", ArgumentSemantic.Strong)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static GADRequestConfiguration()
		{
		}
	}

	/// <summary>
	/// Like GADNativeAdImage, this class declares nothing beyond its empty static constructor.
	/// </summary>
	[Register("GADResponseInfo", true)]
	public sealed class GADResponseInfo : NSObject, INSObjectFactory, INativeObject
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		static GADResponseInfo()
		{
		}
	}

	/// <summary>
	/// Instances are only built through the protected constructors below, which pass their argument
	/// to GADFullScreenPresentingAd. The static Load methods never create an instance.
	/// </summary>
	[Register("GADRewardedAd", true)]
	public sealed class GADRewardedAd : GADFullScreenPresentingAd, IGADAdMetadataProvider, INativeObject, IDisposable, INSObjectFactory
	{
		/// <summary>
		/// The NSObjectFlag overload follows the binding convention that lets subclasses skip
		/// default native allocation. It adds nothing to what the base constructor does.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected GADRewardedAd(NSObjectFlag t)
			: base(t)
		{
		}

		/// <summary>
		/// This wraps an existing native handle. It is protected internal, so code in this assembly
		/// can create an instance from a handle.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal GADRewardedAd(NativeHandle handle)
			: base(handle)
		{
		}

		/// <summary>
		/// The ad unit ID and request are ignored. For example, Load("any-id", new GADRequest(), h)
		/// calls h(null, GADNoFill.Error()) before it returns.
		/// </summary>
		[Export("loadWithAdUnitID:request:completionHandler:")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Load(string adUnitID, GADRequest request, GADRewardedAdLoadCompletionHandler completionHandler)
		{
			completionHandler(null, GADNoFill.Error());
		}

		/// <summary>
		/// Loading from a response string takes the same path, so any string, including null,
		/// yields a null ad and the no-fill error.
		/// </summary>
		[Export("loadWithAdResponseString:completionHandler:")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Load(string adResponseString, GADRewardedAdLoadCompletionHandler completionHandler)
		{
			completionHandler(null, GADNoFill.Error());
		}

		/// <summary>
		/// The body is empty, so nothing is shown and userDidEarnRewardHandler is never invoked.
		/// </summary>
		[Export("presentFromRootViewController:userDidEarnRewardHandler:")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Present(UIViewController rootViewController, GADUserDidEarnRewardHandler userDidEarnRewardHandler)
		{
		}

		/// <summary>
		/// The metadata delegate, paid-event handler, placement ID and verification options below
		/// are all discarded. No callback set here will ever fire.
		/// </summary>
		public GADAdMetadataDelegate AdMetadataDelegate
		{
			[Export("setAdMetadataDelegate:", ArgumentSemantic.Copy)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public GADPaidEventHandler PaidEventHandler
		{
			[Export("setPaidEventHandler:", ArgumentSemantic.Strong)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public long PlacementID
		{
			[Export("setPlacementID:")]
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public GADServerSideVerificationOptions ServerSideVerificationOptions
		{
			[Export("setServerSideVerificationOptions:", ArgumentSemantic.Strong)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// Like GADRequest.Dispose, this has an empty body and does not call the base class.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected sealed override void Dispose(bool disposing)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static GADRewardedAd()
		{
		}
	}

	/// <summary>
	/// This mirrors GADRewardedAd member for member: two Load overloads that fail at once with no
	/// fill, an empty Present, and write-only setters that store nothing.
	/// </summary>
	[Register("GADRewardedInterstitialAd", true)]
	public sealed class GADRewardedInterstitialAd : GADFullScreenPresentingAd, IGADAdMetadataProvider, INativeObject, IDisposable, INSObjectFactory
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected GADRewardedInterstitialAd(NSObjectFlag t)
			: base(t)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal GADRewardedInterstitialAd(NativeHandle handle)
			: base(handle)
		{
		}

		[Export("loadWithAdUnitID:request:completionHandler:")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Load(string adUnitID, GADRequest request, GADRewardedInterstitialAdLoadCompletionHandler completionHandler)
		{
			// Runs the handler synchronously with a null ad and the no-fill error. adUnitID and
			// request are never read.
			completionHandler(null, GADNoFill.Error());
		}

		[Export("loadWithAdResponseString:completionHandler:")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Load(string adResponseString, GADRewardedInterstitialAdLoadCompletionHandler completionHandler)
		{
			// As with the overload above, the response string is ignored and the result is the
			// same no-fill failure.
			completionHandler(null, GADNoFill.Error());
		}

		/// <summary>
		/// Nothing is presented, and the reward handler is never called.
		/// </summary>
		[Export("presentFromRootViewController:userDidEarnRewardHandler:")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Present(UIViewController viewController, GADUserDidEarnRewardHandler userDidEarnRewardHandler)
		{
		}

		public GADAdMetadataDelegate AdMetadataDelegate
		{
			[Export("setAdMetadataDelegate:", ArgumentSemantic.Copy)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public GADPaidEventHandler PaidEventHandler
		{
			[Export("setPaidEventHandler:", ArgumentSemantic.Strong)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public long PlacementID
		{
			[Export("setPlacementID:")]
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public GADServerSideVerificationOptions ServerSideVerificationOptions
		{
			[Export("setServerSideVerificationOptions:", ArgumentSemantic.Strong)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected sealed override void Dispose(bool disposing)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static GADRewardedInterstitialAd()
		{
		}
	}

	/// <summary>
	/// The reward text and user identifier are accepted but not kept, so passing these options to
	/// an ad's ServerSideVerificationOptions setter has no effect.
	/// </summary>
	[Register("GADServerSideVerificationOptions", true)]
	public sealed class GADServerSideVerificationOptions : NSObject, INSCopying, INativeObject, IDisposable, INSObjectFactory
	{
		public string CustomRewardText
		{
			[Export("setCustomRewardString:")]
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public string UserIdentifier
		{
			[Export("setUserIdentifier:")]
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static GADServerSideVerificationOptions()
		{
		}
	}

	/// <summary>
	/// This class declares only an empty static constructor.
	/// </summary>
	[Register("GADSignal", true)]
	public sealed class GADSignal : NSObject, INSObjectFactory, INativeObject
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		static GADSignal()
		{
		}
	}

	/// <summary>
	/// A signal request with the same kinds of targeting setters as GADRequest, plus ad unit,
	/// category exclusions and publisher ID. Every setter discards its value.
	/// </summary>
	[Register("GADSignalRequest", true)]
	public sealed class GADSignalRequest : NSObject, INSCopying, INativeObject, IDisposable, INSObjectFactory
	{
		/// <summary>
		/// Takes the concrete GADAdNetworkExtras type, whereas GADRequest.RegisterAdNetworkExtras
		/// takes the IGADAdNetworkExtras interface. Either way the extras are not stored.
		/// </summary>
		[Export("registerAdNetworkExtras:")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RegisterAdNetworkExtras(GADAdNetworkExtras extras)
		{
		}

		[Export("removeAdNetworkExtrasFor:")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RemoveAdNetworkExtras(Class aClass)
		{
		}

		public string AdUnitID
		{
			[Export("setAdUnitID:")]
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public string[] CategoryExclusions
		{
			[Export("setCategoryExclusions:", ArgumentSemantic.Strong)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public string ContentURL
		{
			[Export("setContentURL:")]
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public NSDictionary<NSString, NSObject> CustomTargeting
		{
			[Export("setCustomTargeting:", ArgumentSemantic.Strong)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public string[] Keywords
		{
			[Export("setKeywords:", ArgumentSemantic.Strong)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public string[] NeighboringContentURLs
		{
			[Export("setNeighboringContentURLStrings:", ArgumentSemantic.Strong)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public string PublisherProvidedID
		{
			[Export("setPublisherProvidedID:")]
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public string RequestAgent
		{
			[Export("setRequestAgent:")]
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public UIWindowScene Scene
		{
			[Export("setScene:", ArgumentSemantic.Copy)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected sealed override void Dispose(bool disposing)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static GADSignalRequest()
		{
		}
	}

	/// <summary>
	/// Pause, Play and Stop have empty bodies, and the delegate setter keeps nothing, so no
	/// GADVideoControllerDelegate callback is ever raised from here.
	/// </summary>
	[Register("GADVideoController", true)]
	public sealed class GADVideoController : NSObject, INSObjectFactory, INativeObject
	{
		[Export("pause")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Pause()
		{
		}

		[Export("play")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Play()
		{
		}

		[Export("stop")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Stop()
		{
		}

		public GADVideoControllerDelegate Delegate
		{
			[Export("setDelegate:", ArgumentSemantic.Copy)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// There is no getter, and setting the value does not reach any delegate's DidMuteVideo or
		/// DidUnmuteVideo.
		/// </summary>
		public bool IsMuted
		{
			[Export("setIsMuted:")]
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected sealed override void Dispose(bool disposing)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static GADVideoController()
		{
		}
	}

	/// <summary>
	/// Because the class is sealed and its callbacks are not virtual, these empty handlers cannot
	/// be overridden. An instance can only serve as a delegate that ignores every video event.
	/// </summary>
	[Register("ApiDefinition__MT_GMA_iOS_GADVideoControllerDelegate", false)]
	[Model]
	public sealed class GADVideoControllerDelegate : NSObject, IGADVideoControllerDelegate, INativeObject, IDisposable, INSObjectFactory
	{
		[Export("videoControllerDidEndVideoPlayback:")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DidEndVideoPlayback(GADVideoController videoController)
		{
		}

		[Export("videoControllerDidMuteVideo:")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DidMuteVideo(GADVideoController videoController)
		{
		}

		[Export("videoControllerDidPauseVideo:")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DidPauseVideo(GADVideoController videoController)
		{
		}

		[Export("videoControllerDidPlayVideo:")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DidPlayVideo(GADVideoController videoController)
		{
		}

		[Export("videoControllerDidUnmuteVideo:")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DidUnmuteVideo(GADVideoController videoController)
		{
		}
	}

	/// <summary>
	/// An internal wrapper deriving from BaseWrapper that implements the banner loader protocol.
	/// Its single callback has an empty body.
	/// </summary>
	internal sealed class GAMBannerAdLoaderDelegateWrapper : BaseWrapper, IGAMBannerAdLoaderDelegate, INativeObject, IDisposable
	{
		[Export("adLoader:didReceiveGAMBannerView:")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DidReceiveGAMBannerView(AdLoader adLoader, GAMBannerView bannerView)
		{
		}
	}

	/// <summary>
	/// This class is abstract, but DidReceiveGAMBannerView is neither abstract nor virtual.
	/// Subclasses can hide it with new but cannot override it, so calls through the interface or
	/// the base type run this empty body.
	/// </summary>
	[Register("ApiDefinition__MT_GMA_iOS_GAMBannerAdLoaderDelegate", false)]
	[Model]
	public abstract class GAMBannerAdLoaderDelegate : NSObject, IGAMBannerAdLoaderDelegate, INativeObject, IDisposable
	{
		[Export("adLoader:didReceiveGAMBannerView:")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DidReceiveGAMBannerView(AdLoader adLoader, GAMBannerView bannerView)
		{
		}
	}
}
