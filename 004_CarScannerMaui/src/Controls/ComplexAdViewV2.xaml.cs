/*
 * Hosts a banner ad built by BannerAdService, together with a rotating set of text ads shown in
 * RusContainer. The banner loads once, on the first Loaded event. Success or failure then decides
 * whether the banner view stays in mainContainer and how the cursor animation ends. A tap streams
 * text-ad configs in the background, writes each one's title and erid on the main thread, and
 * waits a fixed interval between items. After the last item the container is hidden.
 */
using System.Diagnostics;
using System.Numerics;

using CarScannerMaui.Common.Services.AdService.Banner;

using MainApplication = CarScannerMaui.App;

namespace CarScannerMaui.Controls;

public partial class ComplexAdViewV2 : ContentView
{
	/// <summary>
	/// Holds one text ad: a title, a URL and an erid string shown under it.
	/// </summary>
	private sealed class RusAdConfig
	{
        public string Title { set; get; }
        public string Url { set; get; }
		public string Erid { set; get; }
	}

	public ComplexAdViewV2() 
	{
		Loaded += ComplexAdViewV2_Loaded;
		// Hiding the container also unloads the text ads. A time-management request navigates away
		// and disposes the banner.
		CarManagerBanner = new BannerAdService(
			mainContainer: this,
			showAdContainer: x => { IsVisible = x; if (!x) UnloadRus(); },
			needTimeManagementDownload: () => { NavigationHelper.NavigateHubTimeManagement(); CarManagerBanner?.Dispose(); },
			showCarManagerEhance: true);
		InitializeComponent();
	}

	private void ComplexAdViewV2_Loaded(object? sender, EventArgs e)
	{
		// HasBeenLoaded makes the banner load only on the first Loaded event, even if the view is
		// attached again.
		if (HasBeenLoaded == false)
		{
			HasBeenLoaded = true;
			CreateBanner();
            BuyProContainer.IsVisible = MainApplication.Instance.BaseSettings?.BannerSettings?.DisableBuyProDescriptionInBanner != true;
		}
	}

	private void CreateBanner()
	{
		CarManagerBanner?.LoadAd(Banner_OnBannerAdLoaded, Banner_OnBannerAdFailedToLoad);
	}

	private void Banner_OnBannerAdLoaded(object? sender, EventArgs e)
	{
		if (IsMoveCursorToLatestLoadedContent
			&& mainContainer.Children.FirstOrDefault(x => x != CarManagerBanner.View) is View otherView)
		{
			otherView.Hide();

			UnloadRus();

            CarManagerBanner.View.EndCursorAnim(mainContainer.Width, x =>
            {
                // While the app sleeps the view is shown at once, without the slide.
                if (x || MainApplication.Instance?.IsSleeping == true)
                    otherView.IsVisible = true;
                else
                    otherView.Animate(new Vector2(0, 10),
                        easing: Easing.SinIn,
                        callBack: () => { otherView.IsVisible = true; });
            });
		}
		else
			try
			{
				// When no other content needs revealing, the banner view is taken out. A failed
				// removal is ignored.
				mainContainer.Remove(CarManagerBanner.View);
			}
			catch { }

        IsVisibleWhenAdEnabled = true;
        IsVisible = true;

        LogVisibilityManager.Log("EventName_BannerAdLoaded");
    }

	private void Banner_OnBannerAdFailedToLoad(object? sender, string e)
	{
        LogVisibilityManager.Log($"EventName_BannerAdFailedToLoad: {e}");

        CarManagerBanner.View.EndCursorAnim(mainContainer.Width, x =>
        {
		    // Only this exact message removes the banner and resets the cursor offset. Any other
		    // error puts the banner view back into the container.
		    if (e == "No ad to show.")
            {
                IsVisible = false;
        	    mainContainer.Remove(CarManagerBanner.View);
			    CarManagerBanner.View.Cursor.TranslationX = 0;
			    return;
			}

			mainContainer.Add(CarManagerBanner.View);
		});

		UnloadRus();
	}

	private void mainTapGestureRecognizer_Tapped(object? sender, TappedEventArgs e)
	{
        // The flag is cleared right after the task starts rather than when it ends. A tap while the
        // previous run is still going is ignored as well.
        if (HasAttemptedToOpenRus || isUnloading is { IsCompleted: false })
			return;

		HasAttemptedToOpenRus = true;

        try
        {
			// Only a result that is an IAsyncEnumerable of RusAdConfig starts a run. Previously
			// collected configs are cleared first.
			if (RusRewardedAdService.GetRandomImpressionsAwaitable() is IAsyncEnumerable<RusAdConfig> ads)
			{
			    rusConfigs.Clear();

				isUnloading = Task.Run(async () =>
				{
					var cts = RusRewardedAdService.ImpressionsAbortionTokenSource;
					// Without a token source, the default token is used, which is never cancelled.
					var ct = cts?.Token ?? default;

					await MainThread.InvokeOnMainThreadAsync(() =>
					{
                        RusContainer.Visibility(false);
                        RusTitleLabel.IsVisible = false;
                        eridLabel.Text = string.Empty;
                        eridLabel.IsVisible = false;
                    }).WaitAsync(ct);

					await foreach (var rusConfig in ads)
					{
						var cont = false;
						if (ct.IsCancellationRequested == false)
							await MainThread.InvokeOnMainThreadAsync(() =>
							{
								try
								{
									RusTitleLabel.Text = rusConfig.Title;
									eridLabel.Text = rusConfig.Erid;
								}
								catch (OperationCanceledException) when (cts is not null && cts.IsCancellationRequested)
								{}

								// cont is set to true only when the title and erid were written,
								// which needs the token not to be cancelled.
								cont = true;

                            }).WaitAsync(ct);

						rusConfigs.Add(rusConfig);

						// The container is revealed once, when the collected count reaches the
						// threshold. Its visibility follows whether the last write went through.
						if (rusConfigs.Count == IBaseBannerAdProvider.RusBannersCountFirstLoadThreshold)
							MainThread.BeginInvokeOnMainThread(() =>
							{
								try
								{
									RusContainer.Visibility(cont);
									RusTitleLabel.IsVisible = cont;
									eridLabel.IsVisible = cont;
								}
								catch (OperationCanceledException) when (cts is not null && cts.IsCancellationRequested)
								{}
							});

						// The interval is in seconds. For example, 3 gives a 3000 ms pause, which
						// cancellation also ends early.
						await Task.Delay(RusAdsController.RusFirstTimerIntervalInSeconds * 1000, ct);
					}

					MainThread.BeginInvokeOnMainThread(() =>
					{
                        RusContainer.Visibility(false);
                        RusTitleLabel.IsVisible = false;
                        eridLabel.Text = string.Empty;
                        eridLabel.IsVisible = false;
                    });
				}, cancellationToken: default);
				    
				HasAttemptedToOpenRus = false;
			}
        }
		catch (Exception ex)
		{
			Trace.WriteLine("BannerView failed to open: " + ex.Message);
            // On failure, the banner's progress bar is tinted and the text ads are unloaded, so
            // another tap can try again.
            CarManagerBanner.View.BodyProgress!.ColorTo(Color.Parse("#8886FC"), parameter: "availablePurpleColor", easing: Easing.CircleOut);
            HasAttemptedToOpenRus = false;
            UnloadRus();
        }
    }

	public void FreeResources() => CarManagerBanner.Dispose();
}
