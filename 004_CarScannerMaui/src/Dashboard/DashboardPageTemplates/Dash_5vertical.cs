/*
 * Defines a five-item dashboard page as a single line of equal cells: 5 by 1 in one orientation
 * and 1 by 5 in the other.
 */
namespace CarScannerMaui.Dashboard.DashboardPageTemplates;

public class Dash_5vertical : BaseDashboardPage
{
    public override DashboardTypes DashboardType => DashboardTypes.Fivevertical;

    public override string PreviewFile => "Dash_5vertical.png";

    public override int ItemsCount => 5;

    protected override void RotateVertical()
    {
        SetUniformGrid(5, 1);
    }

    protected override void RotateHorizontal()
    {
        SetUniformGrid(1, 5);
    }

    public Dash_5vertical() : base()
    {
    }
}
