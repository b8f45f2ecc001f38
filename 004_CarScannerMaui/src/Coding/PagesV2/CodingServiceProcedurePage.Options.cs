using CarScannerMaui.Coding.MQB.Adaptations;

namespace CarScannerMaui.Coding.PagesV2;

/// <summary>The service procedure page's model and option list.</summary>
public partial class CodingServiceProcedurePage
{
    private readonly CodingListModel codingListModel = new();

    /// <summary>Shows the options of the first selected channel.</summary>
    private void UpdateFilter()
    {
        var name = codingListModel.SelectedContainers.FirstOrDefault()?.Name ?? "";
        optionsPanel.ItemsSource = codingListModel.AdaptationOptions.Where(o => o.Service == name).ToList();
    }
}
