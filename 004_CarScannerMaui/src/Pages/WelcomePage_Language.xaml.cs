/*
 * The first welcome-wizard step, which applies the chosen language. Arriving hides the back
 * button, and for a logged-in account it runs the OK handler at once. The handler applies the
 * language from SharedSettings, animates the button and waits. It then goes to the
 * units-of-measurement page, unless either volume-system source is Imperial, in which case it goes
 * to the fuel consumption page.
 */
using CarScannerMaui.Settings;

namespace CarScannerMaui.Pages
{
	public partial class WelcomePage_Language : Controls.AutoAdjustableContentPage
	{
		public WelcomePage_Language()
		{
			InitializeComponent();
		}

        protected override void OnNavigatedTo(NavigatedToEventArgs args)
        {
            base.OnNavigatedTo(args);

			// Prevent further swiping back
			Shell.SetBackButtonBehavior(this, new BackButtonBehavior { IsVisible = false });

			if (SharedSettings.Instance.Account.IsLoggedIn == true)
			{
				btnOK_Tapped(null, null);
				return;
			}
        }

        protected override void OnSizeAllocated(double width, double height)
		{
			base.OnSizeAllocated(width, height);
		}

		private async void btnOK_Tapped(object sender, EventArgs e)
		{
			Device.BeginInvokeOnMainThread(async () =>
			{
				LocalizationManager.Current.SetLanguage(SharedSettings.Instance.Language);
				await btnOK.FadeTo(0.5);
				await Task.Delay(50);
				await btnOK.FadeTo(1);

				await Task.Delay(400);

				// With no language entries, the handler stops here and never navigates.
				if (stackLanguages.Count == 0)
					return;

				uint animDuration = 400; // milliseconds
				Task marqueeAnimation = null;

				// Waits animDuration (400 ms). The fade-out after it is not awaited, so routing
				// goes ahead while the fade runs.
				marqueeAnimation = Task.Delay((int)(animDuration));

				await marqueeAnimation;
				_ = btnOK.FadeTo(0);

				// Imperial from either the resource manager or the shared setting skips the units
				// page.
				if (Localization.ResourcesManager.SelectedVolumeSystem == Localization.VolumeSystems.Imperial || SharedSettings.Instance.VolumeSystem == Localization.VolumeSystems.Imperial)
				{

				}
				else
				{
					await Task.Delay((int)(animDuration));
					await Shell.Current.GoToAsync($"{CarScannerMaui.Navigation.Routes.WelcomePage_UnitsOfMeasurement}", false);
					return;
				}

				await Shell.Current.GoToAsync($"{nameof(WelcomePage_FuelConsumption)}", false);
			});
		}
	}
}
