using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.Views;
using FeatureInstaller.Popups;
using FeatureInstaller.ViewModels;
using FeatureInstaller.Resources.Localization;
using Mopups.Services;
using FeatureInstallerLib;
using Microsoft.Extensions.DependencyInjection;

namespace FeatureInstaller.Pages.Desktop
{
    public partial class StartPage : ContentPage
    {
        readonly AppViewModel _vm;
        /// <summary>
        /// Set on each tap and read later when the popup closes; a second tap before then replaces
        /// the vehicle the result is paired with.
        /// </summary>
        GatewayInfo _gw;

        public StartPage(AppViewModel vm)
        {
            InitializeComponent();
            // Same view model backs the XAML bindings and the refresh search.
            BindingContext = _vm = vm;
        }


        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Search again every time the page appears, including on return from the main page.
            await _vm.FindVehiclesImpl(true);
        }

        // select a vehicle and host the validation popup for that vehicle
        private async void Vehicle_Tapped(object sender, TappedEventArgs e)
        {
            // sender is the border control that holds the Vehicle VIN gesture (tap/click) displayed on the UI
            var vehicle = sender as Border;
            if (vehicle == null)
            {
                return;
            }
            // vehicle contains the GatewayInfo object
             _gw = vehicle.BindingContext as GatewayInfo;

            // The popup is taken from the service container on every tap.
            var popup = App.ServiceProvider.GetService<CodeValidationPopup>();
            popup.SetInitialState(_gw);
            // Register the close callback before pushing, so the result reaches
            // CodeValidationCloseAction.
            popup.OnResult<Tuple<string, RemoteCloudContracts.ValidateCodeResult>>(
                CodeValidationCloseAction, null);

            await MopupService.Instance.PushAsync(popup, true);
        }

        private async void CodeValidationCloseAction(
            Tuple<string, RemoteCloudContracts.ValidateCodeResult> result, object obj)
        {
            // A null result means the popup closed without a validated code; stay on this page.
            if (result == null)
            {
                // no data validated so just back out
                return;
            }
            var mainPage = new MainPage(App.ServiceProvider.GetRequiredService<MainViewModel>());
            // Pass the tapped vehicle before the code result so the main page has both before it
            // is shown.
            mainPage.SetGatewayInfo(_gw);
            mainPage.SetCodeResult(result.Item1, result.Item2);
            await Navigation.PushAsync(mainPage);
        }

        // copy the associated VIN to the paste board.
        private async void TouchBehavior_LongPressCompleted(
            object sender, LongPressCompletedEventArgs e)
        {
            // sender is the border control with the Vehicle.Vin (tap/click) gesture displayed on the UI
            // holding down the pointer on a vin generates this message
            var vehicle = sender as Border;
            if (vehicle == null)
            {
                return;
            }
            // set the vin into the paste board
            await Clipboard.Default.SetTextAsync((vehicle.BindingContext as GatewayInfo).Vin);

            //Toast
            await Toast.Make("VIN copied to clipboard", 
                             ToastDuration.Short, 14d).Show(new CancellationToken());

        }
    }
}
