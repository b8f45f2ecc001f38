namespace CarScannerMaui.Pages;

using CarScannerMaui.Controls;
using Microsoft.Maui.Controls;
using static Toolkit;

public partial class WelcomePage_AdapterInfo : AutoAdjustableContentPage
{
    public WelcomePage_AdapterInfo()
    {
        InitializeComponent();
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        if (DesignMode.IsDesignModeEnabled)
            return;

        WelcomePageInstance = this;
    }

    protected override void OnSizeAllocated(double width, double height)
    {
        base.OnSizeAllocated(width, height);

        if( btnNext.Width == -1 || btnNext.Height == -1)
            return;
            
#if ANDROID
        page.WidthRequest = 0.9 * page.Width;
#endif
    }

    private async void btnNext_Tapped(object sender, EventArgs e)
    {
        this.Feedback();
        await App.Current?.MainPage?.Navigation.PushAsync(new WelcomePage_EULA());
    }

    private async void btnOpenInfo_Tapped(object sender, EventArgs e)
    {
        this.Feedback();
        await LauncherLaunchUriAsync(@"https://vendor.example/cs/CarScanner.html#Adapters");
    }
}
