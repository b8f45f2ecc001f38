/*
 * Desktop page that forwards gateway info and code-validation results to its view model, and calls
 * Disconnect when the user leaves by either back path.
 */
using FeatureInstaller.Resources.Localization;
using FeatureInstaller.ViewModels;
using FeatureInstallerLib;
using RemoteCloudContracts;

namespace FeatureInstaller.Pages.Desktop;

public partial class MainPage
{
    private readonly MainViewModel _vm;
        
    public MainPage(MainViewModel vm)
    {
        InitializeComponent();
        // The same view model serves the XAML bindings and these handlers.
        BindingContext = _vm = vm;
    }
    
    protected override bool OnBackButtonPressed()
    {
        _vm.Disconnect();
        return base.OnBackButtonPressed();
    }

    internal void SetGatewayInfo(GatewayInfo info)
    {
        _vm.SetGatewayInfo(info);
    }

    internal void SetCodeResult(string code, ValidateCodeResult? result)
    {
        _vm.SetCodeResult(code, result);
    }

    private async void OnBackButton_OnClicked(object? sender, EventArgs e)
    {
        // Here the page is popped before Disconnect runs, the reverse of OnBackButtonPressed.
        await Navigation.PopAsync();
        _vm.Disconnect();
    }

    private void OnExit_OnClicked(object? sender, EventArgs e)
    {
        // Ends the process with code 0 without calling Disconnect.
        Environment.Exit(0);
    }
}
