/*
 * Start page of the trouble-code wizard. Each time the page is navigated to, it awaits
 * IsVAGVehicleAsync on the UDS service; when that returns true it fixes the shared brand and
 * emulation to VAG and UDS and shows the action panel, otherwise the panels follow the current
 * selection through ContentPage_Loaded. Read goes by App.Options.DTCSearchType: Normal opens
 * DTCLoadingPage with a start-wizard flag, Expert opens DTCv3Results with the search type in the
 * query. Clear opens DTCErase, and the brand button opens SelectBrandPage flagged FromWizard.
 */
using CarScannerMaui.Common;
using CarScannerMaui.Controls;
using CarScannerMaui.DTCv2;
using CarScannerMaui.Extensions;

namespace CarScannerMaui.DTC;

public partial class DTCWizardStartPage : AutoAdjustableContentPage
{
    public DTCWizardStartPage()
    {
        InitializeComponent();
    }

    protected override async void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
        

        if (await obd2.UdsService.IsVAGVehicleAsync())
        {
            // The selection is written before the panels are switched, so the later checks in
            // ContentPage_Loaded would also find a brand and a non-Monitor emulation.
            SearchLiveBrandEmulaiton.Brand = Brand.VAG;
            SearchLiveBrandEmulaiton.Emulation = Emulation.UDS;
            
            panelSelectAction.IsVisible = true;
            panelSelectBrandWarning.IsVisible = false;
        }
        else
        {
            // The panels follow the brand chosen (also after a return from the brand page).
            ContentPage_Loaded(this, EventArgs.Empty);
        }
    }

    async void btnReadDTC_Clicked(object sender, EventArgs e)
    {
        this.ao();
        // The two ifs are separate checks, so a search type that is neither Normal nor Expert
        // leaves the page where it is.
        if (App.Options.DTCSearchType == DTCSearchType.Normal)
        {
            await Shell.Current.GoToAsync(nameof(DTCLoadingPage), true, new Dictionary<string, object> { { "start-wizard", true } });
        }
        if (App.Options.DTCSearchType == DTCSearchType.Expert)
        {
            Shell.Current.AddLog("[DTC] --- Start DTC reading expert logic ---", 1);
            // The search type travels in the query string.
            await Shell.Current.GoToAsync($"{nameof(DTCv3Results)}?DTCSearchType={DTCSearchType.Expert}", true);
        }
    }

    void btnClearDTC_Clicked(object sender, EventArgs e)
    {
        Shell.Current.ao();
        Shell.Current.GoToAsync(nameof(DTCErase), true, new Dictionary<string, object> { { "start-wizard", true } });
    }

    async void btnSelectBrand_Clicked(object sender, EventArgs e)
    {
        await Shell.Current.GoToAsync(nameof(SelectBrandPage), true, new Dictionary<string, object> { { "FromWizard", true } });
    }

    void ContentPage_Loaded(object sender, EventArgs e)
    {
        // The warning shows when no brand is chosen or the emulation is Monitor; for example,
        // Brand VAG with Emulation Monitor still shows the warning.
        panelSelectBrandWarning.IsVisible = Brand.None == SearchLiveBrandEmulaiton.Brand || Emulation.Monitor == SearchLiveBrandEmulaiton.Emulation;
        // The two panels always have opposite visibility, so exactly one of them is shown.
        panelSelectAction.IsVisible = !panelSelectBrandWarning.IsVisible;

        AIHelper.Current.Log("Emulation = " + SearchLiveBrandEmulaiton.Emulation, 1);
        AIHelper.Current.Log("Brand = " + SearchLiveBrandEmulaiton.Brand, 1);
        // The read button is made visible whatever the brand and emulation are.
        btnReadDTC.IsVisible = true;
    }
}
