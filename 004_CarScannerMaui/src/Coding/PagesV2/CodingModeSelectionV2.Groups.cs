using System.Collections.ObjectModel;
using System.ComponentModel;
using CarScannerMaui.Coding.MQB.Adaptations;
using CarScannerMaui.Coding.Models;
using CarScannerMaui.Coding.PagesV2.ViewModels;
using CarScannerMaui.Coding.UI;
using CarScannerMaui.Coding.VAG;
using CarScannerMaui.Common;
using CarScannerMaui.Navigation.Arguments;
using Newtonsoft.Json;

namespace CarScannerMaui.Coding.PagesV2;

/// <summary>The coding entry's model and the group list it builds.</summary>
public partial class CodingModeSelectionV2
{
    private readonly CodingModeSelectionModel model = new();

    /// <summary>The customization pages, listed as a group of their own (row value: the page's route).</summary>
    private static readonly string[] customizationPages =
        [nameof(UniversalCodingPageV2), nameof(VAG_MQB.CodingA5CustomizationPage), nameof(VAG_MQB.VagRKDSPage)];

    private static readonly string[] customizationTitles = ["Universal coding", "Front camera (A5)", "RKDS dataset"];

    /// <summary>
    /// The coding pages listed under the string table's groups (group key, row title, row value:
    /// the page's route and the request header of the unit it codes).
    /// </summary>
    private static readonly (string Group, string Title, string Value)[] pageRows =
    [
        ("coding_Group_LongCoding", "Transmission", nameof(LongCodingPage) + " 7E1"),
        ("coding_Group_EngineAndPowertrain", "Engine (hex coding)", nameof(CodingWithHexInput) + " 7E0"),
        ("coding_Group_TPMS", "TPMS receiver (4 wheels)", nameof(TPMS4WheelsPage) + " " + TyrePressureUnit.Header),
        ("coding_Group_TPMS", "TPMS receiver (Toyota)", nameof(ToyotaTPMS2APage) + " " + TyrePressureUnit.Header),
        ("coding_Group_BackupCreator", "Restore", nameof(CodingBackupPage)),
        ("coding_Group_ServiceProcedures", "Instrument cluster", "ServiceProcedure " + MQBAdaptationService.DashboardHeader),
        ("coding_Group_ServiceProcedures", "Front camera (A5)", "ServiceProcedure " + MQBAdaptationService.FrontCameraHeader),
    ];

    /// <summary>The engine's hex coding block (SSM memory, its last byte the checksum).</summary>
    private const string hexCodingItem = """{"Name":"Engine","ReadAddress":"0F1A00","Length":4}""";

    /// <summary>A customization or coding page row's value (its route); else the list model of the unit the value names, with the stored login code.</summary>
    private object GetSelectedModel(string value) =>
        customizationPages.Contains(value) || pageRows.Any(r => r.Value == value) ? value
        : MQBAdaptationService.GetListModel(UnitHeader(value), MQBAdaptationService.LoginCode);

    /// <summary>The request header of the unit a row's value names: the name or serial a found unit answered with, a listed module's part number, or the header itself.</summary>
    private string UnitHeader(string value) =>
        new[] { groups?.SA, groups?.SV }.FirstOrDefault(g => g?.Info != null && (g.Info.Name == value || g.Info.Serial == value))?.Header
        ?? ((groups?.SA as ModuleListInfo)?.ModuleList?.Modules?.FirstOrDefault(m => m.IdentificationString == value) is { } module ? MQBAdaptationService.HeaderOf(module.Address) : null)
        ?? value;

    private static GroupedMQBAdaptationOptionModel CreateCustomizationGroup()
    {
        var group = new GroupedMQBAdaptationOptionModel("Customization");
        foreach (var (route, title) in customizationPages.Zip(customizationTitles))
            group.Add(new Common.ValueItemWithTranslation { Key = title, Value = route });
        return group;
    }

    private CodingModeSelectionModel CreateUnsupportedGroupModel(GroupWithAdaptVers group) => model;

    private CodingModeSelectionModel CreateMQBGroupModel(Action<bool, bool> state, SupportedGroup group) => CreateGroupModel(state, group);

    private CodingModeSelectionModel CreateMLBGroupModel(Action<bool, bool> state, SupportedGroup group) => CreateGroupModel(state, group);

    /// <summary>Reports (paired, scanning) to the callback: no scan runs once the groups are read.</summary>
    private CodingModeSelectionModel CreateGroupModel(Action<bool, bool> state, SupportedGroup group)
    {
        var found = group.Header == MQBAdaptationService.DashboardHeader ? groups.SV : groups.SA;
        state(found != null && MQBAdaptationService.IsPaired(found, groups), false);
        model.Groups.Add(CreateCustomizationGroup());
        foreach (var rows in pageRows.GroupBy(r => r.Group))
        {
            var pages = new GroupedMQBAdaptationOptionModel(Localization.GetTranslation(rows.Key));
            foreach (var row in rows)
                pages.Add(new ValueItemWithTranslation { Key = row.Title, Value = row.Value });
            model.Groups.Add(pages);
        }
        return model;
    }

    /// <summary>Opens a coding page by its route name with the query; a customization page when the model names one.</summary>
    private async Task GoToAsync(string route, IDictionary<string, object> query)
    {
        if (query.TryGetValue("model", out var model) && model is string row)
        {
            await (customizationPages.Contains(row) ? OpenCustomizationAsync(row) : OpenPageAsync(row));
            return;
        }
        Page page = route switch
        {
            "CodingList" => new CodingListPageV2(),
            "ServiceProcedure" => new CodingServiceProcedurePage(),
            _ => throw new ArgumentException("unknown route " + route),
        };
        (page as IQueryAttributable)?.ApplyQueryAttributes(query);
        await Navigation.PushAsync(page);
    }

