using CarScannerMaui.Controls;

namespace CarScannerMaui.Dashboard.ItemEditor;

public partial class DashboardItemEditorPage
{
    /// <summary>The page is being shown: the section layouts under root size themselves again.</summary>
    private void Appearing(Element root) => AutoAdjustableContentLayout.UnlockAll(root);

    /// <summary>The page is being left: no section layout under root stays locked.</summary>
    private void Appeared(Element root) => AutoAdjustableContentLayout.UnlockAll(root);

    /// <summary>Back to the dashboard the editor was opened from.</summary>
    private void GoBack() => Navigation.PopAsync();
}
