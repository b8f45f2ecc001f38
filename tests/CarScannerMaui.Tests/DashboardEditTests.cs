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
        DashboardPageModel Page() => new()
        {
            Items = [new DashboardItem { ItemType = DashboardItemTypes.WidgetBasic }, new DashboardItem { ItemType = DashboardItemTypes.Chart }],
        };
        var current = Page();
        var other = Page();

        DashboardPage.ApplyStyle(source, [current], colorsOnly: true, sameTypeOnly: true);
        Assert.Equal([Colors.Navy.ToArgbHex(), new DashboardItem().BackgroundColor.ToArgbHex()], current.Items.Select(i => i.BackgroundColor.ToArgbHex()));
        Assert.NotEqual(30d, current.Items[0].ValueFontSize);

        DashboardPage.ApplyStyle(source, [current, other], colorsOnly: false, sameTypeOnly: false);
        Assert.All(current.Items.Concat(other.Items), i => Assert.Equal((Colors.Navy.ToArgbHex(), 30d), (i.BackgroundColor.ToArgbHex(), i.ValueFontSize)));
    }

    [Fact]
    public void A_value_past_a_threshold_is_in_its_warning_and_alarm_zone()
    {
        var item = new DashboardItem
        {
            HighWarningValueChangeColor = true, HighWarningValueStart = 100,
            LowWarningValueChangeColor = true, LowWarningValueStart = 50,
            PlaySoundHigh = true, SoundStart = 100,
        };
        // The limits themselves are normal; no low sound is set.
        Assert.Equal([0, 0, 1, -1], new[] { 100d, 50, 110, 40 }.Select(v => DashboardPage.WarningZone(item, v)));
        Assert.Equal([0, 1, 0], new[] { 100d, 110, 5 }.Select(v => DashboardPage.SoundZone(item, v)));
        // High wins where the zones overlap.
        item.LowWarningValueStart = 120;
        Assert.Equal(1, DashboardPage.WarningZone(item, 110));
        item.HighWarningValueChangeColor = false;
        Assert.Equal(-1, DashboardPage.WarningZone(item, 110));
    }
}
