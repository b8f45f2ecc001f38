/*
 * Defines a four-item dashboard page laid out as a uniform 2 by 2 grid in both orientations, so
 * rotating the device leaves the arrangement unchanged.
 */
namespace CarScannerMaui.Dashboard.DashboardPageTemplates;

public class Dash_4table : BaseDashboardPage
{
    public override DashboardTypes DashboardType => DashboardTypes.Fourtable;

    public override string PreviewFile => "Dash_4table.png";

    public override int ItemsCount => 4;

    protected override void RotateVertical()
    {
        SetUniformGrid(2, 2);
    }

    protected override void RotateHorizontal()
    {
        SetUniformGrid(2, 2);
    }

    public Dash_4table() : base()
    {
    }
}
