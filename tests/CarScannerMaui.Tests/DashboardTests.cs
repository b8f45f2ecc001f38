using CarScannerMaui.Controls;
using CarScannerMaui.Dashboard;
using CarScannerMaui.Dashboard.DashboardPageTemplates;
using CarScannerMaui.Dashboard.Models;
using System.Collections.ObjectModel;
using System.Reflection;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace CarScannerMaui.Tests;

/// <summary>
/// Each test first ensures the shared app environment.
/// </summary>
public class DashboardTests
{
    public DashboardTests() => AppEnvironment.Ensure();

    [Fact]
    public void Saved_pages_load_back_with_their_layout_tiles_and_settings()
    {
        // The non-default index and gradient point check that fields beyond the type and sensor
        // survive the save.
        var gauge = new DashboardItem
        {
            ItemType = DashboardItemTypes.GaugeSpeedometer,
            DataSources = [new DashboardItemDataSource { PID_Id = 0x0C, ItemColor = Colors.Orange }],
            Minimum = 0, Maximum = 8000, UseCustomMinMax = true,
            GaugeShapeType = GaugeShapeType.PartialCircle2,
            GradientStartPoint = new Point(0.1, 0.4),
            Idx = 2,
        };
        // The theme sets the fore and background colours that are asserted after loading.
        gauge.ApplyCarScannerTheme();
        var pages = new[]
        {
            new DashboardPageModel { DashboardType = DashboardTypes.BigTop, ItemsCount = 3, Title = "Engine", Items = [gauge] },
            new DashboardPageModel { DashboardType = DashboardTypes.Sixtable, ItemsCount = 6, Title = "Other" },
        };
        // Saving through the helper and loading through the configuration checks both sides of the
        // stored format.
        DashboardConfirurationHelper.Save(pages);
        var loaded = App.Configuration.Dashboard.Load();

        Assert.Equal(["Engine", "Other"], loaded.Select(p => p.Title));
        Assert.Equal(DashboardTypes.BigTop, loaded[0].DashboardType);
        Assert.Equal(3, loaded[0].ItemsCount);
        var item = Assert.Single(loaded[0].Items);
        Assert.Equal(DashboardItemTypes.GaugeSpeedometer, item.ItemType);
        Assert.Equal(0x0C, item.DataSources[0].PID_Id);
        // Colours are compared by their ARGB text with alpha, not as Color instances.
        Assert.Equal(Colors.Orange.ToArgbHex(true), item.DataSources[0].ItemColor.ToArgbHex(true));
        Assert.Equal((8000d, true, 2), (item.Maximum, item.UseCustomMinMax, item.Idx));
        Assert.Equal(GaugeShapeType.PartialCircle2, item.GaugeShapeType);
        Assert.Equal(new Point(0.1, 0.4), item.GradientStartPoint);
        // The CarScanner theme's gauge colours (orange on dark) survive too.
        Assert.Equal("#F78216", item.ForeColor.ToArgbHex());
        Assert.Equal("#1E1F28", item.BackgroundColor.ToArgbHex());
        // A page saved with no tiles loads back with an empty list.
        Assert.Empty(loaded[1].Items);
    }

    [Fact]
    public void A_data_source_keeps_the_minimum_maximum_and_average_of_its_values()
    {
        var source = new DashboardItemDataSource { PID_Id = 0x0D };
        // Before any value arrives, the statistics show "-".
        Assert.Equal("-", source.MinText);
        // NaN is skipped, so min is 30, max is 120 and the average is (50 + 120 + 30) / 3 = 66.67
        // over three values.
        foreach (var v in new[] { 50d, 120, double.NaN, 30 })
            source.LastChangedFloatValue = v;
        Assert.Equal((30d, 120d), (source.ActualMinFloatValue, source.ActualMaxFloatValue));
        // The text uses the current culture, so the expected value is formatted the same way.
        Assert.Equal(Math.Round(200d / 3, 2).ToString(System.Globalization.CultureInfo.CurrentCulture), source.AvgText);
        // No units were set, so they come from the PID id alone.
        Assert.Equal("km/h", source.MainYAxisUnits);
    }

