/*
 * A welcome-wizard step that takes a fuel type from a picker and then moves on to
 * WelcomePage_Interface. On arrival it hides the Shell back button. For a logged-in account with a
 * stored fill-up, it copies the stored volume system into SharedSettings, sets a fuel type from
 * it, and advances without a tap. The Next handler first awaits the dashboard layout factory, then
 * works on the main thread: it reads the picker, stores the parsed fuel type, pulses the button
 * and navigates.
 */
using CarScannerMaui.Settings;

namespace CarScannerMaui.Pages
{
	public partial class WelcomePage_FuelConsumption : Controls.AutoAdjustableContentPage
	{
		public WelcomePage_FuelConsumption()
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
				DateTime? latestFillUp = Settings.ConsumptionStorage.GetLatestFillUp(false);
				if (latestFillUp != null)
				{
					SharedSettings.Instance.VolumeSystem = Settings.ConsumptionStorage.VolumeSystem;

					// Imperial maps to Gasoline; any other volume system maps to Diesel.
					if (SharedSettings.Instance.VolumeSystem == Localization.VolumeSystems.Imperial)
					{
						SharedSettings.Instance.FuelType = OBD2.FuelTypes.Gasoline;
					}
					else
					{
						SharedSettings.Instance.FuelType = OBD2.FuelTypes.Diesel;
					}

					// Runs the same path as a tap on Next, so the layout build and navigation
					// happen without user input.
					btnNext_Tapped(null, null);
					return;
				}
			}
        }

		protected override void OnSizeAllocated(double width, double height)
		{
			base.OnSizeAllocated(width, height);
		}

        private async void btnNext_Tapped(object sender, EventArgs e)
		{
			await SharedSettings.Instance.Dashboard.DashboardLayoutFactory();

			Device.BeginInvokeOnMainThread(async () =>
			{
				// The `as` cast turns a non-string item into null, which the check below treats as
				// no choice.
				string SelectedText = pickerFuelType.SelectedItem as string;

				// Empty, null, "na" or the picker's translated placeholder title all count as no
				// real selection.
				if (SelectedText == string.Empty || SelectedText == null || SelectedText.Trim() == "na" || SelectedText.Trim() == "WelcomePage_FuelConsumption_Picker_Title".Translate().Trim())
				{
					btnNext.Opacity = 0.5;

					btnNext_Tapped(null, null);

					btnNext.IsEnabled = false;
				}
				else
				{
					Title = "WelcomePage_FuelTypes".Translate() + ": " + SelectedText;
					// If the text names no FuelTypes member, TryParse fails and FuelType stays as
					// it was.
					if (Enum.TryParse(SelectedText, out OBD2.FuelTypes fuelType)) SharedSettings.Instance.FuelType = fuelType;

					// An enabled button is pulsed and followed by navigation; a disabled one just
					// gets the new title.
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

						// Skips the push when a WelcomePage_Interface is already on the navigation
						// stack.
						if (!Shell.Current.Navigation.NavigationStack.Any(x => x?.GetType() == typeof(WelcomePage_Interface)))
							await Shell.Current.GoToAsync(nameof(WelcomePage_Interface), false);
					}
				}
			});
		}
	}
}
