using CarScannerMaui.Common;
using CarScannerMaui.Crash;
using CarScannerMaui.Dashboard.Dash;
using CarScannerMaui.Navigation;
using CarScannerMaui.Settings;

namespace CarScannerMaui;

/// <summary>
/// The application: its services, the window and the first page, navigation from code, the
/// app-resumed signal and the shared settings and strings. The first page is, in order: a pending
/// crash report (CrashPage), the EULA until the agreed text's hash matches, the welcome wizard
/// until it is done, then the main page (AppShell with the main screen, SimpleMainPage).
/// </summary>
public partial class App : Application
{
    public App()
    {
        Instance = this;
        InitializeComponent();
        // The car stored as selected in the garage is the current car from the start.
        if (Garage.database.database.get_last_selected_car().Result is { } car)
            (Profile.CurrentProfile ??= new Profile()).Car = new ProfileCar(car);
        DriveCyclesV2.TripRecorderFeed.Start();
        // The version, build and market written into a crash report are read once, while the app is sound.
        Common.ExceptionUtils.CacheCrashMetadata();
    }

    /// <summary>The app's services (set by the platform head once the MauiApp is built).</summary>
    public static IServiceProvider ServiceProvider { get; set; }

    public static App? Instance { get; private set; }

    public new static App Current => (App)Application.Current!;

    public static SharedSettings Settings => SharedSettings.Instance;

    /// <summary>The adapter reader (one for the app) as the pages reach it.</summary>
    public static OBD2.OBDReader OBDReader => OBD2.OBDReader.Instance;

    /// <summary>The reader's request queue as the pages hand it their requests.</summary>
    public static OBD2.OBDService OBDService => OBD2.OBDService.Instance;

    public static AppLocalizer Localizer { get; } = new();

    public static bool IsLightTheme => SharedSettings.Instance.ThemeName == Themes.Light;

    /// <summary>Raised when the platform brings the app back to the foreground.</summary>
    public event EventHandler? AppResumed;

    public void RaiseOnAppResumed() => AppResumed?.Invoke(this, EventArgs.Empty);

    protected override Window CreateWindow(IActivationState? activationState)
    {
        AppRouteRegistry.RegisterRoutes();
        var page = CreateFirstPage();
        NavigationBarThemeManager.Apply(page);
        return new Window(page);
    }

    /// <summary>Shows the page the start order asks for now (after the EULA or the wizard changed it).</summary>
    public void ShowFirstPage()
    {
        var page = CreateFirstPage();
        NavigationBarThemeManager.Apply(page);
        if (Windows.Count > 0)
            Windows[0].Page = page;
        else
            OpenWindow(new Window(page));
    }

    /// <summary>Marks the welcome wizard done, saves the choices and opens the main page.</summary>
    public void CompleteWelcomeWizard()
    {
        SharedSettings.Instance.WelcomeCompleted = true;
        SharedSettings.Instance.Save();
        ShowFirstPage();
    }

    private static Page CreateFirstPage()
    {
        if (CrashTracker.HasPendingReport)
            return RoutesResolver.CreatePage(Routes.CrashPage);
        if (!IsEULAAgreed())
            return RoutesResolver.CreatePage(Routes.WelcomePage_EULA);
        if (!SharedSettings.Instance.WelcomeCompleted)
            return RoutesResolver.CreatePage(Routes.WelcomePage_Language);
        return new AppShell(RoutesResolver.CreatePage<Pages.SimpleMainPage>());
    }

    /// <summary>True when the EULA hash stored at agreement matches the packaged EULA text.</summary>
    public static bool IsEULAAgreed() =>
        Preferences.Default.Get(CarScannerMauiPreferences.EULA.ToString(), "") == Utils.HashEULA();

    /// <summary>The page the user sees: the top of the modal stack, else the shell's current page, else the window's page.</summary>
    public static Page? GetCurrentPage()
    {
        var root = Application.Current?.Windows.FirstOrDefault()?.Page;
        if (root == null)
            return null;
        if (root.Navigation.ModalStack.LastOrDefault() is { } modal)
            return modal;
        return root switch
        {
            Shell shell => shell.CurrentPage,
            NavigationPage navigation => navigation.CurrentPage,
            _ => root,
        };
    }

    public Page? CurrentPage => GetCurrentPage();

    public Page? currentPage => GetCurrentPage();

    /// <summary>The current page when it is one of the app's own pages (with the activity frame).</summary>
    public Controls.ContentPagePlus? ContentPage => GetCurrentPage() as Controls.ContentPagePlus;

    /// <summary>The main screen's menu button: the menu page is open, nothing more to do here.</summary>
    public void btnMenu_Clicked(object? sender, EventArgs? e)
    {
    }

    /// <summary>Opens a page of the given type on top of the current one.</summary>
    public async void NavigateToPage(Type pageType)
    {
        var page = (Page)(ServiceProvider != null
            ? Microsoft.Extensions.DependencyInjection.ActivatorUtilities.GetServiceOrCreateInstance(ServiceProvider, pageType)
            : Activator.CreateInstance(pageType)!);
        var navigation = Shell.Current?.Navigation ?? Windows.FirstOrDefault()?.Page?.Navigation;
        if (navigation != null)
            await navigation.PushAsync(page);
    }

    /// <summary>A message with an OK button on the current page.</summary>
    public static Task Alert(string message) =>
        GetCurrentPage()?.DisplayAlertAsync(AppFullName, message, AppResources.Ok) ?? Task.CompletedTask;

    private static string AppFullName => AppResources.AppFullName;
}

/// <summary>The strings and culture the pages ask of App.Localizer.</summary>
public sealed class AppLocalizer
{
    public string Back_txt => Localization.GetTranslation("Back");
    public string Next_txt => Localization.GetTranslation("Next");
    public string BTResponse_txt => Localization.GetTranslation("BTResponse");
    public string NoResponse_txt => Localization.GetTranslation("NoResponse");

    /// <summary>Applies the language the user chose (the system's when Auto).</summary>
    public void SetPreferredUICulture() => LocalizationManager.Current.ApplySavedLanguage();
}
