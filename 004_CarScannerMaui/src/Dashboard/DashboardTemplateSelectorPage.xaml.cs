/*
 * Shows one tile per dashboard layout plus a settings tile, and hands the chosen layout back to
 * the page that opened it through a result source. The navigation arguments must arrive first,
 * because they supply that result source, the opener's tile count and an optional preselection.
 * Choosing settings opens the settings page. Choosing a layout may first ask for confirmation,
 * then reports the layout and pops the page. Every size change resizes each templated tile to a
 * square.
 */
using CarScannerMaui.Controls;
using CarScannerMaui.Dashboard.DashboardPageTemplates;
using CarScannerMaui.Navigation;
using CarScannerMaui.Navigation.Arguments;
using System.Runtime.CompilerServices;

namespace CarScannerMaui.Dashboard;

public partial class DashboardTemplateSelectorPage : AutoAdjustableContentPage, IQueryAttributable
{
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public DashboardTemplateSelectorPage()
	{
		InitializeComponent();

		// The layouts (one tile per Dash_* template) and the dashboard settings.
		collectionView.ItemsSource = BaseDashboardPage.Templates.Select(t => ((BaseDashboardPage)Activator.CreateInstance(t, true)!).DashboardType)
			.Append(DashboardTypes.AppSettings).ToList();

		// Tile sizes are recomputed on every size change, not once at construction.
		SizeChanged += ContentPagePlus_SizeChanged;
	}

	protected override void OnNavigatedTo(NavigatedToEventArgs args)
	{
		base.OnNavigatedTo(args);

		NavigationPage.SetHasNavigationBar(this, true);
		// The back button shows only when another page lies below this one on the stack.
		NavigationPage.SetHasBackButton(this, (Navigation.NavigationStack.Count > 1));

		// Returning to the page starts at the first tile with nothing selected, so the same tile
		// can fire a selection change again.
		collectionView.ScrollTo(0);
		collectionView.SelectedItem = null;
	}

	protected override void OnSizeAllocated(double width, double height)
	{
		base.OnSizeAllocated(width, height);
	}

	protected override void OnNavigatedFrom(NavigatedFromEventArgs args)
	{
		base.OnNavigatedFrom(args);

		// Left without a choice: the caller gets no layout.
		if (args.NavigationType == NavigationType.Pop)
			resultSource?.SetResult(null);
	}

	/// <summary>Where the chosen layout goes back to the page that opened the selector.</summary>
	private NavigationResultSource<DashboardTypes?>? resultSource;

	/// <summary>The tiles of the page the layout is chosen for.</summary>
	private int pageItemsCount;

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private void ContentPagePlus_SizeChanged(object? sender, EventArgs e)
	{
		var screenWidth = Width;

		var pageMargin = gridLayout.Padding.HorizontalThickness;

		var sizeableContentWidth = screenWidth - pageMargin;

		// Example: width 400 with 20 of horizontal padding gives 380, spacing Floor(400/20) = 20,
		// so tiles are 360 square unless the minimum below is larger.
		var clampedSizeableContentWidth = Math.Clamp(sizeableContentWidth, 140, 1000);

		var groupSizeSpacing = Math.Floor( screenWidth/ 20);

		int userGroupMinSize = (int)(0.8 * (App.UserGroupMinSize / 3.8f));

		int itemWidthHeight = (int)(Math.Clamp((clampedSizeableContentWidth - groupSizeSpacing), userGroupMinSize, double.PositiveInfinity) );

		foreach (var groupItem in collectionView.TemplatedItems)
		{
			// A templated item may be the view itself or may carry the view in its binding
			// context; other items are skipped.
			var borderItemView = groupItem is View ? groupItem as View : (groupItem.BindingContext as View);

			if (borderItemView is not null)
			{
				borderItemView.HeightRequest = itemWidthHeight;
				borderItemView.WidthRequest = itemWidthHeight;
				borderItemView.RotationY = 0;
				borderItemView.Rotation = 0;
			}
		}
	}

	public DashboardTypes? SelectionResult { get; private set; }

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private async void collectionView_SelectionChanged(object? sender, SelectionChangedEventArgs e)
	{
		// In fault code view the result is fixed to DigitalInstruments, and the selector neither
		// navigates nor clears the selection.
		if (App.IsFaultCodeView)
		{
			SelectionResult = DashboardTypes.DigitalInstruments;

			return;
		}

		if(sender is not CollectionView collectionView) return;

		if (collectionView.SelectedItem is not DashboardTypes dashboardType) return;

		SelectionResult = dashboardType;

		// The selection is cleared after a short delay so the pressed tile can be chosen again
		// later.
		void restoreItem()
		{
			Dispatcher.DispatchDelayed(TimeSpan.FromMilliseconds(330), () =>
			{
				collectionView.SelectedItem = null;
			});
		}

		switch (dashboardType)
		{
			case DashboardTypes.AppSettings:
				// The selection is cleared only once the settings navigation task has completed.
				SettingsRoutes.GoToAsync("SettingsDashboardPage").ContinueWith(x => restoreItem());
				break;

			default:
				// A layout with fewer places than the page has tiles hides the tiles past its places.
				var places = BaseDashboardPage.ForType(dashboardType).ItemsCount;
				// The confirmation is asked only when the layout has fewer places than the
				// opener's tiles. Declining keeps the page open and reports nothing.
				if (places < pageItemsCount && !await DisplayAlertAsync(Localization.GetTranslation("DashboardTemplateSelectorPage_TemplateSmaller_Title"),
						Localization.GetTranslation("DashboardTemplateSelectorPage_TemplateSmaller_Text"), Localization.GetTranslation("Yes"), Localization.GetTranslation("Cancel")))
				{
					restoreItem();
					break;
				}
				// The chosen layout goes back to the page that opened the selector.
				resultSource?.SetResult(dashboardType);
				await Navigation.PopAsync();
				restoreItem();
				break;
		}
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public void ApplyQueryAttributes(IDictionary<string, object> query)
	{
		// A preselection in the arguments is copied into a new dictionary under PresetDashType, so
		// both ways of passing it share the code below.
		if (query.TryGetValue("args", out object? value) && value is DashboardTemplateSelectorPageNavigationArgs args)
		{
			resultSource = args.ResultSource;
			pageItemsCount = args.ItemsCount;
			if (args.PreselectedTemplate is { } preselected)
				query = new Dictionary<string, object>(query) { ["PresetDashType"] = preselected };
		}

		if (query.TryGetValue("PresetDashType", out object? parameter))
		{
			if (parameter is DashboardTypes dashboardTypes)
			{
				// Only these three layouts become the selected tile. Any other value, or no value,
				// clears the selection after 50 ms.
				switch (dashboardTypes)
				{
					case DashboardTypes.StandardGauges:
					case DashboardTypes.DigitalInstruments:
					case DashboardTypes.SingleGaugeView:
						collectionView.SelectedItem = dashboardTypes;
						break;
					default:
						Dispatcher.DispatchDelayed(TimeSpan.FromMilliseconds(50), () =>
						{
							collectionView.SelectedItem = null;
						});
						break;
				}

				return;
			}
		}

		Dispatcher.DispatchDelayed(TimeSpan.FromMilliseconds(50), () =>
		{
			collectionView.SelectedItem = null;
		});
	}
}
