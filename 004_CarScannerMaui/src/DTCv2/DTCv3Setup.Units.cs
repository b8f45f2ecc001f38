using CarScannerMaui.Navigation.Arguments;
using CarScannerMaui.Settings;

namespace CarScannerMaui.DTCv2;

/// <summary>The setup page's unit list (from the model) and its two starts: read or clear the selected units on the results page.</summary>
public partial class DTCv3Setup
{
    private List<DTCv2Model.EcuItem> ecuItems = [];

    void ListECUs()
    {
        Model ??= new DTCv2Model();
        ecuItems = Model.Items;
        // Nothing chosen yet: the engine unit (before the list is bound, so its row shows the flag).
        if (!ecuItems.Any(i => i.Selected) && SharedSettings.internalEcuIndex < ecuItems.Count)
            SharedSettings.dtcEcuSelected[SharedSettings.internalEcuIndex] = true;
        BindableLayout.SetItemsSource(ecuList, ecuItems);
        rbAll.IsChecked = SharedSettings.dtcScanAll;
        rbDetected.IsChecked = !SharedSettings.dtcScanAll;
    }

    /// <summary>Selects only the unit at index (none when it is out of the list) and redraws the list.</summary>
    void SetEcuSelection(int index)
    {
        for (int i = 0; i < ecuItems.Count; i++)
            SharedSettings.dtcEcuSelected[i] = i == index;
        BindableLayout.SetItemsSource(ecuList, null);
        BindableLayout.SetItemsSource(ecuList, ecuItems);
        UpdateStartButtons();
    }

    static Color DisabledFontColor(Color color) => color.WithAlpha(0.4f);

    async void btnReadDTC_Clicked(object sender, EventArgs e) => await StartAsync(clear: false);

    async void btnClearDTC_Clicked(object sender, EventArgs e)
    {
        if (await DisplayAlertAsync(string.Empty, AppResources.ClearDtcErrors + "?", AppResources.Yes, AppResources.No))
            await StartAsync(clear: true);
    }

    private async Task StartAsync(bool clear)
    {
        if (!Model.SelectedUnits.Any())
            return;
        Model.ClearRequested = clear;
        await Shell.Current.GoToAsync(nameof(DTCv3Results), true,
            new Dictionary<string, object> { [nameof(DTCv3ResultsNavigationArgs)] = new DTCv3ResultsNavigationArgs(Model) });
    }
}
