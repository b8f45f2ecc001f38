/*
 * Lets the user pick which ECUs a DTC scan or clear covers, keeping each choice as a flag in
 * SharedSettings.dtcEcuSelected rather than on the page. Tapping a module row flips its flag and
 * its icons, then UpdateStartButtons recounts the flags to relabel both action buttons; that
 * refresh also runs at construction and on each return to the page.
 */
using System.Diagnostics.CodeAnalysis;
using CarScannerMaui.Controls;
using CarScannerMaui.ECUModels;
using CarScannerMaui.Settings;
using LocalizationResourceManager.Maui;
using static CarScannerMaui.DTCv2.DTCv2Model;

namespace CarScannerMaui.DTCv2;

public partial class DTCv3Setup : AutoAdjustableContentPage
{
    /// <summary>
    /// Starts as null despite its non-nullable type, so users such as OnNavigatingFrom must guard
    /// it.
    /// </summary>
    public DTCv2Model Model { get; private set; } = null!;

    public DTCv3Setup()
    {
        InitializeComponent();

        // ListECUs runs first so ecuItems is filled before UpdateStartButtons counts over it.
        ListECUs();
        UpdateStartButtons();
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        UpdateStartButtons();
    }

    void UpdateStartButtons()
    {
        // Counts the first ecuItems.Count flags; with three set, both buttons show their localized
        // text followed by (3), and with none they show the bare text in the disabled colour.
        int numSelected = 0;
        for (int i = 0; i < ecuItems.Count; ++i)
        {
            if (SharedSettings.dtcEcuSelected[i])
                numSelected++;
        }

        var whiteText = (Color)Application.Current!.Resources["PrimaryTextWhiteColor"];
        string strStart = LocalizationResourceManager.Current["StartScan"];
        btnReadDTC.Text = numSelected == 0
            ? strStart
            : $"{strStart} ({numSelected})";
        btnReadDTC.TextColor = numSelected > 0
            ? whiteText
            : DisabledFontColor(whiteText);

        string strClear = LocalizationResourceManager.Current["ClearDtcErrors"];
        btnClearDTC.Text = numSelected == 0
            ? strClear
            : $"{strClear} ({numSelected})";
        btnClearDTC.TextColor = numSelected > 0
            ? whiteText
            : DisabledFontColor(whiteText);
    }

    void ecuItem_Tapped(object sender, TappedEventArgs e)
    {
        // Each row's label carries its position in ecuItems as ClassId, linking the tapped row
        // back to its item.
        var lbl = (Label)((Grid)sender).FindByName("lblModuleName");
        var verticalStackLayout = (VerticalStackLayout)lbl.Parent;
        var grid = (Grid)verticalStackLayout.FindByName("grid");
        
        var item = ecuItems[int.Parse(lbl.ClassId)];
        // Icons are set from the flag before it flips, so they end up matching the new selection
        // state.
        grid.FindByName<Image>("imgModuleTitleCheck").IsVisible = !SharedSettings.dtcEcuSelected[item.index];
        grid.FindByName<Image>("imgModuleTitleUncheck").IsVisible = SharedSettings.dtcEcuSelected[item.index];
        SharedSettings.dtcEcuSelected[item.index] = !SharedSettings.dtcEcuSelected[item.index];

        UpdateStartButtons();
    }

    void btnBack_Clicked(object sender, EventArgs e)
    {
        SetEcuSelection(SharedSettings.internalEcuIndex);
        _ = Shell.Current.Navigation.PopAsync(true);
    }

    void btnToOldStyle_Tapped(object sender, EventArgs e)
    {
        SharedSettings.DtcToNewStyle = false;
    }

    protected override void OnNavigatingFrom(NavigatingFromEventArgs args)
    {
        Model?.PreScanCleanup();
        base.OnNavigatingFrom(args);
    }

    void rbDetected_Tapped(object sender, EventArgs e)
    {
        SharedSettings.dtcScanAll = false;
    }

    void rbAll_Tapped(object sender, EventArgs e)
    {
        SharedSettings.dtcScanAll = true;
    }
}
