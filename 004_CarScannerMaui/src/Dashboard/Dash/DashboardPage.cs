using System.Collections.ObjectModel;
using CarScannerMaui.Controls;
using CarScannerMaui.Dashboard.DashboardPageTemplates;
using CarScannerMaui.Dashboard.Models;
using CarScannerMaui.Dashboard.ViewModels;
using CarScannerMaui.Dashboard.Views;
using CarScannerMaui.Navigation;
using CarScannerMaui.Navigation.Arguments;
using CarScannerMaui.OBD2.PIDS;
using CarScannerMaui.ViewModels;

namespace CarScannerMaui.Dashboard.Dash;

/// <summary>
/// The landing page AppShell returns to, until the live dashboard (DashboardXamlPage) joins the build: it shows the saved dashboard pages (a default page on first use) in their Dash_* layouts,
/// each slot its tile view (gauge, linear gauge, bar or line chart, text) with its sensors' live values, polled through the reader; prev/next switch pages
/// (wrapping round), the "n/m" label shows the page and opens the page list (add, reorder, delete), the layout button opens the layout selector
/// (DashboardTemplateSelectorPage) whose choice becomes the page's layout, the HUD button shows the dashboard mirrored, and every change is saved.
/// </summary>
public partial class DashboardPage : ContentPage
{
    /// <summary>Set by AppShell when a Pop or PopToRoot returns here; the next Appearing then skips initialisation.</summary>
    public static bool IsReturningFromPop { get; set; }

    private readonly ObservableCollection<BaseDashboardPage> pages = [];
    private readonly ContentView host = new();
    private readonly Label lblPageIdx = new() { StyleId = "lblPageIdx", VerticalTextAlignment = TextAlignment.Center };
    private readonly Button btnLayout = new() { StyleId = "btnLayout", Text = T("Dashboard_ChangeTemplate") };
    private readonly List<(PID Pid, EventHandler<PID> Handler, LiveDataChartModelV2 Model)> subscriptions = [];
    private int currentIdx;

    public DashboardPage()
    {
        Title = "Dashboard";
        var prev = new Button { Text = "<", StyleId = "btnPrev" };
        prev.Clicked += (_, _) => ShowPage(currentIdx - 1);
        var next = new Button { Text = ">", StyleId = "btnNext" };
        next.Clicked += (_, _) => ShowPage(currentIdx + 1);
        var pageIdxTap = new TapGestureRecognizer();
        pageIdxTap.Tapped += (_, _) => Navigation.PushModalAsync(new ContentPage { Content = new PageListPopup(pages) });
        lblPageIdx.GestureRecognizers.Add(pageIdxTap);
        btnLayout.Clicked += (_, _) => ChangeLayout();
        var hud = new Button { Text = T("settingsDashboard_HudMode"), StyleId = "btnHud" };
        hud.Clicked += btnHud_Clicked;
        var bar = new HorizontalStackLayout { Spacing = 8, Children = { prev, lblPageIdx, next, btnLayout, hud } };
        var root = new Grid { RowDefinitions = [new(GridLength.Auto), new(GridLength.Star)], Padding = 4 };
        root.Add(bar, 0, 0);
        hudLayer.Content = host;
        root.Add(hudLayer, 0, 1);
        Content = root;
        pages.CollectionChanged += (_, _) => Save();
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        IsReturningFromPop = false;
        HUDsManager.I.OnPageDisplayed(this);
        if (pages.Count == 0)
            Load();
        if (returningFromEditor)
        {
            returningFromEditor = false;
            Save();
        }
        ShowPage(currentIdx);
    }

    protected override void OnDisappearing()
    {
        Unsubscribe();
        LiveDataPoller.Stop();
        base.OnDisappearing();
    }

    private void Load()
    {
        var models = App.Configuration.Dashboard.Load();
        if (models.Length == 0)
            models = DefaultPages();
        foreach (var model in models)
            pages.Add(BaseDashboardPage.Create(model));
    }

