using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;

namespace CarScannerMaui.Dashboard.DashboardPageTemplates;

/// <summary>
/// Dashboard template with two item slots, one above the other in portrait and side by side in landscape.
/// </summary>
public class Dash_just2 : BaseDashboardPage
{
    public Dash_just2()
    {
    }

    public override string PreviewFile => "layout_preview_2.jpg";
    public override int ItemsCount => 2;
    public override DashboardTypes DashboardType => DashboardTypes.DashType_just2;

    protected override void RotateVertical()
    {
        SetUniformGrid(2, 1);
    }

    protected override void RotateHorizontal()
    {
        SetUniformGrid(1, 2);
    }
}
