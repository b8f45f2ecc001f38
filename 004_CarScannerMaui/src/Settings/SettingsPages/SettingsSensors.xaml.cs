using System;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using CarScannerMaui.Utility;

namespace CarScannerMaui.Settings.SettingsPages;

public partial class SettingsSensors : ContentPage
{
	public SettingsSensors()
	{
		InitializeComponent();
    }

    #region Lifecycle

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);

        // Runs on every arrival, back navigation included, so the group buttons are enabled again
        // whenever this page reappears.
        UnlockELement(activityFrame);

        // Only forward navigation may reset the profile below; returning from a pushed page leaves
        // it as it is.
        if (!args.IsForwardNavigation)
            return;

        // A missing key leaves the value null, and the null checks below treat that as false.
        args.NavigationParameters!.TryGetValue("ActiveOnly", out var ao);
        args.NavigationParameters!.TryGetValue("OBDIIOnly", out var oo);

        // Either flag set applies the "default" profile. A present value that is not a bool throws
        // on the cast.
        if ((ao != null && (bool)ao) || (oo != null && (bool)oo))
            MainPage.Current.PidManager.ApplyProfile("default");
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Disables every group button. The sender is made input transparent only when it is a View
    /// with CascadeInputTransparent set.
    /// </summary>
    void LockElement(object sender)
    {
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
    /// <summary>
    /// Mirror of LockElement: re-enables the group buttons and clears input transparency under the
    /// same condition.
    /// </summary>
    void UnlockELement(object sender)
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
    }
    private void btnProfileAll_Tapped(object sender, EventArgs e)
    {
    }
    private void btnProfileActive_Tapped(object sender, EventArgs e)
    {
    }
    private void btnPorilfeDisabled_Tapped(object sender, EventArgs e)
    {
    }

    private void bthSupported_Tapped(object sender, EventArgs e)
    {
    }

    private void btnPriority_Tapped(object sender, EventArgs e)
    {
    }

    private void btnRoles_Tapped(object sender, EventArgs e)
    {
    }

    private void btnCustom_Tapped(object sender, EventArgs e)
    {
    }

    #endregion

}
