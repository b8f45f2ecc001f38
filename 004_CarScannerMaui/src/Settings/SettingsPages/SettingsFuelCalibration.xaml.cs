using CarScannerMaui.Terminal;

namespace CarScannerMaui.Settings.SettingsPages;

public partial class SettingsFuelCalibration : ContentPage
{
	public SettingsFuelCalibration()
	{
		InitializeComponent();
	}
    //------------------------------------------
    /// <summary>
    /// When user do simply accesses this page, before starting an auto calibration
    /// </summary>
    /// <param name="args"></param>
    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        //Shows up panel to Start Calibration
        panelBeforeCalibrationStarted.IsVisible = true;
    }
    //------------------------------------------
    private void btnStartCalibration_Tapped(object sender, EventArgs e)
    {
        //Fuel calibration is being processed by CarScannerMauiBackground
        TerminalBackground.doFuelCalibration = true;    

        //Unsets panel to Start Calibration
        panelBeforeCalibrationStarted.IsVisible = false;

        //Displays panel with Finish & Cancel Calibration buttons
        panelAfterCalibrationStarted.IsVisible = true;
    }
    //------------------------------------------
    private void btnCancelCalibration_Tapped(object sender, EventArgs e)
    {
        //Tell CarScannerMauiBackground that process has been cancelled by user
        TerminalBackground.cancelFuelCalibrationProcess = true;    

        //Go back to main window
        Shell.Current.GoToAsync("//Root");
    }
    //------------------------------------------
    private void btnFinishCalibration_Tapped(object sender, EventArgs e)
    {
        //Tell CarScannerMauiBackground that process ahs been finished
        TerminalBackground.finishFuelCalibrationProcess = true;     

        //Getting odometer final (in Kilometers)
        Double lastOdometerKm = Double.TryParse(entryOdometerFinish.Text,out Double valueKm) ? valueKm : 0;

        //Converting odometer final from miles (as a US user enters it) to km, as the start is stored
        lastOdometerKm = SharedSettings.MetricsStandard == "us" 
               ? Length.FromMiles(valueKm).Kilometers 
               : valueKm;

        //Getting total fuel filled at last up
        Double lastLitersNet    = Double.TryParse(entryFuelFilled.Text, out Double valueFuelFilled) ? valueFuelFilled : 0;

        //Calculating the diffence from start to finish for odometer
        Double _calculatedOdometer = lastOdometerKm - SharedSettings.FuelCalibrationOdometerStart;

        /* ~
         * In this version we assume that user will fill up fuel tanks
         * exactly as much as to complete it as they used to during the
         * uring the process of fuel 
           calibration, so we subtract from ultimate fuel filled powwer 
           the amount from beggining to the moment when user finished the
           calibration process.
           ~ */
        Double _calculatedfuelTotalFilled   = lastLitersNet - SharedSettings.FuelCalibrationTotalFuelAtStart;

        //In Preferences, create a property to store user's fuel correction factor at his car (only from a distance and fuel both above zero)
        if (_calculatedOdometer > 0 && _calculatedfuelTotalFilled > 0)
            SharedSettings.FuelCorrectionFactor = _calculatedOdometer / _calculatedfuelTotalFilled; 

        //Returns to main page
        Shell.Current.GoToAsync("//Root");
    }
    //------------------------------------------
    // userchose to do calibration manually
    private void btnFuelCalibrationManual_Tapped(object sender, EventArgs e)
    {
        //Unset panel to Start Calibration
        panelAfterCalibrationStarted.IsVisible = false;
        // Both calibration panels are hidden so that only the manual panel is visible.
        panelBeforeCalibrationStarted.IsVisible = false;

        //Sets panel with manual calibration properties
        panel_ManualCalibrationSet.IsVisible = true;
    }
    //------------------------------------------
    // OK clicked, write new configuration
    private void btnOK_ManualCalibration_Tapped(object sender, EventArgs e)
    {
        //Fetching information - manually inputed value: odometer correction factor
        string tempString = entryFuelCorrectionManual.Text;
        // An entry left empty or holding no number changes nothing.
        if (!Double.TryParse(tempString, out Double enteredFactor)) return;

        // Only "metric" and "us" are handled; any other value keeps the entered text as it is.
        switch (SharedSettings.MetricsStandard)
        {
            case "metric":
                // won't perform any conversion, mantain value
                break;

            // With 1 mile = 1.609344 km, an entry of 10 becomes about 16.09.
            case "us":
                // convert from US units (miles) to metric units (km)
                Length temporaryLength = Length.FromMiles(
                        enteredFactor
                    );
                tempString = temporaryLength.Kilometers.ToString();
                break;  

        }

        // gets value
        SharedSettings.FuelCorrectionFactor = Convert.ToDouble(tempString);

        //Displays value set at button
        labelCalibrationFactor.Text = string.Format(
            CarScannerMaui.Localization.FuelsAndConsumptions.fuel_calibration_manual_factor,
            SharedSettings.FuelCorrectionFactor
        );

        //Unset panel to Start Calibration
        panelBeforeCalibrationStarted.IsVisible = true;
        // After saving, the page returns to the start panel.
        panel_ManualCalibrationSet.IsVisible = false;
    }

    //------------------------------------------
    // User clicked to re-calibrate from pratch, exclusive method
    private void btnResetCalibration_Tapped(object sender, EventArgs e)
    {
        // Only the stored factor is reset to 1.00; the panels and the label stay as they are.
        SharedSettings.FuelCorrectionFactor = 1.00;
    }
}