    /// <summary>The first use's pages: engine and speed gauges with four values, then a linear gauge, a bar chart, a line chart and a value.</summary>
    private static DashboardPageModel[] DefaultPages()
    {
        static DashboardItem Item(int idx, int pid, DashboardItemTypes type, double maximum = 100, params int[] more)
        {
            var item = new DashboardItem { Idx = idx, ItemType = type, Maximum = maximum,
                DataSources = [new DashboardItemDataSource { PID_Id = pid }, .. more.Select(p => new DashboardItemDataSource { PID_Id = p })] };
            item.ApplyCurrentTheme();
            return item;
        }
        return
        [
            Fill(new Dash_6table().ToModel(), "Engine", Item(0, 0x0C, DashboardItemTypes.GaugeSpeedometer, 8000), Item(1, 0x0D, DashboardItemTypes.GaugeSpeedometer, 240),
                Item(2, 0x05, DashboardItemTypes.WidgetBasic), Item(3, 0x11, DashboardItemTypes.WidgetBasic), Item(4, 0x04, DashboardItemTypes.WidgetBasic), Item(5, 0x0F, DashboardItemTypes.WidgetBasic)),
            Fill(new Dash_4table().ToModel(), "Air", Item(0, 0x0B, DashboardItemTypes.LinearGauge, 255), Item(1, 0x11, DashboardItemTypes.HorizontalBar, 100, 0x04),
                Item(2, 0x0C, DashboardItemTypes.Chart, 8000), Item(3, 0x42, DashboardItemTypes.WidgetBasic)),
        ];

        static DashboardPageModel Fill(DashboardPageModel model, string title, params DashboardItem[] items)
        {
            model.Title = title;
            model.Items = [.. items];
            return model;
        }
    }

    private void Save() => DashboardConfirurationHelper.Save(pages.Select(p => p.ToModel()));

    /// <summary>Shows the page at idx (wrapping round at both ends) and polls its sensors.</summary>
    private void ShowPage(int idx)
    {
        if (pages.Count == 0)
            return;
        currentIdx = idx < 0 ? pages.Count - 1 : idx > pages.Count - 1 ? 0 : idx;
        var page = pages[currentIdx];
        Unsubscribe();
        page.ClearResources();
        for (int slot = 0; slot < page.ItemsCount; slot++)
            page.Children.Add(CreateTile(slot, page.PageModel.Items.FirstOrDefault(i => i.Idx == slot)));
        host.Content = null;
        host.Content = page;
        page.Rotate(Height > Width && Width > 0);
        lblPageIdx.Text = $"{currentIdx + 1}/{pages.Count}";
        LiveDataPoller.Poll(subscriptions.Select(s => (IPID)s.Pid).ToList());
    }

    /// <summary>A slot's tile: the tile view for its item's type (gauge, linear gauge, chart, text...) over the item's
    /// view model, one chart model per sensor, each fed with its sensor's live values polled through the reader.</summary>
    private View CreateTile(int slot, DashboardItem? item)
    {
        var view = new BaseDashboardItemView { StyleId = $"tile{slot}" };
        var tap = new TapGestureRecognizer();
        tap.Tapped += (_, _) => OnTileTapped(slot);
        view.GestureRecognizers.Add(tap);
        if (item != null)
            ApplySize(item, view);
        var vm = new DashboardItemViewModel(item ?? new DashboardItem { Idx = slot, ItemType = DashboardItemTypes.Undefined });
        foreach (var source in item?.DataSources ?? [])
        {
            if (source.PID is not PID pid)
                continue;
            var model = new LiveDataChartModelV2 { SelectedPID = pid, DataSourceModel = source };
            model.UseUnitsOf(pid);
            model.Subscribe();
            vm.LiveDataModels.Add(model);
            EventHandler<PID> handler = (_, p) =>
            {
                double v = p.Value;
                Dispatcher.Dispatch(() => source.LastChangedFloatValue = v);
            };
            pid.FloatValueChanged += handler;
            subscriptions.Add((pid, handler, model));
        }
        view.BindingContext = vm;
        return view;
    }

    private void Unsubscribe()
    {
        foreach (var (pid, handler, model) in subscriptions)
        {
            pid.FloatValueChanged -= handler;
            model.Unsubscribe();
        }
        subscriptions.Clear();
    }

    /// <summary>Opens the layout selector for the current page; its tiles go into the chosen layout, which is saved.</summary>
    private async void ChangeLayout()
    {
        if (pages.Count == 0)
            return;
        int idx = currentIdx;
        var current = pages[idx];
        var result = new NavigationResultSource<DashboardTypes?>();
        var selector = new DashboardTemplateSelectorPage();
        selector.ApplyQueryAttributes(new Dictionary<string, object> { ["args"] = new DashboardTemplateSelectorPageNavigationArgs(current.DashboardType, current.PageModel.Items.Select(i => i.Idx + 1).DefaultIfEmpty(0).Max(), result) });
        await Navigation.PushAsync(selector);
        if (await result.Task is not { } type || type == current.DashboardType || pages.ElementAtOrDefault(idx) != current)
            return;
        var model = current.ToModel();
        model.Template = BaseDashboardPage.ForType(type).GetType().Name;
        current.ClearResources();
        pages[idx] = BaseDashboardPage.Create(model);
        ShowPage(idx);
    }
}
