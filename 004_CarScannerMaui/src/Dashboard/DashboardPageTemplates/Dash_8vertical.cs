/*
 * Defines an eight-item dashboard page as a single line of equal cells: 8 by 1 in one orientation
 * and 1 by 8 in the other.
 */
namespace CarScannerMaui.Dashboard.DashboardPageTemplates;

internal class Dash_8vertical : BaseDashboardPage
{
    public override DashboardTypes DashboardType => DashboardTypes.Eightvertical;

    public override string PreviewFile => "Dash_8vertical.png";

    public override int ItemsCount => 8;

    protected override void RotateVertical()
    {
        SetUniformGrid(8, 1);
    }

    protected override void RotateHorizontal()
    {
        SetUniformGrid(1, 8);
    }

    public Dash_8vertical() : base()
    {
    }
}
