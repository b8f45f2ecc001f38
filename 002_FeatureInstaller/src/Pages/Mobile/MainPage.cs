/*
 * Code-behind for the mobile main page: it binds the injected view model, passes gateway info and
 * code-validation results from outside callers on to it, and disconnects it when the user leaves
 * by either back route.
 */
using FeatureInstaller.ViewModels;
using FeatureInstaller.Resources.Localization;

namespace FeatureInstaller.Pages.Mobile;

public partial class MainPage
{
    private readonly MainViewModel _vm;

    public MainPage(MainViewModel vm)
    {
        InitializeComponent();
        // The same instance is kept in the field and used as the binding context.
        BindingContext = _vm = vm;
    }

    protected override bool OnBackButtonPressed()
    {
        // 연결을 명시적으로 중단 후 페이지를 닫습니다.
        _vm.Disconnect();
        return base.OnBackButtonPressed();
    }


    // =====================================================================
    // 외부 호출 API
    // =====================================================================

    /// <summary>
    /// gateway에서 받은 정보를 전달합니다.
    /// </summary>
    internal void SetGatewayInfo(FeatureInstallerLib.GatewayInfo info)
    {
        _vm.SetGatewayInfo(info);
    }

    /// <summary>
    /// 코드 검증 결과를 VM에 전달합니다.
    /// </summary>
    internal void SetCodeResult(string code, RemoteCloudContracts.ValidateCodeResult result)
    {
        _vm.SetCodeResult(code, result);
    }

    
    private async void OnBackButton_OnClicked(object? sender, EventArgs e)
    {
        // The page is popped first and then disconnected, the reverse of the hardware back path.
        await Navigation.PopAsync();
        _vm.Disconnect();
    }

    private void OnExit_OnClicked(object? sender, EventArgs e)
    {
        // Ends the whole process with exit code 0, without navigating or calling Disconnect.
        Environment.Exit(0);
    }
}