    [Fact]
    public void A_layout_arranges_its_slots_per_orientation()
    {
        var page = BaseDashboardPage.Create(new DashboardPageModel { DashboardType = DashboardTypes.BigTop, ItemsCount = 3 });
        Assert.IsType<Dash_1big2small>(page);

        // Slot tuples are (row, column, rows spanned, columns spanned).
        page.Rotate(vertical: true);     // the big tile on top, two below
        Assert.Equal([(0, 0, 1, 2), (1, 0, 1, 1), (1, 1, 1, 1)], Enumerable.Range(0, 3).Select(i => page.Slots[i]));
        page.Rotate(vertical: false);    // the big tile on the left, two on the right
        Assert.Equal([(0, 0, 2, 1), (0, 1, 1, 1), (1, 1, 1, 1)], Enumerable.Range(0, 3).Select(i => page.Slots[i]));

        // The saved layout class picks the layout.
        Assert.IsType<Dash_3x3>(BaseDashboardPage.Create(new Dash_3x3().ToModel()));

        // Every layout gives each slot its own cells inside its grid, in both orientations.
        foreach (var type in BaseDashboardPage.Templates)
            foreach (var vertical in new[] { true, false })
            {
                // Passing true lets Activator use a non-public parameterless constructor.
                var layout = (BaseDashboardPage)Activator.CreateInstance(type, true)!;
                layout.Rotate(vertical);
                // Each cell may be claimed once, so a failed Add means two slots overlap.
                var cells = new HashSet<(int, int)>();
                for (int i = 0; i < layout.ItemsCount; i++)
                {
                    var (row, col, rows, cols) = layout.Slots[i];
                    for (int r = row; r < row + rows; r++)
                        for (int c = col; c < col + cols; c++)
                        {
                            // Every spanned cell must lie inside the grid defined for that
                            // orientation.
                            Assert.True(r < layout.RowDefinitions.Count && c < layout.ColumnDefinitions.Count, $"{type.Name} slot {i}");
                            Assert.True(cells.Add((r, c)), $"{type.Name} slot {i} overlaps");
                        }
                }
            }
    }

    [Fact]
    public void A_copied_style_applied_to_a_page_changes_the_look_of_every_tile_but_not_its_kind_or_sensor()
    {
        var source = new DashboardItem { ItemType = DashboardItemTypes.GaugeSpeedometer, BackgroundColor = Colors.Navy, GaugeRimColor = Colors.Gold, CornerRadius = 12, ValueFontSize = 30 };
        var page = new DashboardPageModel
        {
            Items = [new DashboardItem { ItemType = DashboardItemTypes.WidgetBasic, DataSources = [new DashboardItemDataSource { PID_Id = 0x05 }], Idx = 1 },
                     new DashboardItem { ItemType = DashboardItemTypes.Chart, Idx = 2, CustomName = "mine" }],
        };

        // Styles are copied onto each tile in turn, as applying to a whole page does.
        foreach (var item in page.Items)
            item.copyStylesFrom(source);

        Assert.All(page.Items, i => Assert.Equal((Colors.Navy, Colors.Gold, 12d, 30d), (i.BackgroundColor, i.GaugeRimColor, i.CornerRadius, i.ValueFontSize)));
        Assert.Equal([DashboardItemTypes.WidgetBasic, DashboardItemTypes.Chart], page.Items.Select(i => i.ItemType));
        // Sensor, index and custom name stay those of the target tile.
        Assert.Equal((0x05, 1, "mine"), (page.Items[0].DataSources[0].PID_Id, page.Items[0].Idx, page.Items[1].CustomName));

        // Colours only: the sizes stay.
        var other = new DashboardItem { ValueFontSize = 10 };
        // With colorsOnly the font size 10 is kept while the background still changes.
        other.copyStylesFrom(source, colorsOnly: true);
        Assert.Equal((Colors.Navy, 10d), (other.BackgroundColor, other.ValueFontSize));
    }

    [Fact]
    public void Reordering_the_page_list_reorders_the_dashboard_pages()
    {
        // Distinct titles let the new order be read off the titles.
        var pages = new ObservableCollection<BaseDashboardPage> { new Dash_6table { Title = "A" }, new Dash_4table { Title = "B" }, new Dash_just1 { Title = "C" } };
        var popup = new PageListPopup(pages);
        // The handlers are private, so they are invoked by reflection with the popup as sender.
        void Raise(string handler) => typeof(PageListPopup).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)!.Invoke(popup, [popup, EventArgs.Empty]);
        Raise("PageListPopup_Loaded");
        var list = (List<PageViewDataModel>)popup.FindByName<CollectionView>("collectionView").ItemsSource;
        // The pages sit between two dividers and the add-page entry comes last, so page n is at
        // index n + 1.
        Assert.Equal([PageViewDataModel.DIVIDER_PAGE_NAME, "A", "B", "C", PageViewDataModel.DIVIDER_PAGE_NAME, PageViewDataModel.ADD_PAGE_PAGE_NAME], list.Select(m => m.PageName));

        // The list's drag moves C above A.
        var c = list[3];
        // Index 3 is C, and inserting at 1 puts it right after the first divider, as a drag would.
        list.RemoveAt(3);
        list.Insert(1, c);
        Raise("CollectionView_ReorderCompleted");

        Assert.Equal(["C", "A", "B"], pages.Select(p => p.Title));
        // Page indices are renumbered to follow the new order.
        Assert.Equal([0, 1, 2], pages.Select(p => p.PageIndex));
    }
}
