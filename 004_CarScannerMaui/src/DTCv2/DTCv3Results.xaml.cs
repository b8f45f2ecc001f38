using CarScannerMaui.Assets;
using CarScannerMaui.Common;
using CarScannerMaui.Controls;
using CarScannerMaui.Extensions;
using CarScannerMaui.Localization;
using CarScannerMaui.Settings;
using CarScannerMaui.Storage;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Layouts;
using static CarScannerMaui.DTC.DTCStatusHelper;

namespace CarScannerMaui.DTCv2;

public partial class DTCv3Results : AutoAdjustableContentPage, IQueryAttributable
{
    public DTCv2Model Model { get; private set; }

    public DTCv3Results()
    {
        InitializeComponent();
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
    }

    protected override void OnAppearing()
    {
        // This is reset every time the page appears, including returns from pages pushed on top.
        SharedSettings.ConditionTestsOffLastDrive = false;
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);

        this.ao();
    }

    async void btnBack_Clicked(object sender, EventArgs e)
    {
        // Only a Yes answer leaves the page. No keeps the results.
        if (await Shell.Current.CurrentPage.DisplayAlert(string.Empty,AppResources.DTCBackConfirmation, AppResources.Yes, AppResources.No))
        {
            this.ao();

            {
                // The absolute route replaces the current navigation stack with DTCSearchTypePage.
                await Shell.Current.GoToAsync($"//{nameof(DTCSearchTypePage)}");

                // This throws if the shell has no items. A view found here has its native handler
                // released, and garbage collection starts without being awaited.
                if (Shell.Current.Items[0].CurrentItem.CurrentItem.CurrentItem is IView page)
                {
                    page.Handler?.DisconnectHandler();
                    _ = AppController.Instance.CollectGarbage();
                }
            }
        }
    }

    protected override void OnNavigatingFrom(NavigatingFromEventArgs args)
    {
        base.OnNavigatingFrom(args);
    }

    void btnExport_Tapped(object sender, EventArgs e)
    {
    }

    void btnFilter_Clicked(object sender, EventArgs e)
    {
    }

    void btnClearEcu_Clicked(object sender, EventArgs e)
    {
    }

    void LabelBadDTCTapGestureRecognizer_Tapped(object sender, TappedEventArgs e)
    {
    }

    void dtcItem_Tapped(object sender, TappedEventArgs e)
    {
    }
}
