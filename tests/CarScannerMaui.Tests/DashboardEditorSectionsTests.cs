using System.Reflection;
using CarScannerMaui.Controls;
using CarScannerMaui.Dashboard;
using CarScannerMaui.Dashboard.DashboardPageTemplates;
using CarScannerMaui.Dashboard.ItemEditor;
using CarScannerMaui.Dashboard.ItemEditor.items;
using CarScannerMaui.Dashboard.Models;
using CarScannerMaui.Dashboard.ViewModels;
using CarScannerMaui.Dashboard.Views;
using CarScannerMaui.Navigation.Arguments;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace CarScannerMaui.Tests;

public class DashboardEditorSectionsTests
{
    public DashboardEditorSectionsTests() => AppEnvironment.Ensure();

    private static (BaseDashboardPage Page, DashboardItemEditorPage Editor) Edit(int idx, params DashboardItem[] items)
    {
        var page = BaseDashboardPage.Create(new DashboardPageModel { DashboardType = DashboardTypes.Sixtable, ItemsCount = 6, Items = [.. items] });
        var item = items.Single(i => i.Idx == idx);
        items.ToList().ForEach(i => i.IsSelected = i == item);
        var tile = new BaseDashboardItemView { BindingContext = new DashboardItemViewModel(item) };
        var editor = new DashboardItemEditorPage();
        editor.ApplyQueryAttributes(new Dictionary<string, object> { ["args"] = new DashboardItemEditorPageNavigationArgs(tile, [page], 0) });
        return (page, editor);
    }

    private static T Section<T>(DashboardItemEditorPage editor, string name) => (T)(object)editor.FindByName<DashboardItemEditorSection>(name).Section!;

    [Fact]
    public void Colours_threshold_sound_and_gauge_settings_set_in_the_sections_reach_the_saved_item()
    {
        var (page, editor) = Edit(0, new DashboardItem { Idx = 0, ItemType = DashboardItemTypes.GaugeSpeedometer, Maximum = 8000 });

        var background = Section<SectionBackground>(editor, "btnFrameAndBackground");
        background.FindByName<SettingsColorPicker>("pickBackgroundColor").SetValue(SettingsColorPicker.ValueProperty, Colors.Navy);
        var warnings = Section<SectionColorIndicatorTitle>(editor, "btnTitleColorIndicator");
        warnings.FindByName<CheckBox>("checkHighWarning").IsChecked = true;
        warnings.FindByName<Entry>("entryHighWarning").Text = "6500";
        var sounds = Section<SectionSounds>(editor, "btnSounds");
        sounds.FindByName<CheckBox>("checkPlaySoundHigh").IsChecked = true;
        sounds.FindByName<Entry>("entrySoundHighThreshold").Text = "7000";
        sounds.FindByName<Entry>("entrySoundHighName").Text = "beep";
        var gauge = Section<SectionCircularGauge>(editor, "btnGauge");
        gauge.FindByName<CheckBox>("checkRedLine").IsChecked = true;
        gauge.FindByName<Entry>("entryRedLineStart").Text = "6000";

        var saved = page.ToModel().Items.Single();
        Assert.Equal((Colors.Navy.ToArgbHex(), true, 6500d), (saved.BackgroundColor.ToArgbHex(), saved.HighWarningValueChangeColor, saved.HighWarningValueStart));
        Assert.Equal((true, 7000d, "beep"), (saved.PlaySoundHigh, saved.SoundStart, saved.SoundNameHigh));
        Assert.Equal((true, 6000d), (saved.GaugeRedRangeVisible, saved.GaugeRedRangeStartValue));
    }

    [Fact]
    public void Apply_to_in_the_editor_gives_the_copied_style_to_every_tile_of_the_page()
    {
        var source = new DashboardItem { Idx = 0, ItemType = DashboardItemTypes.WidgetBasic, BackgroundColor = Colors.Navy, ValueFontSize = 30 };
        var (page, editor) = Edit(0, source, new DashboardItem { Idx = 1, ItemType = DashboardItemTypes.Chart },
            new DashboardItem { Idx = 2, ItemType = DashboardItemTypes.GaugeSpeedometer });
        var applyTo = Section<SectionApplyTo>(editor, "btnApplyTo");

        Tap(applyTo.FindByName<LabeledElement>("btnCopyStyle"));
        // The editor's copy is the dashboard's copied style (the tile menu pastes the same).
        Assert.Same(source, DashboardItemViewModel.copiedStyleItem);
        Tap(applyTo.FindByName<LabeledElement>("btnApplyToPageAllTypes"));

        Assert.All(page.ToModel().Items, i => Assert.Equal((Colors.Navy.ToArgbHex(), 30d), (i.BackgroundColor.ToArgbHex(), i.ValueFontSize)));
    }

