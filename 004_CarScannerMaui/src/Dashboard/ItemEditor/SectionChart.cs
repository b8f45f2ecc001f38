/*
 * Editor section for chart settings. It subscribes to the shared visibility flags and sets its
 * labeled rows visible or hidden once at construction and again whenever a flag changes.
 */
using CarScannerMaui.Dashboard.ItemEditor.items;
using CarScannerMaui.Dashboard.ViewModels;
using Microsoft.Maui.Controls;
using SkiaSharp.Views.Maui;
using System.ComponentModel;
using CarScannerMaui.Dashboard.Models;

namespace CarScannerMaui.Dashboard.ItemEditor;

public partial class SectionChart : ContentView
{
    public SectionChart()
    {
        InitializeComponent();

        DashboardItemViewModel.elementVisible.PropertyChanged += ElementVisible_PropertyChanged;
        ElementVisible_PropertyChanged(null, null);
    }

    /// <summary>
    /// The constructor passes a null sender and null arguments, which works because neither is
    /// read.
    /// </summary>
    private void ElementVisible_PropertyChanged(object? sender, PropertyChangedEventArgs? e)
    {
        for (int i = 0; i < layout.Children.Count; i++)
            if (layout.Children[i] is LabeledElement element)
                element.IsVisible = DashboardItemViewModel.Element[element.Tag];
    }
}
