/*
 * Shows the results of a DTCv2Model trouble-code scan and runs it. ApplyQueryAttributes takes the
 * model from the navigation arguments or creates one, and sets startPending. OnNavigatedTo
 * consumes that flag once and starts either a clear or a scan. A handler on
 * SharedSettings.Instance reacts to changes of the bad-code filter by refreshing the results and
 * the label with the hidden count. Taps export the results, clear one unit, or show a code's
 * details.
 */
using CarScannerMaui.Common;
using CarScannerMaui.Controls;
using CarScannerMaui.DTC;
using CarScannerMaui.Extensions;
using CarScannerMaui.Navigation.Arguments;
using CarScannerMaui.Settings;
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
        // The handler is attached once per page instance, so every later change of a shared
        // setting reaches Settings_PropertyChanged.
        SharedSettings.Instance.PropertyChanged += Settings_PropertyChanged;
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (query.TryGetValue(nameof(DTCv3ResultsNavigationArgs), out var value) && value is DTCv3ResultsNavigationArgs args)
            Model = args.dtcv2Model;
        // From the wizard (?DTCSearchType=Expert): a scan of every selected unit; with none
        // selected yet (the setup page not opened), the engine unit the setup page preselects.
        Model ??= new DTCv2Model();
        // Only the presence of the key is checked, so any DTCSearchType value turns on scan-all.
        if (query.ContainsKey("DTCSearchType"))
        {
            SharedSettings.dtcScanAll = true;
            // A model passed in with units already selected keeps its own selection.
            if (!Model.SelectedUnits.Any())
                SharedSettings.dtcEcuSelected[SharedSettings.internalEcuIndex] = true;
        }
        BindingContext = Model;
        // The start is deferred to OnNavigatedTo, so the scan begins only after the navigation has
        // finished.
        startPending = true;
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        SharedSettings.ConditionTestsOffLastDrive = false;
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);

        this.ao();
        // The flag is cleared first, so a later navigation back to this page without new query
        // attributes does not start the work again.
        if (startPending && Model != null)
        {
            startPending = false;
            // ClearRequested picks a clear of the selected units instead of a scan. It is reset
            // afterwards, so the next start runs a scan.
            _ = Model.ClearRequested ? Model.ClearSelectedAsync() : Model.ScanAsync(SharedSettings.dtcScanAll);
            Model.ClearRequested = false;
        }
    }

    async void btnBack_Clicked(object sender, EventArgs e)
    {
        if (await Shell.Current.CurrentPage.DisplayAlert(string.Empty,AppResources.DTCBackConfirmation, AppResources.Yes, AppResources.No))
        {
            this.ao();

            {
                // Back to the unit selection (the page this one was opened from); a scan still
                // running is stopped.
                Model?.Cancel();
                await Shell.Current.GoToAsync("..");
            }
        }
    }

    protected override void OnNavigatingFrom(NavigatingFromEventArgs args)
    {
        base.OnNavigatingFrom(args);
    }

    async void btnExport_Tapped(object sender, EventArgs e)
    {
        // With no model or no results, nothing is exported.
        if (Model == null || Model.Results.Count == 0)
            return;
        var file = await Model.ExportAsync();
        await DisplayAlertAsync(string.Empty, file, AppResources.Ok);
    }

    void btnFilter_Clicked(object sender, EventArgs e)
    {
        filterPopup.IsVisible = !filterPopup.IsVisible;
    }

    async void btnClearEcu_Clicked(object sender, EventArgs e)
    {
        // The tapped element's BindingContext identifies the unit row. Taps from anything else are
        // ignored.
        if (Model == null || (sender as BindableObject)?.BindingContext is not DTCv2Model.EcuResult result)
            return;
        if (await DisplayAlertAsync(result.Name, AppResources.ClearDtcErrors + "?", AppResources.Yes, AppResources.No))
            await Model.ClearUnitAsync(result.ECU);
    }

    /// <summary>The label tells how many codes the filter hides; a tap shows them again.</summary>
    void LabelBadDTCTapGestureRecognizer_Tapped(object sender, TappedEventArgs e)
    {
        // Turning the filter off raises PropertyChanged, so Settings_PropertyChanged refreshes the
        // list and hides the label.
        SharedSettings.Instance.BadDTCFilterOn = false;
    }

    async void dtcItem_Tapped(object sender, TappedEventArgs e)
    {
        if ((sender as BindableObject)?.BindingContext is not DTCItemV2 dtc)
            return;
        // Empty parts are dropped. For example, Description "X", an empty System and statuses a
        // and b give the two lines "X" and "a, b".
        var lines = new[] { dtc.Description, dtc.System, string.Join(", ", dtc.StatusTexts) }.Where(l => !string.IsNullOrEmpty(l));
        await DisplayAlertAsync(dtc.DTC, string.Join("\n", lines), AppResources.Ok);
    }

    private bool startPending;

    private void Settings_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // Other setting changes are ignored, and without a model there is nothing to refresh.
        if (e.PropertyName != nameof(SharedSettings.BadDTCFilterOn) || Model == null)
            return;
        // The refresh and label updates are queued to the UI thread, whichever thread raised the
        // event.
        MainThread.BeginInvokeOnMainThread(() =>
        {
            Model.RefreshResults();
            // The hidden counts are summed over the units. For example, 2, 0 and 3 give "5 (…)"
            // and a visible label, while a total of 0 hides it.
            int hidden = Model.Results.Sum(r => r.HiddenCount);
            lblBadDTC.Text = $"{hidden} ({AppResources.DTC_Filter})";
            lblBadDTC.IsVisible = hidden > 0;
        });
    }
}
