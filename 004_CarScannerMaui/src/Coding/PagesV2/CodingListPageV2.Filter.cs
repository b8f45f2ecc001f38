using CarScannerMaui.Coding.MQB.Adaptations;

namespace CarScannerMaui.Coding.PagesV2;

/// <summary>The coding list's rows: one per channel, filtered by the search text.</summary>
public partial class CodingListPageV2
{
    private readonly CodingListModel codingListModel = new();
    private CodingListModel? model;

    private void UpdateFilter()
    {
        // The rows are rebuilt from the model's containers on every call, so changed values show
        // without a separate refresh.
        unfilteredSource = [.. codingListModel.Containers.Select(c => new CodingListItem(c))];
        var text = searchBar.Text ?? "";
        // Empty search text shows every row. Otherwise a row matches on its key or new value,
        // ignoring case.
        cv.ItemsSource = unfilteredSource.Where(i => text.Length == 0
            || i.Key.Contains(text, StringComparison.OrdinalIgnoreCase)
            || i.NewValue.Contains(text, StringComparison.OrdinalIgnoreCase)).ToList();
    }
}
