/*
 * An attached IsSquare flag that can be set on any bindable object and is kept in
 * IsSquareProperty.
 */
namespace CarScannerMaui.UserControls;

public partial class SquareLayout : Layout
{
    public static void SetIsSquare(BindableObject view, bool value)
    {
        view.SetValue(IsSquareProperty, value);
    }
}
