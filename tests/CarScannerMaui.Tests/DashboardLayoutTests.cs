using System.Collections.ObjectModel;
using System.Reflection;
using CarScannerMaui.Dashboard;
using CarScannerMaui.Dashboard.Dash;
using CarScannerMaui.Dashboard.DashboardPageTemplates;
using CarScannerMaui.Dashboard.Models;
using CarScannerMaui.PlatformAdapters;
using CarScannerMaui.Settings;
using CarScannerMaui.ViewModels;
using Microsoft.Maui.Controls;

namespace CarScannerMaui.Tests;

[Collection("Shared settings store")]
public class DashboardLayoutTests
{
    public DashboardLayoutTests() => AppEnvironment.Ensure();

    private static object? Call(object target, string method, params object?[] args) =>
        target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)!.Invoke(target, args);

    private static T Field<T>(object target, string name) =>
        (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(target)!;

    [Fact]
    public async Task The_layout_chosen_in_the_selector_becomes_the_current_pages_layout_and_is_saved()
    {
        DashboardConfirurationHelper.Save([new Dash_6table { Title = "Engine" }.ToModel()]);
        var dashboard = new DashboardPage();
        var navigation = new NavigationPage(dashboard);
        Call(dashboard, "OnAppearing");

        Call(dashboard, "ChangeLayout");
        var selector = Assert.IsType<DashboardTemplateSelectorPage>(navigation.CurrentPage);
        var collection = selector.FindByName<CollectionView>("collectionView");
        Assert.Contains(DashboardTypes.ThreeX3, (IEnumerable<DashboardTypes>)collection.ItemsSource);
        collection.SelectedItem = DashboardTypes.ThreeX3;

        // The page's continuation runs off the test's thread: the list holds the new page just before its change
        // event saves it, so the wait is for the save too.
        await WaitUntil(() => Field<ObservableCollection<BaseDashboardPage>>(dashboard, "pages")[0] is Dash_3x3
            && App.Configuration.Dashboard.Load() is [{ Template: nameof(Dash_3x3) }]);
        Assert.Same(dashboard, navigation.CurrentPage);
        var saved = Assert.Single(App.Configuration.Dashboard.Load());
        Assert.Equal((nameof(Dash_3x3), "Engine"), (saved.Template, saved.Title));
    }

    [Fact]
    public void The_HUD_button_mirrors_the_dashboard_and_a_second_press_ends_it_moving_the_traction_on()
    {
        var dashboard = new DashboardPage();
        var hudLayer = Field<ContentView>(dashboard, "hudLayer");
        MainContextViewModel.I.Traction = DrivingTraction.RWD;

        Call(dashboard, "btnHud_Clicked", null, EventArgs.Empty);
        Assert.Equal((-1d, 1d, true), (hudLayer.ScaleX, hudLayer.ScaleY, hudLayer.InputTransparent));

        Call(dashboard, "btnHud_Clicked", null, EventArgs.Empty);
        Assert.Equal((1d, 1d, false), (hudLayer.ScaleX, hudLayer.ScaleY, hudLayer.InputTransparent));
        Assert.False(HUDsManager.I.IsActive);
        Assert.Equal("FWD", Preferences.Default.Get<string?>("SharedSettings.Traction", null));
    }

    [Fact]
    public void Deleting_a_page_in_the_page_list_removes_it_and_renumbers_the_rest_but_keeps_the_last_page()
    {
        var pages = new ObservableCollection<BaseDashboardPage> { new Dash_6table { Title = "A" }, new Dash_4table { Title = "B" }, new Dash_just1 { Title = "C" } };
        var popup = new PageListPopup(pages);

        Call(popup, "DeletePage", pages[1]);
        Assert.Equal(["A", "C"], pages.Select(p => p.Title));
        Assert.Equal([0, 1], pages.Select(p => p.PageIndex));

        Call(popup, "DeletePage", pages[0]);
        Call(popup, "DeletePage", pages[0]);
        Assert.Equal(["C"], pages.Select(p => p.Title));
    }

    [Fact]
    public void A_tile_alarm_sounds_once_per_crossing_after_the_page_has_been_rebuilt()
    {
        var model = new Dash_6table().ToModel();
        model.Items = [new DashboardItem { ItemType = DashboardItemTypes.WidgetBasic, DataSources = [new DashboardItemDataSource { PID_Id = 0x0D }],
            SoundStart = 30, PlaySoundHigh = true, SoundNameHigh = "alarm" }];
        DashboardConfirurationHelper.Save([model]);
        var sounds = DispatchProxy.Create<IPlatformCommonService, SoundService>();
        IPlatformApplication.Current = new Platform(sounds);
        var dashboard = new DashboardPage();
        try
        {
            // Each showing (a visit, an edit) rebuilds the page's tiles.
            for (int i = 0; i < 3; i++)
                Call(dashboard, "OnAppearing");
            var speed = Field<ObservableCollection<BaseDashboardPage>>(dashboard, "pages")[0].PageModel.Items[0].DataSources[0];
            foreach (var v in new[] { 20d, 40, 50, 20, 45 })
                speed.LastChangedFloatValue = v;
            Assert.Equal(["alarm", "alarm"], ((SoundService)(object)sounds).Played);
        }
        finally
        {
            Call(dashboard, "OnDisappearing");
            IPlatformApplication.Current = null;
        }
    }

    /// <summary>The platform's sound player, recording what it is asked to play.</summary>
    public class SoundService : DispatchProxy
    {
        public List<string> Played { get; } = [];

        protected override object? Invoke(MethodInfo? method, object?[]? args)
        {
            if (method?.Name == nameof(IPlatformCommonService.PlaySound))
                Played.Add((string)args![0]!);
            return null;
        }
    }

    private sealed class Platform(IPlatformCommonService sounds) : IPlatformApplication, IServiceProvider
    {
        public IServiceProvider Services => this;
        public IApplication Application => null!;
        public object? GetService(Type type) => type == typeof(IPlatformCommonService) ? sounds : null;
    }

    private static async Task WaitUntil(Func<bool> done)
    {
        for (int i = 0; i < 100 && !done(); i++)
            await Task.Delay(20);
        Assert.True(done());
    }
}
