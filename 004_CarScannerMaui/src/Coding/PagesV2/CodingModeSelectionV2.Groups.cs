using System.Collections.ObjectModel;
using System.ComponentModel;
using CarScannerMaui.Coding.MQB.Adaptations;
using CarScannerMaui.Coding.UI;

namespace CarScannerMaui.Coding.PagesV2;

/// <summary>The coding entry's model and the group list it builds.</summary>
public partial class CodingModeSelectionV2
{
    private readonly CodingModeSelectionModel model = new();

    /// <summary>The customization pages, listed as a group of their own (row value: the page's route).</summary>
    private static readonly string[] customizationPages =
        [nameof(UniversalCodingPageV2), nameof(VAG_MQB.CodingA5CustomizationPage), nameof(VAG_MQB.VagRKDSPage)];

    private static readonly string[] customizationTitles = ["Universal coding", "Front camera (A5)", "RKDS dataset"];

    /// <summary>A customization row's page route; else the list model of the dashboard's channels, with the stored login code.</summary>
    private static object GetSelectedModel(string value) =>
        customizationPages.Contains(value) ? value
        : MQBAdaptationService.GetListModel(MQBAdaptationService.DashboardHeader, MQBAdaptationService.LoginCode);

    private static GroupedMQBAdaptationOptionModel CreateCustomizationGroup()
    {
        var group = new GroupedMQBAdaptationOptionModel("Customization");
        foreach (var (route, title) in customizationPages.Zip(customizationTitles))
            group.Add(new Common.ValueItemWithTranslation { Key = title, Value = route });
        return group;
    }

    private CodingModeSelectionModel CreateUnsuportedGroupModel(GroupWithAdaptVers group) => model;

    private CodingModeSelectionModel CreateMQBGroupModel(Action<bool, bool> state, SupportedGroup group) => CreateGroupModel(state, group);

    private CodingModeSelectionModel CreateMLBGroupModel(Action<bool, bool> state, SupportedGroup group) => CreateGroupModel(state, group);

    /// <summary>Reports (paired, scanning) to the callback: no scan runs once the groups are read.</summary>
    private CodingModeSelectionModel CreateGroupModel(Action<bool, bool> state, SupportedGroup group)
    {
        var found = group.Header == MQBAdaptationService.DashboardHeader ? groups.SV : groups.SA;
        state(found != null && MQBAdaptationService.IsPaired(found, groups), false);
        model.Groups.Add(CreateCustomizationGroup());
        return model;
    }

    /// <summary>Opens a coding page by its route name with the query; a customization page when the model names one.</summary>
    private async Task GoToAsync(string route, IDictionary<string, object> query)
    {
        if (query.TryGetValue("model", out var model) && model is string customization)
        {
            await OpenCustomizationAsync(customization);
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

    private static bool rkdsRouteRegistered;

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
        if (!rkdsRouteRegistered)
        {
            Routing.RegisterRoute(route, typeof(VAG_MQB.VagRKDSPage));
            rkdsRouteRegistered = true;
        }
        await Shell.Current.GoToAsync(route, new Dictionary<string, object>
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
