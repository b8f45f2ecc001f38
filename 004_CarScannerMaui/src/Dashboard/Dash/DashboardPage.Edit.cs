using CarScannerMaui.Dashboard.ItemEditor;
using CarScannerMaui.Dashboard.Models;
using CarScannerMaui.Dashboard.Views;
using CarScannerMaui.Dashboard.ViewModels;
using CarScannerMaui.Navigation.Arguments;
using CarScannerMaui.OBD2.PIDS;

namespace CarScannerMaui.Dashboard.Dash;

/// <summary>
/// The dashboard's edit menu: tapping a tile opens its action sheet (sensor, title, range, colours, threshold alarm,
/// copy / paste / apply style, delete); every change is saved and the page redrawn. While the live values come in,
/// a value past the tile's threshold shows in the warning colour and plays the tile's alarm sound once per entry.
/// </summary>
public partial class DashboardPage
{
    /// <summary>The tile whose style was copied (here or in the item editor); the source of paste and of the apply-to entries.</summary>
    private static DashboardItem? copiedStyle
    {
        get => DashboardItemViewModel.copiedStyleItem;
        set => DashboardItemViewModel.copiedStyleItem = value;
    }

    /// <summary>Set while the item editor is open; the page saves its items when it shows again.</summary>
    private bool returningFromEditor;

    private static string T(string key) => CarScannerMaui.Localization.GetTranslation(key);

    private async void OnTileTapped(int slot)
    {
        var model = pages[currentIdx].PageModel;
        var item = model.Items.FirstOrDefault(i => i.Idx == slot);
        string data = T("DashboardItemEditor_ChangeSensorProperties"), title = T("DashboardItemEditor_OverrideName"),
            min = T("DashboardItemEditor_Minimum"), max = T("DashboardItemEditor_Maximum"),
            width = T("DashboardItemEditor_ItemWidth"), height = T("DashboardItemEditor_ItemHeight"),
            color = T("DashboardItemEditor_ChangeValueTextColor"), background = T("DashboardItemEditor_BackgroundColor"),
            alarm = T("DashboardItemEditor_PlaySound"), alarmLow = T("DashboardItemEditor_PlaySoundLow"), copy = T("DashboardItemEditor_CopyStyle"), paste = T("DashboardItemEditor_PasteStyle"),
            toPage = T("DashboardItemEditor_ApplyToPageAllTypes"), toAll = T("DashboardItemEditor_ApplyToAllPages"),
            colorToPage = T("DashboardItemEditor_ApplyColorToPageAllTypes"), colorToPageType = T("DashboardItemEditor_ApplyColorToPage"),
            colorToAllType = T("DashboardItemEditor_ApplyColorToAllPagesSameType"), colorToAll = T("DashboardItemEditor_ApplyColorToAllPages"),
            delete = T("common_Delete"), edit = T("DashboardItemEditor");
        var entries = item == null ? new List<string> { data }
            : [edit, data, title, min, max, width, height, color, background, alarm, alarmLow, copy, .. copiedStyle == null ? Array.Empty<string>() : [paste, toPage, toAll, colorToPage, colorToPageType, colorToAllType, colorToAll], delete];
        string? answer = await DisplayActionSheetAsync(T("common_SelectAction"), T("Cancel"), null, [.. entries]);
        if (answer == null || answer == T("Cancel"))
            return;
        if (answer == data)
        {
            var pid = await PickSensorAsync(this, data);
            if (pid == null)
                return;
            if (item == null)
            {
                item = new DashboardItem { Idx = slot, ItemType = DashboardItemTypes.WidgetBasic };
                item.ApplyCurrentTheme();
                model.Items.Add(item);
            }
            item.DataSources = [SourceOf(pid)];
        }
        else if (item == null)
            return;
        else if (answer == edit)
        {
            // The item editor page edits the tile's item in place; the page is saved when it shows again.
            var view = pages[currentIdx].Children.OfType<BaseDashboardItemView>().First(v => v.StyleId == $"tile{slot}");
            // The edited tile is its page's selected item (the source of the editor's copy).
            model.Items.ForEach(i => i.IsSelected = i == item);
            var editor = new DashboardItemEditorPage();
            editor.ApplyQueryAttributes(new Dictionary<string, object> { ["args"] = new DashboardItemEditorPageNavigationArgs(view, [.. pages], currentIdx) });
            returningFromEditor = true;
            await Navigation.PushAsync(editor);
            return;
        }
        else if (answer == title)
        {
            string? text = await DisplayPromptAsync(title, null, initialValue: item.Title);
            if (text == null)
                return;
            item.CustomName = text;
            item.OverrideName = text.Length > 0;
        }
        else if (answer == min || answer == max)
        {
            double current = answer == min ? item.Minimum : item.Maximum;
            if (!double.TryParse(await DisplayPromptAsync(answer, null, initialValue: current.ToString(), keyboard: Keyboard.Numeric), out double v))
                return;
            if (answer == min) item.Minimum = v; else item.Maximum = v;
        }
        else if (answer == width || answer == height)
        {
            double current = answer == width ? item.DesiredWidth : item.DesiredHeight;
            if (!double.TryParse(await DisplayPromptAsync(answer, null, initialValue: current.ToString(), keyboard: Keyboard.Numeric), out double v))
                return;
            if (answer == width) item.DesiredWidth = v; else item.DesiredHeight = v;
        }
        else if (answer == color || answer == background)
        {
            var channels = await ColorPicker.ColorPickerDialog.OpenAsync(answer == color ? item.ForeColor : item.BackgroundColor);
            if (channels == null)
                return;
            var picked = new Color(channels.R, channels.G, channels.B, channels.A);
            if (answer == color) item.ForeColor = picked; else item.BackgroundColor = picked;
        }
        else if (answer == alarm)
        {
            if (!double.TryParse(await DisplayPromptAsync(alarm, null, initialValue: item.HighWarningValueStart.ToString(), keyboard: Keyboard.Numeric), out double v))
                return;
            item.HighWarningValueStart = v;
            item.HighWarningValueChangeColor = true;
            item.SoundStart = v;
            item.PlaySoundHigh = true;
            if (string.IsNullOrEmpty(item.SoundNameHigh))
                item.SoundNameHigh = "alarm";
        }
        else if (answer == alarmLow)
        {
            if (!double.TryParse(await DisplayPromptAsync(alarmLow, null, initialValue: item.LowWarningValueStart.ToString(), keyboard: Keyboard.Numeric), out double v))
                return;
            item.LowWarningValueStart = v;
            item.LowWarningValueChangeColor = true;
            item.SoundStartLow = v;
            item.PlaySoundLow = true;
            if (string.IsNullOrEmpty(item.SoundNameLow))
                item.SoundNameLow = "alarm";
        }
        else if (answer == copy)
            copiedStyle = item;
        else if (answer == paste)
            item.copyStylesFrom(copiedStyle!);
        else if (answer == delete)
        {
            if (!await DisplayAlertAsync($"{delete} ({item.Idx})", T("Dashboard_Delete"), T("Yes"), T("Cancel")))
                return;
            model.Items.Remove(item);
        }
        else
        {
            bool colorsOnly = answer != toPage && answer != toAll;
            bool sameType = answer == colorToPageType || answer == colorToAllType;
            bool allPages = answer == toAll || answer == colorToAllType || answer == colorToAll;
            ApplyStyle(copiedStyle!, allPages ? pages.Select(p => p.PageModel) : [model], colorsOnly, sameType);
        }
        Save();
        ShowPage(currentIdx);
    }

