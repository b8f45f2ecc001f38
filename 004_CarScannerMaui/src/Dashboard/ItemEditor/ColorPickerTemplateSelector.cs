/*
 * A DataTemplateSelector that carries two settable DataTemplate properties, ColorTemplate and
 * TransparentTemplate; both stay null until they are assigned.
 */
using CarScannerMaui.Dashboard;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace CarScannerMaui.Dashboard.ItemEditor
{
    internal partial class ColorPickerTemplateSelector : DataTemplateSelector
    {
        public DataTemplate ColorTemplate { get; set; }
        public DataTemplate TransparentTemplate { get; set; }

        public ColorPickerTemplateSelector()
        {
        }
    }
}
