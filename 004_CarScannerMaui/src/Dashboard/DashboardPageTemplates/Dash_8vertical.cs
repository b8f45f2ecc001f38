namespace CarScannerMaui.Dashboard.DashboardPageTemplates;

internal class Dash_8vertical : BaseDashboardPage
{
    public override DashboardTypes DashboardType => DashboardTypes.Eightvertical;

    public override string PreviewFile => "Dash_8vertical.png";

    /// <summary>
    /// Eight slots, one per vertical column; keep in step with the Eightvertical layout.
    /// </summary>
    public override int ItemsCount => 8;

    protected override void RotateVertical()
    {
    }

    protected override void RotateHorizontal()
    {
    }

    public Dash_8vertical() : base()
    {
    }
}
