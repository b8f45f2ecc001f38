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
    /// Turns the filter of codes without a text on or off (the store is shared by every
    /// SharedSettings object).
    /// </summary>
    void SettingsButton_Tapped(object sender, EventArgs e)
    {
        var x = new SharedSettings();
        x.BadDTCFilterOn = !x.BadDTCFilterOn;
    }
}
