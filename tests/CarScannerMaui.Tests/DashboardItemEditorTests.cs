using CarScannerMaui.Dashboard;
using CarScannerMaui.Dashboard.DashboardPageTemplates;
using CarScannerMaui.Dashboard.ItemEditor;
using CarScannerMaui.Dashboard.Models;
using CarScannerMaui.Dashboard.ViewModels;
using CarScannerMaui.Dashboard.Views;
using CarScannerMaui.Navigation.Arguments;
using Microsoft.Maui.Controls;

namespace CarScannerMaui.Tests;

public class DashboardItemEditorTests
{
    public DashboardItemEditorTests() => AppEnvironment.Ensure();

    [Fact]
    public void Title_and_range_typed_in_the_editor_reach_the_page_model_the_dashboard_saves()
    {
        var page = BaseDashboardPage.Create(new DashboardPageModel { DashboardType = DashboardTypes.Sixtable, ItemsCount = 6,
            Items = [new DashboardItem { Idx = 0, ItemType = DashboardItemTypes.WidgetBasic, Maximum = 100 }] });
        // The tile wraps the page's own item, so the editor's changes land in the page model.
        var tile = new BaseDashboardItemView { BindingContext = new DashboardItemViewModel(page.PageModel.Items[0]) };
        var editor = new DashboardItemEditorPage();
        editor.ApplyQueryAttributes(new Dictionary<string, object> { ["args"] = new DashboardItemEditorPageNavigationArgs(tile, [page], 0) });

        var title = (SectionTitle)editor.FindByName<DashboardItemEditorSection>("btnTitle").Section!;
        // The override box is checked before the title is typed, as a user would do it.
        title.FindByName<CheckBox>("checkOverrideName").IsChecked = true;
        title.FindByName<Entry>("entryTitle").Text = "Coolant";
        var range = (SectionValueAndUnits)editor.FindByName<DashboardItemEditorSection>("btnValueAndUnits").Section!;
        range.FindByName<Entry>("entryMinimum").Text = "10";
        range.FindByName<Entry>("entryMaximum").Text = "130";

        // ToModel builds what the dashboard saves, so the typed values must already be there.
        var saved = page.ToModel().Items.Single(i => i.Idx == 0);
        Assert.Equal(("Coolant", 10d, 130d), (saved.Title, saved.Minimum, saved.Maximum));
    }
}
