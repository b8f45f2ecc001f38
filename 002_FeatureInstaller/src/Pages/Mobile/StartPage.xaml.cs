/*
 * Lists the vehicle gateways found by the view model, and lets the user tap one to validate a code
 * in a popup or long-press one to copy its VIN. A tap stores the chosen gateway in a field,
 * because the popup's callback only receives the code and its result. When the popup returns a
 * non-null result, the main page is resolved, given that gateway and result, and pushed.
 */
using FeatureInstaller.Popups;
using FeatureInstaller.ViewModels;
using FeatureInstaller.Resources.Localization;
using FeatureInstallerLib;
using RemoteCloudContracts;
using System.Net.Sockets;
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;

namespace FeatureInstaller.Pages.Mobile
{
    public partial class StartPage : ContentPage
    {
        private readonly AppViewModel _vm;
        /// <summary>
        /// Set on each tap and read when the popup's callback runs, so a later tap replaces it.
        /// </summary>
        private GatewayInfo _gw;

        public StartPage(AppViewModel vm)
        {
            InitializeComponent();
            BindingContext = _vm = vm;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, including when the user comes back from the main page, so
            // the vehicle search repeats each time.
            await _vm.FindVehiclesImpl(true);
        }

        private async void Vehicle_Tapped(object sender, TappedEventArgs e)
        {
            var border = sender as Border;
            if (border == null)
                return;

            var gw = border.BindingContext as GatewayInfo;
            _gw = gw;

            var popup = App.ServiceProvider.GetService<CodeValidationPopup>();
            popup.SetInitialState(_gw);
            popup.OnResult<Tuple<string, ValidateCodeResult>>(CodeValidationCloseAction);
            await Mopups.Services.MopupService.Instance.PushAsync(popup);
        }

        private async void CodeValidationCloseAction(Tuple<string, ValidateCodeResult> result, object obj)
        {
            // A null result leaves the user on this page without navigating.
            if (result == null)
                return;

            var page = App.ServiceProvider.GetService<MainPage>();
            page.SetGatewayInfo(_gw);
            page.SetCodeResult(result.Item1, result.Item2);
            await Navigation.PushAsync(page);
        }

        private async void TouchBehavior_LongPressCompleted(object sender, LongPressCompletedEventArgs e)
        {
            var border = sender as Border;
            if (border == null)
                return;

            var gw = border.BindingContext as GatewayInfo;
            // Copies the VIN of the gateway bound to the pressed item, then confirms with a short
            // toast.
            await Clipboard.SetTextAsync(gw.Vin);
            ToastDuration duration = ToastDuration.Short;
            double fontSize = 14;
            var t = Toast.Make("VIN copied to clipboard", duration, fontSize);
            await t.Show();
        }
    }
}
