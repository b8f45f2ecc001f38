/*
 * Defines a thirty-item dashboard page on a uniform grid whose dimensions, 6 and 5, swap places
 * between orientations.
 */
namespace CarScannerMaui.Dashboard.DashboardPageTemplates;

internal class Dash_6x5 : BaseDashboardPage
{
    public override DashboardTypes DashboardType => DashboardTypes.SixX5;

    public override string PreviewFile => "Dash_6x5.png";

    /// <summary>
    /// Matches the grid's cell count: 6 × 5 = 30.
    /// </summary>
    public override int ItemsCount => 30;

    protected override void RotateVertical()
    {
        SetUniformGrid(6, 5);
    }

    protected override void RotateHorizontal()
    {
        SetUniformGrid(5, 6);
    }

    public Dash_6x5() : base()
    {
    }
}
