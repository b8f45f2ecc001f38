/*
 * Pads an Android content page so that its content clears the system safe area (the screen edges
 * covered by system bars). Each time the page loads, appears or resizes, and the auto flag is on,
 * it reads the overlap from AndroidSafeAreaService. It then rebuilds Padding from
 * BaseContentPadding and adds the inset on each side chosen in AutoSafeAreaSides. On other
 * platforms every path returns early. Disappearing or unloading cancels the shared
 * CancellationTokenSource and swaps in a new one.
 */
using System.Diagnostics;

using Microsoft.Maui.Platform;

namespace CarScannerMaui.Controls;

public partial class AutoAdjustableContentPage : ContentPagePlus
{
	public AutoAdjustableContentPage()
    {
        Loaded += AutoAdjustableContentPage_Loaded;
        Unloaded += AutoAdjustableContentPage_Unloaded;
        SizeChanged += AutoAdjustableContentPage_SizeChanged;
    }

    public bool AutoSafeAreaEnabled
    {
        set => SetValue(AutoSafeAreaEnabledProperty, value);
    }

    public AutoSafeAreaSides AutoSafeAreaSides
    {
        set => SetValue(AutoSafeAreaSidesProperty, value);
    }

    public Thickness BaseContentPadding
    {
        set => SetValue(BaseContentPaddingProperty, value);
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();

        Thread.Sleep(100);

        if ((bool)GetValue(AutoSafeAreaEnabledProperty))
        {
            ScheduleSafeAreaChecks();
        }
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();

        CancelSafeAreaChecks();
    }

    private void AutoAdjustableContentPage_Loaded(object? sender, System.EventArgs e)
    {
        if ((bool)GetValue(AutoSafeAreaEnabledProperty))
        {
            ScheduleSafeAreaChecks();
        }
    }

    private void AutoAdjustableContentPage_Unloaded(object? sender, System.EventArgs e)
    {
        CancelSafeAreaChecks();
    }

    private void AutoAdjustableContentPage_SizeChanged(object? sender, System.EventArgs e)
    {
        if ((bool)GetValue(AutoSafeAreaEnabledProperty))
        {
            ScheduleSafeAreaChecks();
        }
    }

    private static void OnAutoSafeAreaPropertyChanged(
        BindableObject bindable,
        object oldValue,
        object newValue)
    {
        // Changes raised on any bindable other than this page type are ignored.
        if (bindable is not AutoAdjustableContentPage page)
            return;

        Trace.WriteLine($"[SafeArea] Triggered by: {newValue}");

        // Switching the feature off cancels pending checks and removes the inset. A
        // BaseContentPadding change recomputes the padding, and any other value reapplies the
        // current safe area.
        if (newValue as string == nameof(AutoSafeAreaEnabled))
        {
            if ((bool)page.GetValue(AutoSafeAreaEnabledProperty))
            {
                page.ScheduleSafeAreaChecks();
            }
            else
            {
                page.CancelSafeAreaChecks();
                page.SetSafeAreaInset(false);
            }
        }
        else if (newValue as string == nameof(BaseContentPadding))
        {
            if ((bool)page.GetValue(AutoSafeAreaEnabledProperty))
                page.ScheduleSafeAreaChecks();
        }
        else
        {
            if ((bool)page.GetValue(AutoSafeAreaEnabledProperty))
                page.ApplyCurrentSafeArea();
        }
    }

    /// <summary>
    /// This does not queue anything: on Android it applies the current safe area at once.
    /// </summary>
    private void ScheduleSafeAreaChecks()
    {
        if (!OperatingSystem.IsAndroid())
            return;

        ApplyCurrentSafeArea();
    }

    private void ApplyCurrentSafeArea()
    {
        if (!OperatingSystem.IsAndroid())
            return;

        ApplySafeArea(AndroidSafeAreaService.GetContentPageSafeArea(this));
    }

    private void ApplySafeArea       (SafeAreaOverlap safeArea)
    {
        if (!OperatingSystem.IsAndroid())
            return;

        var currentWindowInsets = safeArea;

        // An empty overlap leaves Padding as it is, so earlier insets are kept rather than
        // cleared.
        if (currentWindowInsets == SafeAreaOverlap.Empty)
            return;

        var sides = (AutoSafeAreaSides)GetValue(AutoSafeAreaSidesProperty);
        // Padding is first reset to the base value, so repeated calls add the insets once and do
        // not stack them.
        Padding = (Thickness)GetValue(BaseContentPaddingProperty);

        // For example, with a base of 10 on every side, insets of Top 24 and Bottom 16, and sides
        // Top|Bottom, the result is (10, 34, 10, 26).
        if (sides.HasFlag(AutoSafeAreaSides.Left))
            Padding = new(Padding.Left + currentWindowInsets.Left, Padding.Top, Padding.Right, Padding.Bottom);

        if (sides.HasFlag(AutoSafeAreaSides.Top))
            Padding = new(Padding.Left, Padding.Top + currentWindowInsets.Top, Padding.Right, Padding.Bottom);

        if (sides.HasFlag(AutoSafeAreaSides.Right))
            Padding = new(Padding.Left, Padding.Top, Padding.Right + currentWindowInsets.Right, Padding.Bottom);

        if (sides.HasFlag(AutoSafeAreaSides.Bottom))
            Padding = new(Padding.Left, Padding.Top, Padding.Right, Padding.Bottom + currentWindowInsets.Bottom);
    }

    private void CancelSafeAreaChecks()
    {
        // The source is replaced after Cancel so that later cancellations act on a live token.
        // Exceptions from this step are swallowed.
        if (!CancellationTokenSource.IsCancellationRequested)
        {
            try
            {
                CancellationTokenSource.Cancel();
                CancellationTokenSource = new();
            }
            catch
            { }
        }
    }
}