    /// <summary>Opens a coding group row's page with the arguments it takes, for the row's unit.</summary>
    private async Task OpenPageAsync(string row)
    {
        var route = row.Split(' ')[0];
        var unit = new UnitModel { Name = pageRows.First(r => r.Value == row).Title, Header = row.Split(' ').Last() };
        if (route == "ServiceProcedure")
        {
            await ChooseAdaptationAsync(unit.Header);
            return;
        }
        var query = route switch
        {
            nameof(LongCodingPage) => new Dictionary<string, object> { ["Unit"] = unit, ["ViewModel"] = new LongCodingModel(unit) },
            nameof(CodingWithHexInput) => new() { ["item"] = hexCodingItem, ["ecu"] = JsonConvert.SerializeObject(new HexStudEntry { Name = unit.Name, Header = unit.Header }) },
            _ => new(),
        };
        await GoToRouteAsync(route, route switch
        {
            nameof(LongCodingPage) => typeof(LongCodingPage),
            nameof(CodingWithHexInput) => typeof(CodingWithHexInput),
            nameof(TPMS4WheelsPage) => typeof(TPMS4WheelsPage),
            nameof(ToyotaTPMS2APage) => typeof(ToyotaTPMS2APage),
            _ => typeof(CodingBackupPage),
        }, query);
    }

    /// <summary>
    /// A service procedure row: the value picker offers the unit's adaptation values; the chosen
    /// one becomes its channel's value for the next adaptation, which the service procedure page
    /// runs with the stored login code.
    /// </summary>
    private async Task ChooseAdaptationAsync(string header)
    {
        var model = MQBAdaptationService.GetListModel(header, MQBAdaptationService.LoginCode);
        var items = model.AdaptationOptions.Select((o, i) => new ValueItemWithTranslation { Value = o.Value, Title = $"{o.Service}: {o.Caption}", StringIndex = i }).ToList();
        var chosen = new TaskCompletionSource<ValueItemWithTranslation>(TaskCreationOptions.RunContinuationsAsynchronously);
        var shown = GoToRouteAsync(nameof(ItemWithValueSelectorPage), typeof(ItemWithValueSelectorPage), new Dictionary<string, object>
        {
            ["args"] = new ItemWithValueSelectorPageNavigationArgs(header, items, items.FirstOrDefault()!, v => chosen.TrySetResult(v)),
        });
        var option = model.AdaptationOptions[(await chosen.Task).StringIndex];
        var channel = model.Containers.First(c => c.Name == option.Service);
        model.SelectedContainers.Clear();
        model.SelectedContainers.Add(channel);
        option.CloneInto(channel);
        await Task.WhenAll(shown, GoToAsync("ServiceProcedure", new Dictionary<string, object> { ["model"] = model }));
    }

    /// <summary>Opens the login code page the adaptation writes use.</summary>
    private async void btnLoginCode_Tapped(object? sender, EventArgs e) => await Shell.Current.GoToAsync(CarScannerMaui.Navigation.Routes.Coding_PasswordEdit);

    private static readonly HashSet<string> registeredRoutes = [];

    /// <summary>Opens a page through its route (registered once), so Shell hands it the query (its pages read it when Shell applies it).</summary>
    private static Task GoToRouteAsync(string route, Type page, IDictionary<string, object> query)
    {
        if (registeredRoutes.Add(route))
            Routing.RegisterRoute(route, page);
        return Shell.Current.GoToAsync(route, query);
    }

    /// <summary>
    /// The RKDS page asks first for the vehicle generation and the transmission, its query, and
    /// opens through its route so Shell hands it that query; a cancelled choice opens nothing.
    /// </summary>
    private async Task OpenCustomizationAsync(string route)
    {
        if (route != nameof(VAG_MQB.VagRKDSPage))
        {
            await Navigation.PushAsync(route == nameof(UniversalCodingPageV2) ? new UniversalCodingPageV2() : new VAG_MQB.CodingA5CustomizationPage());
            return;
        }
        var generation = await ChooseAsync<DB.MQB.VagCodingTypes>(nameof(DB.MQB.VagCodingTypes.VehicleGen));
        var transmission = generation == null ? null : await ChooseAsync<DB.MQB.TransmissionTypes>(nameof(DB.MQB.TransmissionTypes));
        if (transmission == null)
            return;
        await GoToRouteAsync(route, typeof(VAG_MQB.VagRKDSPage), new Dictionary<string, object>
        {
            [nameof(DB.MQB.TransmissionTypes)] = transmission,
            [nameof(DB.MQB.VagCodingTypes.VehicleGen)] = generation!,
        });
    }

    private async Task<object?> ChooseAsync<T>(string title) where T : struct, Enum
    {
        var names = Enum.GetNames<T>().Where(n => n != nameof(DB.MQB.VagCodingTypes.VehicleGen)).ToArray();
        var chosen = await DisplayActionSheetAsync(title, Localization.GetTranslation("Cancel"), null, names);
        return Enum.TryParse<T>(chosen, out var value) && names.Contains(chosen) ? value : null;
    }
}

/// <summary>The coding entry's list: one group of rows per unit or module.</summary>
public sealed class CodingModeSelectionModel
{
    public ObservableCollection<GroupedMQBAdaptationOptionModel> Groups { get; } = [];
}
