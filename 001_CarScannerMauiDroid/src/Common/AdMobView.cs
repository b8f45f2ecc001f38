using Android.Util;

using AndroidX.Lifecycle;
using CarScannerMaui.Controls;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Handlers;
using Plugin.AdMob;
using System;

namespace CarScannerMaui.Droid.Common;

/// <summary>
/// Holds one BannerAd for the view's whole life and forwards its load events. Dispose tears down
/// the native ad and unhooks every subscription.
/// </summary>
internal sealed class AdMobView : ContentView, IAdmobView, IDisposable
{
    private readonly BannerAd _banner;
    private bool _isDisposed;

    public AdMobView()
    {
        _banner  = new BannerAd();

        // Wire up ad event forwarding
        _banner.OnAdFailedToLoad += Banner_OnAdFailedToLoad;
        _banner.OnAdLoaded       += Banner_OnAdLoaded;

        // Set the content once on creation
        Content  = _banner;

        // Proper lifecycle handling for MAUI hosting
        Loaded        += OnLoaded;
        Unloaded      += OnUnloaded;
        HandlerChanged += OnHandlerChanged;
    }

    /// <summary>
    /// Occurs if the AdMob banner failed to load. The event data string is an error message from the AdMob framework. 
    /// </summary>
    public event EventHandler<string> OnBannerAdFailedToLoad;

    /// <summary>
    /// Occurs if the AdMob banner loaded successfully.
    /// </summary>
    public event EventHandler OnBannerAdLoaded;

    private void Banner_OnAdFailedToLoad(object sender, IAdError e)
    {
        // Native callbacks can still arrive after disposal, so they are dropped instead of being
        // raised on a disposed view.
        if (_isDisposed)
            return;

        // Subscribers receive only the AdMob error message, not the full error object.
        OnBannerAdFailedToLoad?.Invoke(this, e.Message);
    }

    private void Banner_OnAdLoaded(object sender, EventArgs e)
    {
        if (_isDisposed)
            return;

        OnBannerAdLoaded?.Invoke(this, e);
    }

    private void OnLoaded(object sender, EventArgs e)
    {
        TryLoadAdIfSafe();
    }

    private void OnUnloaded(object sender, EventArgs e)
    {
        SafeTearDownAd();
    }

    private void OnHandlerChanged(object sender, EventArgs e)
    {
        if (_isDisposed)
            return;

        // A null Handler means the view was detached from its platform, so the native ad is torn
        // down instead of loaded.
        if (Handler != null)
            TryLoadAdIfSafe();
        else
            SafeTearDownAd();
    }

    /// <summary>
    /// Does nothing once disposed or while the banner has no platform view.
    /// </summary>
    private void TryLoadAdIfSafe()
    {
        if (_isDisposed) return;

        // Ensure the handler/platform view exists before touching the native ad
        if (_banner?.Handler?.PlatformView != null)
        {
            // Run after layout pass
            MainThread.BeginInvokeOnMainThread(() =>
            {
                // Double-check we're still alive/attached
                if (_banner?.Handler?.PlatformView == null) return;
            });
        }
    }

    private void SafeTearDownAd()
    {
        // Reached from Unloaded, a null Handler and Dispose, so it can run more than once.
        if (_banner == null) return;

        try
        {

            // Remove listener so no further callbacks come in during teardown
            if (_banner?.Handler?.PlatformView is Android.Gms.Ads.AdView adView)
            {
                // The listener is cleared before Destroy so the native view cannot call back into
                // a destroyed ad.
                adView.AdListener = null;   // prevent event after free
                adView.Destroy();
            }
        }
        catch (Exception ex)
        {
        }

        // Finally disconnect handler (drops the Android View and all native refs)
        try
        {
            // Runs even if native teardown above threw, because each step has its own try.
            _banner?.Handler?.DisconnectHandler();
        }
        catch (Exception ex)
        {
        }
    }

    public void Dispose()
    {
        if (_isDisposed) return;
        // Set before any cleanup so handlers firing during teardown return early.
        _isDisposed = true;

        // Unsubscribe MAUI events
        Loaded        -= OnLoaded;
        Unloaded      -= OnUnloaded;
        HandlerChanged -= OnHandlerChanged;

        // Unsubscribe AdMob events
        if (_banner != null)
        {
            _banner.OnAdFailedToLoad -= Banner_OnAdFailedToLoad;
            _banner.OnAdLoaded       -= Banner_OnAdLoaded;
        }

        // Final native cleanup
        SafeTearDownAd();

        // Let GC drop the content reference
        Content = null;
    }
}
