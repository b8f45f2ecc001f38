/*
 * Defines a twenty-item dashboard page on a uniform grid whose two dimensions, 5 and 4, swap
 * places between orientations.
 */
namespace CarScannerMaui.Dashboard.DashboardPageTemplates;

internal class Dash_4x5 : BaseDashboardPage
{
    public override DashboardTypes DashboardType => DashboardTypes.FourX5;

    public override string PreviewFile => "Dash_4x5.png";

    /// <summary>
    /// Matches the grid's cell count: 5 × 4 = 20.
    /// </summary>
    public override int ItemsCount => 20;

    protected override void RotateVertical()
    {
        SetUniformGrid(5, 4);
    }

    protected override void RotateHorizontal()
    {
        SetUniformGrid(4, 5);
    }

    public Dash_4x5() : base()
    {
    }
}
