/*
 * Editor section for an item's background. Its labeled rows follow the shared element-visibility
 * flags, and the rotate button moves the gradient angle in its text entry forward by 45 degrees.
 */
using CarScannerMaui.Dashboard.ItemEditor.items;
using CarScannerMaui.Dashboard.ViewModels;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using SkiaSharp;
using SkiaSharp.Views.Maui;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using CarScannerMaui.Common.Services.Platforming;

namespace CarScannerMaui.Dashboard.ItemEditor;

public partial class SectionBackground : ContentView
{
    public SectionBackground()
    {
        InitializeComponent();
        btnRotateGradient.Tapped += (_, _) => PlatformServices.Haptics.Vibrate();

        DashboardItemViewModel.elementVisible.PropertyChanged += ElementVisible_PropertyChanged;
        ElementVisible_PropertyChanged(null, null);
    }

    private void ElementVisible_PropertyChanged(object? sender, PropertyChangedEventArgs? e)
    {
        for (int i = 0; i < layout.Children.Count; i++)
            if (layout.Children[i] is LabeledElement element)
                element.IsVisible = DashboardItemViewModel.Element[element.Tag];
    }

    /// <summary>
    /// Text that does not parse counts as 0 and gives 45, and 330 gives 375 % 360 = 15. The C#
    /// remainder keeps the sign, so -90 gives -45, not 315.
    /// </summary>
    private void btnRotateGradient_Tapped(object? sender, EventArgs e)
    {
        // 45 degrees further, round the circle.
        eBackgroundGradientRotate.Text = ((double.TryParse(eBackgroundGradientRotate.Text, out double angle) ? angle : 0) + 45) % 360 + "";
    }
}
