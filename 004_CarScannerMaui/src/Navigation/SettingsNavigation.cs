using CarScannerMaui.Settings.SettingsPages;
using CommunityToolkit.Maui.Alerts;

namespace CarScannerMaui.Navigation
{
    /// <summary>Where a navigation goes: a route of a section, with its query values.</summary>
    public static class AppNavigationViewModel
    {
        public sealed record Destination(string Key, string Section, string Page, IDictionary<string, object> Parameters);
    }

    public static partial class AppNavigation
    {
        /// <summary>A destination: the route key, its section, the page that asks, and the values handed to the page.</summary>
        public static AppNavigationViewModel.Destination Definition(string key, string section, string page, IDictionary<string, object>? parameters = null) =>
            new(key, section, page, parameters ?? new Dictionary<string, object>());

        /// <summary>Goes to the destination's route on the shell; a route nobody registered shows a toast.</summary>
        public static async void Go(AppNavigationViewModel.Destination destination)
        {
            await SettingsRoutes.GoToAsync(destination.Key, destination.Parameters);
        }
    }

    /// <summary>
    /// The settings pages' routes: each page under its class name and under the names its callers
    /// use for it, plus the contact-developer routes.
    /// </summary>
    public static class SettingsRoutes
    {
        private static readonly object SyncRoot = new();
        private static readonly HashSet<string> registered = new(StringComparer.Ordinal);

        private static readonly (string Route, Type Page)[] routes =
        {
            (Routes.Settings, typeof(SettingsRootPage)),
            (nameof(SettingsRootPage), typeof(SettingsRootPage)),
            (nameof(SettingsConnection), typeof(SettingsConnection)),
            (nameof(SettingsConnectionCompatibility), typeof(SettingsConnectionCompatibility)),
            (nameof(SettingsELMFailPage), typeof(SettingsELMFailPage)),
            (nameof(SettingsInterface), typeof(SettingsInterface)),
            (nameof(SettingsUnits), typeof(SettingsUnits)),
            (nameof(ContactDeveloperChooseQuestionPage), typeof(ContactDeveloperChooseQuestionPage)),
            (nameof(ContactDeveloperAnswerPage), typeof(ContactDeveloperAnswerPage)),
            (nameof(ContactDeveloperFormPage), typeof(ContactDeveloperFormPage)),
            (nameof(SettingsMainScreenConfiguration), typeof(SettingsMainScreenConfiguration)),
            (nameof(MainView.MainPageButtons.GeneralSettings), typeof(SettingsRootPage)),
            (nameof(MainView.MainPageButtons.ExecuteCommand), typeof(Pages.TerminalPage)),
            ("SettingsFuelPage", typeof(SettingsFuelRate)),
            (nameof(SettingsFuelCalibration), typeof(SettingsFuelCalibration)),
            ("SettingsInfoPage", typeof(SettingsInfo)),
            (nameof(MainView.MainPageButtons.AppInformation), typeof(SettingsInfo)),
            ("ConnectionSettingsPage", typeof(SettingsConnection)),
            (nameof(Pages.FirstTimeConnectionPage), typeof(Pages.FirstTimeConnectionPage)),
            ("SettingsVehicleOptionsPage", typeof(SettingsVehicleOptions)),
            ("SettingsBackupPage", typeof(SettingsBackupPage)),
            ("SettingsAbrpPage", typeof(SettingsAbrp)),
            (nameof(SettingsAbrpPidsPage), typeof(SettingsAbrpPidsPage)),
            ("SettingsTerminalPage", typeof(Pages.TerminalPage)),
            ("SettingsBuyPage", typeof(Pages.PurchasePage)),
            ("SettingsSubscriptionsPage", typeof(Pages.PurchasePage)),
            ("contactDeveloperMenu", typeof(ContactDeveloperChooseQuestionPage)),
            ("contactDeveloperChooseQuestion", typeof(ContactDeveloperChooseQuestionPage)),
            ("contactDeveloperAnswer", typeof(ContactDeveloperAnswerPage)),
            ("defaultContactDeveloperQuestion", typeof(ContactDeveloperFormPage)),
            ("SettingsConnectionProfilesPage", typeof(BrandSelectorPage)),
            (nameof(ProfileSelectorPage), typeof(ProfileSelectorPage)),
            ("SettingsMyCarsPage", typeof(SettingsGarage)),
            ("SettingsECUInfoPage", typeof(Pages.EcuInfoPage)),
            ("SettingsCodingFunctionsPage", typeof(Coding.PagesV2.CodingModeSelectionV2)),
            ("SettingsAdvancedELM327Configuration", typeof(SettingsConnectionELM327Advanced)),
            ("SettingsAdvancedInitializationConfiguration", typeof(SettingsConnectionInit)),
            ("SettingsAdvancedOptimizations", typeof(SettingsConnectionOptimizations)),
            (nameof(BTDeviceSelectorPage), typeof(BTDeviceSelectorPage)),
            (nameof(BTLEDeviceSelectorPage), typeof(BTLEDeviceSelectorPage)),
            ("SettingsPage", typeof(SettingsRootPage)),
            ("SettingsDashboardPage", typeof(SettingsDashboard)),
            ("SettingsCustomCodingsPage", typeof(SettingsCustomCodingsListPage)),
            (nameof(CustomCodingEditor), typeof(CustomCodingEditor)),
            ("SettingsSensorsPage", typeof(SettingsSensors)),
        };

        /// <summary>Registers the routes once (Routing.RegisterRoute is global).</summary>
        public static void Register()
        {
            lock (SyncRoot)
            {
                foreach (var (route, page) in routes)
                {
                    if (registered.Add(route))
                        Routing.RegisterRoute(route, page);
                }
            }
        }

        public static bool IsRegistered(string route)
        {
            lock (SyncRoot)
                return registered.Contains(route);
        }

        /// <summary>Goes to a registered route on the shell; an unknown route (a page not built yet) shows a toast instead.</summary>
        public static async Task GoToAsync(string route, IDictionary<string, object>? parameters = null)
        {
            if (!IsRegistered(route) || Shell.Current is null)
            {
                UserControls.ToastHelper.DisplayToast(string.Format(Localization.GetTranslation("settings_PageNotAvailable"), route));
                return;
            }
            if (parameters is { Count: > 0 })
                await Shell.Current.GoToAsync(route, true, new Dictionary<string, object>(parameters));
            else
                await Shell.Current.GoToAsync(route, true);
        }
    }

    /// <summary>Opens a settings page from the settings hub.</summary>
    public static class SettingsPageNavigationExtensions
    {
        /// <summary>
        /// Pushes a new TPage on the page's navigation stack. group is the entry's group in the hub
        /// (it does not change where the entry goes); param is handed to the page as the query value
        /// "NavigationParam" when the page takes query values.
        /// </summary>
        public static async void SwitchTo<TPage>(this Page page, int group, object? param = null) where TPage : Page
        {
            var target = (Page)(App.ServiceProvider != null
                ? Microsoft.Extensions.DependencyInjection.ActivatorUtilities.GetServiceOrCreateInstance(App.ServiceProvider, typeof(TPage))
                : Activator.CreateInstance(typeof(TPage))!);
            if (param != null && target is IQueryAttributable attributable)
                attributable.ApplyQueryAttributes(new Dictionary<string, object> { ["NavigationParam"] = param });
            await page.Navigation.PushAsync(target);
        }

        /// <summary>Opens the hub entry whose page is known only by its route (a page built elsewhere).</summary>
        public static async void SwitchTo(this Page page, string route, int group) => await SettingsRoutes.GoToAsync(route);
    }
}
