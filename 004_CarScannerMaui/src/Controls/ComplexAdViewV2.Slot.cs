using System.Numerics;
using CarScannerMaui.Common.Services.AdService.Banner;

namespace CarScannerMaui.Controls;

/// <summary>The ad slot's state: its banner, the notice row and the load flags.</summary>
public partial class ComplexAdViewV2
{
	private readonly BannerAdService CarManagerBanner;
	private readonly List<RusAdConfig> rusConfigs = new();
	private Task? isUnloading;
	private bool HasBeenLoaded;
	private bool HasAttemptedToOpenRus;

	/// <summary>A loaded banner takes the place of the slot's other content.</summary>
	public bool IsMoveCursorToLatestLoadedContent { get; set; } = true;

	/// <summary>Set once a banner has loaded: the slot is shown while ads are on.</summary>
	public bool IsVisibleWhenAdEnabled { get; private set; }

	/// <summary>The slot's content grid, where the banner is placed.</summary>
	private Grid mainContainer => BodyGrid;

	/// <summary>Stops the promoted notices and hides their row.</summary>
	private void UnloadRus()
	{
		RusRewardedAdService.ImpressionsAbortionTokenSource?.Cancel();
		rusConfigs.Clear();
		RusContainer.IsVisible = false;
		RusTitleLabel.IsVisible = false;
		eridLabel.Text = string.Empty;
		eridLabel.IsVisible = false;
	}
}

/// <summary>The ad slot's texts (the XAML reads them with x:Static).</summary>
public static class CUIBanners
{
	public static string ADS_HEADER_JOIN_TO_PRO => Localization.GetTranslation(nameof(ADS_HEADER_JOIN_TO_PRO));
	public static string ADS_PROMOTE_RUS => Localization.GetTranslation(nameof(ADS_PROMOTE_RUS));
}

/// <summary>The few view helpers the ad slot uses.</summary>
public static class AdSlotViewExtensions
{
	public static void Hide(this VisualElement view) => view.IsVisible = false;

	public static void Visibility(this VisualElement view, bool visible) => view.IsVisible = visible;

	/// <summary>Slides the view in from offset to its place, then calls callBack.</summary>
	public static void Animate(this VisualElement view, Vector2 offset, Easing easing, Action callBack)
	{
		view.TranslationX = offset.X;
		view.TranslationY = offset.Y;
		view.Dispatcher.Dispatch(() =>
		{
			view.TranslationX = 0;
			view.TranslationY = 0;
			callBack();
		});
	}

	/// <summary>Sets the view's colour (a BoxView's Color, otherwise its background).</summary>
	public static void ColorTo(this VisualElement view, Color color, string parameter, Easing easing)
	{
		if (view is BoxView box)
			box.Color = color;
		else
			view.BackgroundColor = color;
	}

	extension(Easing)
	{
		public static Easing CircleOut => new(x => Math.Sqrt(1 - Math.Pow(x - 1, 2)));
	}
}
