using System.Collections.ObjectModel;
using System.ComponentModel;
using CarScannerMaui.Coding.MQB.Adaptations;
using CarScannerMaui.Coding.UI;

namespace CarScannerMaui.Coding.PagesV2;

/// <summary>The coding entry's model and the group list it builds.</summary>
public partial class CodingModeSelectionV2
{
    private readonly CodingModeSelectionModel model = new();

    /// <summary>The list model of the dashboard's channels, with the stored login code.</summary>
    private static CodingListModel GetSelectedModel(string value) =>
        MQBAdaptationService.GetListModel(MQBAdaptationService.DashboardHeader, MQBAdaptationService.LoginCode);

    private CodingModeSelectionModel CreateUnsuportedGroupModel(GroupWithAdaptVers group) => model;

    private CodingModeSelectionModel CreateMQBGroupModel(Action<bool, bool> state, SupportedGroup group) => CreateGroupModel(state, group);

    private CodingModeSelectionModel CreateMLBGroupModel(Action<bool, bool> state, SupportedGroup group) => CreateGroupModel(state, group);

    /// <summary>Reports (paired, scanning) to the callback: no scan runs once the groups are read.</summary>
    private CodingModeSelectionModel CreateGroupModel(Action<bool, bool> state, SupportedGroup group)
    {
        var found = group.Header == MQBAdaptationService.DashboardHeader ? groups.SV : groups.SA;
        state(found != null && MQBAdaptationService.IsPaired(found), false);
        return model;
    }

    /// <summary>Opens a coding page by its route name with the query.</summary>
    private async Task GoToAsync(string route, IDictionary<string, object> query)
    {
        Page page = route switch
        {
            "CodingList" => new CodingListPageV2(),
            "ServiceProcedure" => new CodingServiceProcedurePage(),
            _ => throw new ArgumentException("unknown route " + route),
        };
        (page as IQueryAttributable)?.ApplyQueryAttributes(query);
        await Navigation.PushAsync(page);
    }
}

/// <summary>The coding entry's list: one group of rows per unit or module.</summary>
public sealed class CodingModeSelectionModel
{
    public ObservableCollection<GroupedMQBAdaptationOptionModel> Groups { get; } = [];
}