    /// <summary>Lets the user choose one of the car's mode 01 sensors (null when cancelled).</summary>
    internal static async Task<PID?> PickSensorAsync(Page page, string title)
    {
        var sensors = PIDsLocator.All().Where(p => p.Pid.Length == 4 && p.Pid.StartsWith("01") && p is not PID_SupportedPids).OrderBy(p => p.Pid).ToList();
        string? name = await page.DisplayActionSheetAsync(title, T("Cancel"), null, [.. sensors.Select(p => p.ToString())]);
        return sensors.FirstOrDefault(p => p.ToString() == name);
    }

    /// <summary>A tile's data source reading the sensor.</summary>
    internal static DashboardItemDataSource SourceOf(PID pid) => new() { PID_Id = Convert.ToInt32(pid.Pid[2..], 16) };

    /// <summary>The tile's own size inside its slot, where one is set (0 fills the slot).</summary>
    private static void ApplySize(DashboardItem item, View tile)
    {
        if (item.DesiredWidth > 0)
            (tile.WidthRequest, tile.HorizontalOptions) = (item.DesiredWidth, LayoutOptions.Center);
        if (item.DesiredHeight > 0)
            (tile.HeightRequest, tile.VerticalOptions) = (item.DesiredHeight, LayoutOptions.Center);
    }

    /// <summary>
    /// The apply-to rules: the source tile's style (or its colours only) goes to every tile of the given pages,
    /// or only to those of the source's type.
    /// </summary>
    internal static void ApplyStyle(DashboardItem source, IEnumerable<DashboardPageModel> pages, bool colorsOnly, bool sameTypeOnly)
    {
        foreach (var item in pages.SelectMany(p => p.Items))
            if (!sameTypeOnly || item.ItemType == source.ItemType)
                item.copyStylesFrom(source, colorsOnly);
    }
}
