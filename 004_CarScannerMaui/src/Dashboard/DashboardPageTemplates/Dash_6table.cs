/*
 * Defines a six-item dashboard page on a uniform grid of 3 by 2 cells. The pair is swapped to 2 by
 * 3 when the orientation changes.
 */
namespace CarScannerMaui.Dashboard.DashboardPageTemplates;

public class Dash_6table : BaseDashboardPage
{
    public override DashboardTypes DashboardType => DashboardTypes.Sixtable;

    public override string PreviewFile => "Dash_6table.png";

    public override int ItemsCount => 6;

    protected override void RotateVertical()
    {
        SetUniformGrid(3, 2);
    }

    protected override void RotateHorizontal()
    {
        SetUniformGrid(2, 3);
    }

    public Dash_6table() : base()
    {
    }
}
