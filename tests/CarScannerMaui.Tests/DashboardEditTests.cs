using CarScannerMaui.Dashboard;
using CarScannerMaui.Dashboard.Dash;
using CarScannerMaui.Dashboard.Models;
using Microsoft.Maui.Graphics;

namespace CarScannerMaui.Tests;

public class DashboardEditTests
{
    public DashboardEditTests() => AppEnvironment.Ensure();

    [Fact]
    public void Apply_to_reaches_the_chosen_pages_and_with_same_type_only_the_source_kind()
    {
        var source = new DashboardItem { ItemType = DashboardItemTypes.WidgetBasic, BackgroundColor = Colors.Navy, ValueFontSize = 30 };
        // A local factory, so each page gets its own item instances.
        DashboardPageModel Page() => new()
        {
            Items = [new DashboardItem { ItemType = DashboardItemTypes.WidgetBasic }, new DashboardItem { ItemType = DashboardItemTypes.Chart }],
        };
        var current = Page();
        var other = Page();

        // With colours only and same type only, just the WidgetBasic tile turns Navy. The Chart
        // tile keeps the default colour, and no font size changes.
        DashboardPage.ApplyStyle(source, [current], colorsOnly: true, sameTypeOnly: true);
        Assert.Equal([Colors.Navy.ToArgbHex(), new DashboardItem().BackgroundColor.ToArgbHex()], current.Items.Select(i => i.BackgroundColor.ToArgbHex()));
        Assert.NotEqual(30d, current.Items[0].ValueFontSize);

        // Every type on both pages now gets the colour and the font size 30.
        DashboardPage.ApplyStyle(source, [current, other], colorsOnly: false, sameTypeOnly: false);
        Assert.All(current.Items.Concat(other.Items), i => Assert.Equal((Colors.Navy.ToArgbHex(), 30d), (i.BackgroundColor.ToArgbHex(), i.ValueFontSize)));
    }
}
