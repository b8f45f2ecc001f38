using CarScannerMaui.Coding.MQB.Adaptations;

namespace CarScannerMaui.Pages;

/// <summary>The login code page (route Coding_PasswordEdit): OK stores the code typed and goes back.</summary>
public partial class Coding_PasswordEdit : ContentPage
{
    public Coding_PasswordEdit()
    {
        InitializeComponent();
    }

    private void btnOK_Clicked(object? sender, EventArgs e)
    {
        MQBAdaptationService.LoginCode = entryLoginCode.Text?.Trim() ?? "";
        this.NavigateBack();
    }
}
