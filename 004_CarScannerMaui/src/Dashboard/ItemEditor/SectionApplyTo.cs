/*
 * Editor section that copies the style of a selected dashboard item and applies it, either whole
 * or colours only, to other items on the current page or on all pages. The Copy button stores the
 * current page's SelectedItem. Each apply method uses pasteItem as the source, falling back to
 * copyItem, and returns early while both are null. An apply walks the items from an
 * ElementReflection.EnumerateElementItems overload, which sets the page scope and an optional
 * item-type filter, and calls copyStylesFrom on each item's model. It then forces updateStyle on
 * every item of the pages it touched. Labeled rows show or hide according to the shared
 * DashboardItemViewModel element-visibility flags.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using CarScannerMaui.Common.Services.Platforming;
using CarScannerMaui.Dashboard.DashboardPageTemplates;
using CarScannerMaui.Dashboard.ItemEditor.items;
using CarScannerMaui.Dashboard.ViewModels;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using SkiaSharp;
using SkiaSharp.Views.Maui;
using BaseDashboardItem = CarScannerMaui.Dashboard.Views.BaseDashboardItemView;
using BaseViewModelItemWithColor = CarScannerMaui.Dashboard.Models.DashboardItem;

namespace CarScannerMaui.Dashboard.ItemEditor;

/// <summary>
/// Interaction logic for SectionApplyTo.xaml
/// </summary>
public partial class SectionApplyTo : ContentView
{
    /// <summary>
    /// pages is kept by reference and indexed with currentPageIdx, so currentPageIdx must be a
    /// valid index into it for Copy and for the current-page applies.
    /// </summary>
    public SectionApplyTo(List<BaseDashboardPage> pages, int currentPageIdx)
    {
        InitializeComponent();
        this.currentPageIdx = currentPageIdx;
        this.pages = pages;

        // These lambdas only trigger a haptic vibration on tap; they do no style work.
        btnCopyStyle.Tapped += (_, _) => PlatformServices.Haptics.Vibrate();
        btnPasteStyle.Tapped += (_, _) => PlatformServices.Haptics.Vibrate();
        btnApplyCurrentPage.Tapped += (_, _) => PlatformServices.Haptics.Vibrate();
        btnApplyToPageAllTypes.Tapped += (_, _) => PlatformServices.Haptics.Vibrate();
        btnApplyToAllPages.Tapped += (_, _) => PlatformServices.Haptics.Vibrate();
        btnApplyColorToPageAllTypes.Tapped += (_, _) => PlatformServices.Haptics.Vibrate();
        btnApplyColorToPage.Tapped += (_, _) => PlatformServices.Haptics.Vibrate();
        btnApplyColorToAllPagesSameType.Tapped += (_, _) => PlatformServices.Haptics.Vibrate();
        btnApplyColorToAllPages.Tapped += (_, _) => PlatformServices.Haptics.Vibrate();

        // Subscribes to the shared visibility flags, then runs the handler once with null
        // arguments, which it never reads, so the rows start in the right state.
        DashboardItemViewModel.elementVisible.PropertyChanged += ElementVisible_PropertyChanged;
        ElementVisible_PropertyChanged(null, null);
    }

    /// <summary>
    /// Shows each LabeledElement child of layout only when the flag for its Tag in
    /// DashboardItemViewModel.Element is set; other children are left alone.
    /// </summary>
    private void ElementVisible_PropertyChanged(object? sender, PropertyChangedEventArgs? e)
    {
        for (int i = 0; i < layout.Children.Count; i++)
            if (layout.Children[i] is LabeledElement element)
                element.IsVisible = DashboardItemViewModel.Element[element.Tag];
    }

    private void btnApplyCurrentPage_Tapped(object? sender, EventArgs e)
    {
        if ((pasteItem ?? copyItem) == null) return;   // nothing copied yet
        // Copies the style to the items of the source's type on the current page, then redraws it.
        foreach (var item in ElementReflection.EnumerateElementItems(currentPageIdx, (pasteItem ?? copyItem!).ItemType, pages))
            item.Model.copyStylesFrom(pasteItem ?? copyItem!);

        // Every item on the current page is restyled with force, not only the items just changed.
        foreach (BaseDashboardItem item in pages[currentPageIdx])
            item.updateStyle(force: true);
    }
    /// <summary>
    /// Same as the current-page apply but without the type filter, so every item on the current
    /// page receives the full style.
    /// </summary>
    private void btnApplyToPageAllTypes_Tapped(object? sender, EventArgs e)
    {
        if ((pasteItem ?? copyItem) == null) return;   // nothing copied yet
        foreach (var item in ElementReflection.EnumerateElementItems(currentPageIdx, pages))
            item.Model.copyStylesFrom(pasteItem ?? copyItem!);

        foreach (var item in pages[currentPageIdx])
            item.updateStyle(force: true);
    }

    /// <summary>
    /// Applies the full style to items on every page, then force-refreshes each item of each page,
    /// so the cost grows with the whole dashboard.
    /// </summary>
    private void btnApplyToAllPages_Tapped(object? sender, EventArgs e)
    {
        if ((pasteItem ?? copyItem) == null) return;   // nothing copied yet
        foreach (var item in ElementReflection.EnumerateElementItems(pages))
            item.Model.copyStylesFrom(pasteItem ?? copyItem!);

        foreach (var page in pages)
            foreach (BaseDashboardItem item in page)
                item.updateStyle(force: true);
    }

    /// <summary>
    /// Colour-only counterpart of the all-types apply on the current page.
    /// </summary>
    private void btnApplyColorToPageAllTypes_Tapped(object? sender, EventArgs e)
    {
        if ((pasteItem ?? copyItem) == null) return;   // nothing copied yet
        BaseViewModelItemWithColor sourceItem = pasteItem ?? copyItem!;
        BaseViewModelItemWithColor destinationItem;
        foreach (var item in ElementReflection.EnumerateElementItems(currentPageIdx, pages))
        {
            destinationItem = item.Model;

            // Only the colours are copied (the tile menu's rule); all other style settings stay as they were.
            destinationItem.copyStylesFrom(sourceItem, colorsOnly: true);
        }

        foreach (var item in pages[currentPageIdx])
            item.updateStyle(force: true);
    }
    /// <summary>
    /// Colour-only apply, limited to items on the current page whose type matches the source's
    /// ItemType.
    /// </summary>
    private void btnApplyColorToPage_Tapped(object? sender, EventArgs e)
    {
        if ((pasteItem ?? copyItem) == null) return;   // nothing copied yet
        // The source's item type limits the enumeration.
        var itemType = (pasteItem ?? copyItem!).ItemType;
        BaseViewModelItemWithColor sourceItem = pasteItem ?? copyItem!;
        BaseViewModelItemWithColor destinationItem;
        foreach (var item in ElementReflection.EnumerateElementItems(currentPageIdx, itemType, pages))
        {
            destinationItem = item.Model;

            destinationItem.copyStylesFrom(sourceItem, colorsOnly: true);
        }

        foreach (var item in pages[currentPageIdx])
            item.updateStyle(force: true);
    }
    /// <summary>
    /// Colours go to items of the source's type across all pages, so every page is refreshed
    /// afterwards.
    /// </summary>
    private void btnApplyColorToAllPagesSameType_Tapped(object? sender, EventArgs e)
    {
        if ((pasteItem ?? copyItem) == null) return;   // nothing copied yet
        var itemType = (pasteItem ?? copyItem!).ItemType;
        BaseViewModelItemWithColor sourceItem = pasteItem ?? copyItem!;
        BaseViewModelItemWithColor destinationItem;
        foreach (var item in ElementReflection.EnumerateElementItems(itemType, pages))
        {
            destinationItem = item.Model;

            destinationItem.copyStylesFrom(sourceItem, colorsOnly: true);
        }

        foreach (var page in pages)
            foreach (BaseDashboardItem item in page)
                item.updateStyle(force: true);
    }

    /// <summary>
    /// Widest colour apply: every item on every page, whatever its type.
    /// </summary>
    private void btnApplyColorToAllPages_Tapped(object? sender, EventArgs e)
    {
        if ((pasteItem ?? copyItem) == null) return;   // nothing copied yet
        BaseViewModelItemWithColor sourceItem = pasteItem ?? copyItem!;
        BaseViewModelItemWithColor destinationItem;
        foreach (var item in ElementReflection.EnumerateElementItems(pages))
        {
            destinationItem = item.Model;

            destinationItem.copyStylesFrom(sourceItem, colorsOnly: true);
        }

        foreach (var page in pages)
            foreach (BaseDashboardItem item in page)
                item.updateStyle(force: true);
    }

    /// <summary>
    /// If the page has no selected item, copyItem becomes null and every apply returns early until
    /// a later copy. Clearing pasteItem makes the applies use this fresh copy rather than an item
    /// pasted earlier.
    /// </summary>
    private void btnCopyStyle_Tapped(object? sender, EventArgs e)
    {
        copyItem = pages[currentPageIdx].SelectedItem;
        pasteItem = null;
    }

    /// <summary>
    /// Fixes the current copy as the source; the next Copy clears it again.
    /// </summary>
    private void btnPasteStyle_Tapped(object? sender, EventArgs e)
    {
        pasteItem = copyItem;
    }
}
