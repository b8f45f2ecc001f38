/*
 * Hosts the EULA label; its two private helpers each widen the label to the page width less 40
 * when that is larger, e.g. page 400 and label 300 → 360.
 */
using CarScannerMaui.Localizations;

namespace CarScannerMaui.InApp
{
    public partial class PageEULA : ContentPage
    {
        public PageEULA()
        {
            InitializeComponent();
        }

        private void SetEULARustore()
        {
            double maxLabelWidth = Math.Max(lbEULA.Width, Width - 40);

            lbEULA.WidthRequest = maxLabelWidth;
        }

        private void SetEULARus()
        {
            double maxLabelWidth = Math.Max(lbEULA.Width, Width - 40);
            lbEULA.WidthRequest = maxLabelWidth;
        }
    }
}
