using CarScannerMaui.Coding;

namespace CarScannerMaui.Settings.SettingsPages;

// The editor's scanner (the custom coding being edited, the command set) and its bindings to that coding.
public partial class CustomCodingEditor : ContentPage
{
    private CodingScanner Scanner => CodingScanner.Instance;

    protected override void OnAppearing()
    {
        base.OnAppearing();
        BindingContext = Coding;
    }
}
