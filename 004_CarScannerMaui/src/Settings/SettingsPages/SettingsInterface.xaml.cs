/*
 * A settings page that opens the main-screen configuration page when its button is tapped and,
 * whenever SupportedLangCultures raises LanguageCultureChanged, reapplies the language stored in
 * SharedSettings.
 */
using CarScannerMaui.Navigation;

namespace CarScannerMaui.Settings.SettingsPages;

public partial class SettingsInterface : ContentPage
{
	public SettingsInterface()
	{
		InitializeComponent();
		// The handler is attached once per page instance, when the page is built.
		SupportedLangCultures.LanguageCultureChanged += OnLanguageCultureChanged;
	}

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
    }

    protected override void OnNavigatedFrom(NavigatedFromEventArgs args)
    {
        base.OnNavigatedFrom(args);
    }

    void OnLanguageCultureChanged(object? sender, EventArgs args)
    {
        SupportedLangCultures.Set(SharedSettings.Instance.Language);
    }

    async void btnMainScreenConfiguration_Tapped(object sender, EventArgs e)
    {
        // Navigates by route name.
        await SettingsRoutes.GoToAsync("SettingsMainScreenConfiguration");
    }
}
