/*
 * Records whether the user confirmed or cancelled. Each button gives feedback, sets DialogResult
 * and then disables both buttons.
 */
namespace CarScannerMaui.Pages;

using CarScannerMaui.OBD2;

public partial class SpeedTestAdderControl : ContentView
{
    public SpeedTestAdderControl()
    {
        InitializeComponent();
    }

    private void btnOK_Clicked(object sender, EventArgs e)
    {
        this.Feedback();
        DialogResult = true;
        // With both buttons disabled, the first choice cannot be changed by a second click.
        btnCancel.IsEnabled = btnOK.IsEnabled = false;
    }

    private void btnCancel_Clicked(object sender, EventArgs e)
    {
        this.Feedback();
        DialogResult = false;
        btnCancel.IsEnabled = btnOK.IsEnabled = false;
    }
}
