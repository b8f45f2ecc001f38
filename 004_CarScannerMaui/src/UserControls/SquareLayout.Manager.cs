using Microsoft.Maui.Layouts;

namespace CarScannerMaui.UserControls;

/// <summary>
/// The layout's rule: children stacked top to bottom at the full width; a child marked IsSquare
/// is as tall as it is wide.
/// </summary>
public partial class SquareLayout
{
    public static readonly BindableProperty IsSquareProperty =
        BindableProperty.CreateAttached("IsSquare", typeof(bool), typeof(SquareLayout), false);

    public static bool GetIsSquare(BindableObject view) => (bool)view.GetValue(IsSquareProperty);

    protected override ILayoutManager CreateLayoutManager() => new SquareLayoutManager(this);

    private sealed class SquareLayoutManager(SquareLayout layout) : ILayoutManager
    {
        public Size Measure(double widthConstraint, double heightConstraint)
        {
            double height = 0, width = 0;
            // Children that are not IView are skipped in both measure and arrange.
            foreach (var child in layout.OfType<IView>())
            {
                var size = ChildSize(child, widthConstraint, heightConstraint);
                width = Math.Max(width, size.Width);
                height += size.Height;
            }
            // The width is the constraint unless that is infinite, in which case it is the widest
            // child. The height is the sum of the children's heights.
            return new Size(double.IsInfinity(widthConstraint) ? width : widthConstraint, height);
        }

        public Size ArrangeChildren(Rect bounds)
        {
            double y = bounds.Top;
            foreach (var child in layout.OfType<IView>())
            {
                // Each child is measured again at the final width with unbounded height, so a
                // square child gets a width-by-width slot, e.g. 300 × 300 at width 300.
                var size = ChildSize(child, bounds.Width, double.PositiveInfinity);
                child.Arrange(new Rect(bounds.Left, y, bounds.Width, size.Height));
                y += size.Height;
            }
            return new Size(bounds.Width, y - bounds.Top);
        }

        private static Size ChildSize(IView child, double width, double height)
        {
            // A square child is made square only under a finite width; under infinite width it is
            // measured as usual. Its own measured height is ignored.
            if (child is BindableObject bindable && GetIsSquare(bindable) && !double.IsInfinity(width))
            {
                child.Measure(width, width);
                return new Size(width, width);
            }
            return child.Measure(width, height);
        }
    }
}
