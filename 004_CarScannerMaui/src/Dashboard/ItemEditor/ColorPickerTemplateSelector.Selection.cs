namespace CarScannerMaui.Dashboard.ItemEditor
{
    internal partial class ColorPickerTemplateSelector
    {
        /// <summary>A fully transparent colour gets the transparent template, any other colour the colour template.</summary>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container) =>
            item is Color { Alpha: 0 } ? TransparentTemplate : ColorTemplate;
    }
}
