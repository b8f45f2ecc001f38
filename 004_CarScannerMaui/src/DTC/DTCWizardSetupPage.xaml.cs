/*
 * Lets the user pick how fault codes are read or cleared, then opens the results page with the
 * matching requests. The wizard mode arrives through the query and sets the page title in
 * OnNavigatedTo; a mode other than Read or Clear shows an error title and hides Start. Start
 * builds the request list from DTCPageMode and navigates with "Mode" and "Commands", the keys the
 * results page reads. The Profile and Advanced radio buttons are kept exclusive by their tap
 * handlers, which size the detail labels with LowFontSize for Profile and BaseFontSize for
 * Advanced; the slider sets BaseFontSize and stores it in settings.
 */
using CarScannerMaui.Controls;
using CarScannerMaui.DTC;
using CarScannerMaui.Settings;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Primitives;
using System.Dynamic;

using LocRes = CarScannerMaui.Localizations.Langs.ResDTCWizardSetupPage;

namespace CarScannerMaui.DTC;

public partial class DTCWizardSetupPage : AutoAdjustableContentPage, IQueryAttributable
{
    /// <summary>
    /// Set only through SetupMode; OnNavigatedTo and btnStart_Clicked branch on it.
    /// </summary>
    private DTCWizardSetupModes _mode;
	public DTCWizardSetupPage()
	{
		InitializeComponent();
	}

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        DTCWizardSetupModes mode = (DTCWizardSetupModes)query["Mode"];
        SetupMode = mode;
    }

    /// <summary>
    /// Write-only; the value is read back through _mode.
    /// </summary>
    public DTCWizardSetupModes SetupMode
    {
        set
        {
            _mode = value;
        }
    }

	protected override void OnNavigatedTo(NavigatedToEventArgs args)
	{
        base.OnNavigatedTo(args);

        // Shown again on each navigation, since the default case below hides it.
        btnStart.IsVisible = true;
        switch (_mode)
        {
            case DTCWizardSetupModes.Read:
                labelTitle.Text = LocRes.readTitle;
                break;
            case DTCWizardSetupModes.Clear:
                labelTitle.Text = LocRes.clearTitle;
                break;
            default:
                labelTitle.Text = Localizations.Langs.ResErrors.strError;
                btnStart.IsVisible = false;
                break;
        }
    }

    protected override void OnSizeAllocated(double width, double height)
    {
        base.OnSizeAllocated(width, height);

        // After a resize, the Advanced choice keeps its labels at BaseFontSize.
        if(rbAdvanced.IsChecked)
        {
            labelBrandAndProfile.FontSize =
                panelProfileWarning.FontSize =
                labelVariantDescription.FontSize = 
                BaseFontSize;
        }
    }

    private void sliderSettings_ValueChanged(object sender, Microsoft.Maui.Controls.ValueChangedEventArgs e)
    {
        // The width cap applies only when the sender is an Entry, e.g. a 400-wide page gives 350.
        Entry? entry = sender is Entry ? sender as Entry : null;
        // Convert.ToInt32 rounds to the nearest integer, halves to even, e.g. 14.5 → 14.
        BaseFontSize = Convert.ToInt32(e.NewValue);
        if (entry != null)
        {
            double maxStackWidth = Width - 50;
            entry.MaximumWidthRequest = maxStackWidth;
        }

        // The save result is discarded, so a failed store leaves only the in-memory size changed.
        _ = SharedSettings.AppSettings.TrySet(SharedSettings.BaseFont, BaseFontSize);
    }

    private void btnStart_Clicked(object sender, EventArgs e)
    {
        switch (_mode)
        { 
            case DTCWizardSetupModes.Read:
                StartRead();
                break;
            case DTCWizardSetupModes.Clear:
                StartClear();
                break;
            default:
                // An unknown mode does nothing, matching the hidden Start button.
                return;
        }
    }

    private void StartRead()
    {
        // Advanced sends fourteen read requests, Profile the profile's PIDs, any other mode the
        // three requests 03, 07 and 0A.
        DTCWizardSetupPage.DTCMode mode = DTCPageMode;

        OBD2.OBDReader obdReader = KeepAlive.evo.OBDReader;

        var commands = mode == DTCWizardSetupPage.DTCMode.Advanced
            ? MainPage.createRequestForPIDs([
                new OBD2.MODE03(obdReader.OBDProtocol),
                    new OBD2.MODE1CGMS(obdReader.OBDProtocol),
                    new OBD2.MODE1C08(obdReader.OBDProtocol),
                    new OBD2.MODE03B(obdReader.OBDProtocol),
                    new OBD2.MODE07(obdReader.OBDProtocol),
                    new OBD2.MODE07BMW(obdReader.OBDProtocol),
                    new OBD2.MODE071C08(obdReader.OBDProtocol),
                    new OBD2.MODE17BMW(obdReader.OBDProtocol),
                    new OBD2.MODE18BMW(obdReader.OBDProtocol),
                    new OBD2.MODE19MERC(obdReader.OBDProtocol),
                    new OBD2.MODE19F(obdReader.OBDProtocol),
                    new OBD2.MODE19PFMUT(obdReader.OBDProtocol),
                    new OBD2.MODE0A(obdReader.OBDProtocol),
                    new OBD2.MODE18EEPADV(obdReader.OBDProtocol)])
            : mode == DTCWizardSetupPage.DTCMode.Profile
                ? MainPage.createRequestForPIDs(DTCWizardProfileUtils.GetOBDPIDs())
                : MainPage.createRequestForPIDs([
                    new OBD2.MODE03(obdReader.OBDProtocol),
                    new OBD2.MODE07(obdReader.OBDProtocol),
                    new OBD2.MODE0A(obdReader.OBDProtocol)]);

        var sett = new Dictionary<string, object>
        {
            ["Mode"] = mode,
            ["Commands"] = commands
        };

        // The results page treats the run as a clear only when some command text starts with 04,
        // 14 or 31, not by the mode passed here.
        _ = Shell.Current.GoToAsync($"{nameof(DTCWizardResultsPage)}", false, sett);
    }

    private void StartClear()
    {
        DTCWizardSetupPage.DTCMode mode = DTCPageMode;

        OBD2.OBDReader obdReader = KeepAlive.evo.OBDReader;

        // Advanced sends nine clear requests; Profile and any other mode fall to the two requests
        // 04 and 08.
        var commands = mode == DTCWizardSetupPage.DTCMode.Advanced
            ? MainPage.createRequestForPIDs([
                new OBD2.MODE04(obdReader.OBDProtocol),
                    new OBD2.MODE1CDMS(obdReader.OBDProtocol),
                    new OBD2.MODE1C04(obdReader.OBDProtocol),
                    new OBD2.MODE04BMW(obdReader.OBDProtocol),
                    new OBD2.MODE08(obdReader.OBDProtocol),
                    new OBD2.MODE08BMW(obdReader.OBDProtocol),
                    new OBD2.MODE081C04(obdReader.OBDProtocol),
                    new OBD2.MODE0ABMW(obdReader.OBDProtocol),
                    new OBD2.MODE31DENSO(obdReader.OBDProtocol)])
            : MainPage.createRequestForPIDs([
                new OBD2.MODE04(obdReader.OBDProtocol),
                    new OBD2.MODE08(obdReader.OBDProtocol)]);

        var sett = new Dictionary<string, object>
        {
            ["Mode"] = mode,
            ["Commands"] = commands
        };
        _ = Shell.Current.GoToAsync($"{nameof(DTCWizardResultsPage)}", false, sett);
    }

    #region Mode select

    /// <summary>
    /// Both tap handlers act on the sender alone, so either can serve either button: tapping one
    /// unchecks the other.
    /// </summary>
    private void rbProfile_Tapped(object sender, EventArgs e)
    {
        if(sender == rbProfile)
        {
            rbAdvanced.IsChecked = false;
            labelBrandAndProfile.FontSize =
                panelProfileWarning.FontSize =
                labelVariantDescription.FontSize =
                LowFontSize;
        }
        if(sender == rbAdvanced)
        {
            rbProfile.IsChecked = false;
            labelBrandAndProfile.FontSize =
                panelProfileWarning.FontSize =
                labelVariantDescription.FontSize =
                BaseFontSize;
        }
    }

    private void rbAdvanced_Tapped(object sender, EventArgs e)
    {
        if (sender == rbProfile)
        {
            rbAdvanced.IsChecked = false;
            labelBrandAndProfile.FontSize =
                panelProfileWarning.FontSize =
                labelVariantDescription.FontSize =
                LowFontSize;
        }
        if (sender == rbAdvanced)
        {
            rbProfile.IsChecked = false;
            labelBrandAndProfile.FontSize =
                panelProfileWarning.FontSize =
                labelVariantDescription.FontSize =
                BaseFontSize;
        }
    }

    #endregion
}
