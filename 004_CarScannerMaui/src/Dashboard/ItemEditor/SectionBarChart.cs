/*
 * Editor section for bar-chart settings. Its only logic keeps its labeled rows in step with the
 * shared DashboardItemViewModel visibility flags, applying them once at construction and again on
 * each change.
 */
using CarScannerMaui.Dashboard.ItemEditor.items;
using CarScannerMaui.Dashboard.ViewModels;
using Microsoft.Maui.Controls;
using SkiaSharp.Views.Maui;
using System.ComponentModel;

namespace CarScannerMaui.Dashboard.ItemEditor;

public partial class SectionBarChart : ContentView
{
    public SectionBarChart()
    {
        InitializeComponent();

        DashboardItemViewModel.elementVisible.PropertyChanged += ElementVisible_PropertyChanged;
        ElementVisible_PropertyChanged(null, null);
    }

    /// <summary>
    /// Rows are matched by their Tag; children that are not LabeledElement keep their current
    /// visibility.
    /// </summary>
    private void ElementVisible_PropertyChanged(object? sender, PropertyChangedEventArgs? e)
    {
        for (int i = 0; i < layout.Children.Count; i++)
            if (layout.Children[i] is LabeledElement element)
                element.IsVisible = DashboardItemViewModel.Element[element.Tag];
    }
}
