/*
 * Defines a twenty-five-item dashboard page on a uniform 5 by 5 grid, the same in both
 * orientations because a square grid looks the same either way.
 */
namespace CarScannerMaui.Dashboard.DashboardPageTemplates;

internal class Dash_5x5 : BaseDashboardPage
{
    public override DashboardTypes DashboardType => DashboardTypes.FiveX5;

    public override string PreviewFile => "Dash_5x5.png";

    public override int ItemsCount => 25;

    protected override void RotateVertical()
    {
        SetUniformGrid(5, 5);
    }

    protected override void RotateHorizontal()
    {
        SetUniformGrid(5, 5);
    }

    public Dash_5x5() : base()
    {
    }
}