    [Fact]
    public void Apply_to_this_page_gives_the_copied_style_to_the_tiles_of_the_same_type()
    {
        var source = new DashboardItem { Idx = 0, ItemType = DashboardItemTypes.WidgetBasic, BackgroundColor = Colors.Navy };
        var (page, editor) = Edit(0, source, new DashboardItem { Idx = 1, ItemType = DashboardItemTypes.WidgetBasic },
            new DashboardItem { Idx = 2, ItemType = DashboardItemTypes.Chart });
        var applyTo = Section<SectionApplyTo>(editor, "btnApplyTo");

        Tap(applyTo.FindByName<LabeledElement>("btnCopyStyle"));
        Tap(applyTo.FindByName<LabeledElement>("btnApplyCurrentPage"));

        var items = page.ToModel().Items;
        Assert.Equal(Colors.Navy.ToArgbHex(), items.Single(i => i.Idx == 1).BackgroundColor.ToArgbHex());
        Assert.NotEqual(Colors.Navy.ToArgbHex(), items.Single(i => i.Idx == 2).BackgroundColor.ToArgbHex());
    }

    [Fact]
    public void The_apply_actions_with_no_style_copied_change_nothing()
    {
        var (page, editor) = Edit(0, new DashboardItem { Idx = 0, ItemType = DashboardItemTypes.WidgetBasic, BackgroundColor = Colors.Navy },
            new DashboardItem { Idx = 1, ItemType = DashboardItemTypes.WidgetBasic });
        var applyTo = Section<SectionApplyTo>(editor, "btnApplyTo");
        DashboardItemViewModel.copiedStyleItem = null;

        foreach (var row in new[] { "btnApplyCurrentPage", "btnApplyToPageAllTypes", "btnApplyToAllPages", "btnApplyColorToPageAllTypes",
            "btnApplyColorToPage", "btnApplyColorToAllPagesSameType", "btnApplyColorToAllPages" })
            Tap(applyTo.FindByName<LabeledElement>(row));

        Assert.NotEqual(Colors.Navy.ToArgbHex(), page.ToModel().Items.Single(i => i.Idx == 1).BackgroundColor.ToArgbHex());
    }

    [Fact]
    public void Section_rows_show_for_the_edited_item_type_only()
    {
        var (_, editor) = Edit(0, new DashboardItem { Idx = 0, ItemType = DashboardItemTypes.Chart });
        var chartRows = Section<SectionChart>(editor, "btnChart").FindByName<VerticalStackLayout>("layout").OfType<LabeledElement>().ToList();
        var barRows = Section<SectionBarChart>(editor, "btnBarChart").FindByName<VerticalStackLayout>("layout").OfType<LabeledElement>().ToList();
        // The page names the edited item when it is shown.
        DashboardItemViewModel.elementVisible.EditedItem = editor.Model.DashboardItem;

        Assert.All(chartRows, r => Assert.True(r.IsVisible));
        Assert.All(barRows, r => Assert.False(r.IsVisible));
    }

    [Fact]
    public void An_apply_to_section_no_longer_referenced_is_collected()
    {
        var section = MakeSection();
        GC.Collect();
        GC.WaitForPendingFinalizers();
        GC.Collect();
        Assert.False(section.IsAlive);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static WeakReference MakeSection() => new(new SectionApplyTo([], 0));

    private static void Tap(View view) =>
        typeof(TapGestureRecognizer).GetMethod("SendTapped", BindingFlags.Instance | BindingFlags.NonPublic)!
            .Invoke(view.GestureRecognizers.OfType<TapGestureRecognizer>().Single(), [view, null]);
}
