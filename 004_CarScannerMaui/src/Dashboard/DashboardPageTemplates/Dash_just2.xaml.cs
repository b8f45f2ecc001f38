using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using CarScannerMaui.Models;

namespace CarScannerMaui.Dashboard.DashboardPageTemplates;

/// <summary>
/// Dashboard template with 30 item slots; both rotation overrides are empty, so orientation changes
/// leave this layout unchanged.
/// </summary>
public class Dash_just2 : BaseDashboardPage
{
    public Dash_just2()
    {
    }

    public override string PreviewFile => "layout_preview_2.jpg";
    public override int ItemsCount => 30;
    public override DashboardTypes DashboardType => DashboardTypes.DashType_just2;

    protected override void RotateVertical()
    {
    }

    protected override void RotateHorizontal()
    {
    }
}
