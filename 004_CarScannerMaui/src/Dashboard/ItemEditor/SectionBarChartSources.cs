/*
 * Editor section for a bar chart's data sources. Its code only adds a haptic vibration when the
 * select-sensor button is tapped and does not subscribe to the visibility flags.
 */
using CarScannerMaui.Dashboard.ItemEditor.items;
using CarScannerMaui.Dashboard.ViewModels;
using Microsoft.Maui.Controls;
using SkiaSharp.Views.Maui;
using System.Diagnostics.CodeAnalysis;
using CarScannerMaui.Common.Services.Platforming;
using CarScannerMaui.Dashboard.Models;

namespace CarScannerMaui.Dashboard.ItemEditor;

public partial class SectionBarChartSources : ContentView
{
    public SectionBarChartSources()
    {
        InitializeComponent();

        btnSelectSensor.Tapped += (_, _) => PlatformServices.Haptics.Vibrate();
    }
}
