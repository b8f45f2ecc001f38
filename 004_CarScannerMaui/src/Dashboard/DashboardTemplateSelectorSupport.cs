namespace CarScannerMaui
{
    public partial class App
    {
        /// <summary>
        /// The smallest preview tile of the layout selector, in the unit the selector scales by 0.8 / 3.8
        /// (665 gives 140, the selector's own smallest content width).
        /// </summary>
        public static int UserGroupMinSize { get; set; } = 665;

        /// <summary>Set while the dashboard is shown as the fault-code view; this app opens no such view, so it stays false.</summary>
        public static bool IsFaultCodeView { get; set; }
    }
}

namespace CarScannerMaui.Dashboard
{
    /// <summary>What the layout selector reads of its collection.</summary>
    public static class CollectionViewTemplatedItems
    {
        extension(CollectionView collectionView)
        {
            /// <summary>The views the item template made for the items on screen.</summary>
            public IEnumerable<Element> TemplatedItems => ((IVisualTreeElement)collectionView).GetVisualChildren().OfType<Element>();
        }
    }
}
