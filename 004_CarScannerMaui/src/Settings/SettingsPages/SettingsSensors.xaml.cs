/*
 * Settings hub from which the sensors list is opened for one group of sensors. Each tap handler
 * calls OpenList with its own flags and group. OpenList locks the tapped view and the group
 * buttons, then pushes a SettingsSensorsList with those values as navigation parameters. When this
 * page shows again, OnNavigatedTo unlocks everything. On forward navigation it also applies the
 * "default" profile if the stored parameters ask for active-only or OBD-II-only sensors.
 * ApplyQueryAttributes supplies those stored parameters.
 */
using System;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using CarScannerMaui.ViewModels;

namespace CarScannerMaui.Settings.SettingsPages;

public partial class SettingsSensors : ContentPage, IQueryAttributable
{
	public SettingsSensors()
	{
		InitializeComponent();
    }

    #region Lifecycle

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);

        // This runs on every arrival, including the return from the list, so the buttons that
        // OpenList locked become usable again before anything else.
        UnlockElement(activityFrame);

        // Coming back from the list ends here, so the profile is applied only when this page is
        // pushed forward.
        if (!args.IsForwardNavigation)
            return;

        NavigationParameters!.TryGetValue("ActiveOnly", out var ao);
        NavigationParameters!.TryGetValue("OBDIIOnly", out var oo);

        // A missing key leaves the value null and skips that check, while a value that is not a
        // bool throws at the cast. For example, ActiveOnly = true with no OBDIIOnly key still
        // applies "default".
        if ((ao != null && (bool)ao) || (oo != null && (bool)oo))
            MainPage.Current.PidManager.ApplyProfile("default");
    }

    /// <summary>The values the page was opened with (none from the settings hub).</summary>
    IDictionary<string, object> NavigationParameters { get; set; } = new Dictionary<string, object>();

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // The shell hands a pushed page an empty query once more: the values it was opened with stay.
        if (query.Count > 0)
            NavigationParameters = query;
    }

    #endregion

    #region Private Methods

    /// <summary>Opens the sensors list of one group; the buttons stay locked until this page shows again.</summary>
    async void OpenList(object sender, bool activeOnly = false, bool obdIIOnly = false, bool customOnly = false,
        PidListModel.PidListModelTypes group = PidListModel.PidListModelTypes.ProfileAll)
    {
        LockElement(sender);
        // The list page casts ActiveOnly, OBDIIOnly, CustomOnly and ForDataLogger straight from
        // this dictionary, so all four keys must be present. It reads Group with a fallback to
        // ProfileAll.
        await Navigation.PushAsync(new SettingsSensorsList(), new Dictionary<string, object>
        {
            ["ActiveOnly"] = activeOnly,
            ["OBDIIOnly"] = obdIIOnly,
            ["CustomOnly"] = customOnly,
            ["ForDataLogger"] = false,
            ["Group"] = group,
        });
    }

    void LockElement(object sender)
    {
        // The tapped view is made input-transparent only when its CascadeInputTransparent is set.
        if (sender is View item && item.CascadeInputTransparent)
            item.InputTransparent = true;

        btnProfileAll.IsEnabled = false;
        btnProfileActive.IsEnabled = false;
        btnPorilfeDisabled.IsEnabled = false;
        bthSupported.IsEnabled = false;
        btnPriority.IsEnabled = false;
        btnRoles.IsEnabled = false;
        btnCustom.IsEnabled = false;
        btnOBDII.IsEnabled = false;
        btnOBDII.IsEnabled = false;
        btnOBDII.IsEnabled = false;
    }
    void UnlockElement(object sender)
    {
        if (sender is View item && item.CascadeInputTransparent)
            item.InputTransparent = false;

        btnProfileAll.IsEnabled = true;
        btnProfileActive.IsEnabled = true;
        btnPorilfeDisabled.IsEnabled = true;
        bthSupported.IsEnabled = true;
        btnPriority.IsEnabled = true;
        btnRoles.IsEnabled = true;
        btnCustom.IsEnabled = true;
        btnOBDII.IsEnabled = true;
        btnOBDII.IsEnabled = true;
        btnOBDII.IsEnabled = true;
    }
    #endregion

    #region Private Event Handlers

    private void btnOBDII_Tapped(object sender, EventArgs e)
    {
        // The list receives OBDIIOnly = true together with the OBDII group.
        OpenList(sender, obdIIOnly: true, group: PidListModel.PidListModelTypes.OBDII);
    }
    private void btnProfileAll_Tapped(object sender, EventArgs e)
    {
        // With every flag false and group ProfileAll, the list is unfiltered by profile.
        OpenList(sender);
    }
    private void btnProfileActive_Tapped(object sender, EventArgs e)
    {
        OpenList(sender, activeOnly: true, group: PidListModel.PidListModelTypes.ProfileActive);
    }
    private void btnPorilfeDisabled_Tapped(object sender, EventArgs e)
    {
        OpenList(sender, group: PidListModel.PidListModelTypes.ProfileDisabled);
    }

    private void bthSupported_Tapped(object sender, EventArgs e)
    {
        OpenList(sender, group: PidListModel.PidListModelTypes.Supported);
    }

    private void btnPriority_Tapped(object sender, EventArgs e)
    {
    }

    private void btnRoles_Tapped(object sender, EventArgs e)
    {
    }

    private void btnCustom_Tapped(object sender, EventArgs e)
    {
        OpenList(sender, customOnly: true, group: PidListModel.PidListModelTypes.Custom);
    }

    #endregion

}
