/*
 * A welcome-wizard step for the interface look, with a preview grid sized to the page. Arriving
 * hides the back button and builds the preview, and leaving shows the back button again. Each tap
 * on a settings radio item rebuilds the preview. Next awaits the dashboard layout factory, reads
 * the theme name from SharedSettings rather than from a control, sets the title, pulses the button
 * and goes to WelcomePage_Privacy.
 */
using CarScannerMaui.Settings;
using Microsoft.Maui.Controls.Shapes;

namespace CarScannerMaui.Pages
{
	public partial class WelcomePage_Interface : Controls.AutoAdjustableContentPage
	{
		public WelcomePage_Interface()
		{
			InitializeComponent();
		}

        protected override void OnNavigatedTo(NavigatedToEventArgs args)
        {
			base.OnNavigatedTo(args);

			// Prevent further swiping back
			Shell.SetBackButtonBehavior(this, new BackButtonBehavior { IsVisible = false });
			BuildPreview();
        }

        protected override void OnNavigatedFrom(NavigatedFromEventArgs args)
        {
			base.OnNavigatedFrom(args);

			// Allow further swiping back
			Shell.SetBackButtonBehavior(this, new BackButtonBehavior { IsVisible = true });
		}

        private void BuildPreview()
		{
			Device.BeginInvokeOnMainThread(async () =>
			{
				// Gives layout time to place the elements before their positions and the page size
				// are read.
				await Task.Delay(100);
				// Ratio of the preview's top to the Next button's top; for example, 200 and 800
				// give 0.25.
				var label_1Y_coeff = previewGrid.Y / btnNext.Y;

				var X_offset = (page.Width / 20);  // "Safe" space from each side of window

				previewGrid.WidthRequest = page.Width - X_offset;
				previewGrid.HeightRequest = page.Height - (page.Height / label_1Y_coeff);

				// Derived from the height request set above. When it exceeds a tenth of the page
				// height, that request is kept. Otherwise the layout is forced and the grid falls
				// back to a fixed fraction of the page.
				var blackSpaceAtBottom = page.Height - ((page.Height / previewGrid.HeightRequest) * page.Height);
				if (blackSpaceAtBottom > (page.Height / 10))
				{
					previewGrid.HeightRequest = page.Height - (page.Height / label_1Y_coeff);
				}
				else
				{
					page.ForceLayout(); // Need to force layout repaint to prevent background overlapping (Text color not changed and so on)

					previewGrid.WidthRequest = page.Width - X_offset;
					// For example, an 800-tall page gives a request of 320.
					previewGrid.HeightRequest = page.Height / 2.5;
				}

				const int roundRectangleOffset = 1;

				// Only the two bottom corners are rounded. On iOS the radius is the display
				// density when that density is above 2, and 1 otherwise. On other platforms it is
				// the density, for example 3 on a density-3 screen. The clip rectangle uses the
				// grid's current Width and Height, not the requests just set.
				previewGrid.Clip = new RoundRectangleGeometry(new CornerRadius(0, 0, SharedSettings.Instance.IsiOS ? (DeviceDisplay.Current.MainDisplayInfo.Density > 2 ? roundRectangleOffset * DeviceDisplay.Current.MainDisplayInfo.Density : roundRectangleOffset) : roundRectangleOffset * DeviceDisplay.Current.MainDisplayInfo.Density, SharedSettings.Instance.IsiOS ? (DeviceDisplay.Current.MainDisplayInfo.Density > 2 ? roundRectangleOffset * DeviceDisplay.Current.MainDisplayInfo.Density : roundRectangleOffset) : roundRectangleOffset * DeviceDisplay.Current.MainDisplayInfo.Density), new Rect(0, 0, previewGrid.Width, previewGrid.Height));
			});
		}

        private async void SettingsRadioItem_Tapped(object sender, EventArgs e)
		{
			BuildPreview();
		}

		private async void btnNext_Tapped(object sender, EventArgs e)
		{
			await SharedSettings.Instance.Dashboard.DashboardLayoutFactory();

			Device.BeginInvokeOnMainThread(async () =>
			{
				string SelectedText = SharedSettings.Instance.ThemeName.ToString();

				// Same rule as the fuel page, with this page's mode label as the placeholder.
				if (SelectedText == string.Empty || SelectedText == null || SelectedText.Trim() == "na" || SelectedText.Trim() == "WelcomePage_InterfacePage_LblMode_Text".Translate().Trim())
				{
					btnNext.Opacity = 0.5;

					btnNext_Tapped(null, null);

					btnNext.IsEnabled = false;
				}
				else
				{
					Title = "WelcomePage_InterfaceTitle".Translate() + ": " + SelectedText;

					if (btnNext.IsEnabled)
					{
						btnNext.Opacity = 1.0;
						btnNext.IsEnabled = true;

						await btnNext.ScaleTo(0.9);
						await btnNext.FadeTo(0.5);
						await Task.Delay(50);
						await btnNext.ScaleTo(1);
						await btnNext.FadeTo(1);
						await Task.Delay(200);

						// Skips the push when WelcomePage_Privacy is already on the navigation
						// stack.
						if (!Shell.Current.Navigation.NavigationStack.Any(x => x?.GetType() == typeof(WelcomePage_Privacy)))
							await Shell.Current.GoToAsync(nameof(WelcomePage_Privacy), false);
					}
				}
			});
		}
	}
}
