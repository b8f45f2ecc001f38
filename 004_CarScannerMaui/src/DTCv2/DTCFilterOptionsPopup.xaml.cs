using CarScannerMaui.Settings;
using Microsoft.Maui.Controls;

namespace CarScannerMaui.DTCv2;

public partial class DTCFilterOptionsPopup : ContentView
{
    public DTCFilterOptionsPopup()
    {
        InitializeComponent();
    }

    /// <summary>
    /// The flag ends true, because the false assignment is overwritten at once.
    /// </summary>
    void SettingsButton_Tapped(object sender, EventArgs e)
    {
        var x = new SharedSettings();
        x.BadDTCFilterOn = false;

        x.BadDTCFilterOn = true;
    }
}
