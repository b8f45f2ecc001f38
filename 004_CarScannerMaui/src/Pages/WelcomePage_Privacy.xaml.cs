/*
 * The last welcome-wizard step, covering privacy and the ad choice. The first Next sets the
 * interstitial display limit to 5 and swaps the first ad panel for the second. The next Next, with
 * the second panel showing, completes the wizard. Other buttons open the privacy policy page with
 * query values, and the iOS terms of use in the system browser.
 */
using CarScannerMaui.Settings;

namespace CarScannerMaui.Pages
{
	public partial class WelcomePage_Privacy : Controls.AutoAdjustableContentPage
	{
		public WelcomePage_Privacy()
		{
			InitializeComponent();
		}

        protected override void OnNavigatedTo(NavigatedToEventArgs args)
        {
            base.OnNavigatedTo(args);

			// Prevent further swiping back
			Shell.SetBackButtonBehavior(this, new BackButtonBehavior { IsVisible = false });
        }

        protected override void OnSizeAllocated(double width, double height)
		{
			base.OnSizeAllocated(width, height);
		}

		private async void btnPrivacypolicy_Tapped(object sender, EventArgs e)
		{
			// text1 to text3 reach the policy page as Shell route query parameters.
			await Shell.Current.GoToAsync($"{nameof(Pages.WelcomePages.WelcomePage_PrivacyPolicy)}?text1=Welcome&text2=Privacy&text3=Policy");
		}

		private async void btnNext_Tapped(object sender, EventArgs e)
		{
			// The second Next (after the ad choice) ends the wizard: it is marked done and the main page opens.
			if (panelAdsSelection2.IsVisible) { App.Instance?.CompleteWelcomeWizard(); return; }

			SharedSettings.Instance.AdMob_Interstitial_SpecialCounter_DisplayLimit = 5;

			panelAdsSelection1.IsVisible = false;
			panelAdsSelection2.IsVisible = true;
		}

		private async void btniOSTermsOfUse_Tapped(object sender, EventArgs e)
		{
			// SystemPreferred opens the platform's in-app browser where one is available.
			await Browser.OpenAsync($"http://www.apple.com/legal/internet-services/itunes/dev/stdeula/", BrowserLaunchMode.SystemPreferred);
		}
	}
}
