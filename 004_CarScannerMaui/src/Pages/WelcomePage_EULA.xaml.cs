namespace CarScannerMaui.Pages;

using CarScannerMaui.Controls;
using static CarScannerMaui.Common.Utils;
using static System.String;
using static Toolkit;

public partial class WelcomePage_EULA : AutoAdjustableContentPage
{
    public WelcomePage_EULA()
    {
        InitializeComponent();
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        if (DesignMode.IsDesignModeEnabled)
            return;

#if WINDOWS
        SetEULARustore();
#else
        SetEULARus();
#endif
    }

    protected override void OnSizeAllocated(double width, double height)
    {
        base.OnSizeAllocated(width, height);

        if( btnAgree.Width == -1 || btnAgree.Height == -1)
            return;
            
#if ANDROID
        page.WidthRequest = 0.9 * page.Width;
#endif

#if IOS || ANDROID
        eulaActivityFrame.HeightRequest = 0.5 * width;
#endif
    }

    private async void btnAgree_Tapped(object sender, EventArgs e)
    {
        this.Feedback();
        var p = Preferences.Default;
        p.Set(CarScannerMauiPreferences.EULA.ToString(), HashEULA());
        App.Instance?.ShowFirstPage();
    }

    private async void btnDisagree_Tapped(object sender, EventArgs e)
    {
        this.Feedback();
        await App.Current?.MainPage?.Navigation.PushAsync(new WelcomePage_AdapterInfo());
    }

    private void SetEULARustore()
    {
        var file = EULA;
        if (IsNullOrEmpty(file))
            return;

        var s = FolderRusstore + file;

        var c = File.ReadAllText(s);

        lbEULA.Text = c;

        lbEULA.SetTranslation();
    }

    private void SetEULARus()
    {
        var file = EULA;
        if (IsNullOrEmpty(file))
            return;

        var m = VBXTextFiles[file];
        var sw = new StreamReader(AssetsAssembly.GetManifestResourceStream(m));
        var eulaContent = sw.ReadToEnd();

        lbEULA.Text = eulaContent;

        lbEULA.SetTranslation();
    }
}
