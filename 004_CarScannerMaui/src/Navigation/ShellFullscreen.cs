namespace CarScannerMaui.Navigation;

/// <summary>
/// Provides functionality to enable or disable fullscreen mode for a <see cref="ContentPage"/> within a <see
/// cref="Shell"/> context.
/// </summary>
/// <remarks>The ShellFullscreen class toggles fullscreen mode for content pages hosted in a Shell by switching
/// navigation bar and tab bar visibility, as well as animation and safe area behavior.
/// This is useful for scenarios such as media playback, immersive experiences, or custom UI requirements where
/// standard chrome needs to be hidden. These methods should be called on the UI thread.</remarks>
public static class ShellFullscreen
{
    private sealed record FullscreenState(
        bool NavBarIsVisible,
        bool TabBarIsVisible,
        bool NavBarAnimationEnabled,
        SafeAreaEdges PageSafeAreaEdges,
        SafeAreaEdges? ContentSafeAreaEdges);

    public static void Enable(ContentPage page)
        => Set(page, enabled: true);

    public static void Disable(ContentPage page)
        => Set(page, enabled: false);

    public static void Set(ContentPage page, bool enabled)
    {
#if ANDROID
        Shell.SetNavBarIsVisible(page, !enabled);
        Shell.SetTabBarIsVisible(page, !enabled);
        Shell.SetNavBarHasShadow(page, !enabled);
        page.SetValue(Shell.NavBarAnimationEnabledProperty, !enabled);

        page.SafeAreaEdges = enabled ? SafeAreaEdges.None : SafeAreaEdges.Default;

        if (page.Content is not null)
            SetSafeAreaEdges(page.Content, SafeAreaEdges.None);

        if (page.Handler != null)
            page.Handler.UpdateValue(nameof(ContentPage.SafeAreaEdges));
#endif
    }

    private static void SetSafeAreaEdges(View view, SafeAreaEdges safeAreaEdges)
    {
        switch (view)
        {
            case Layout layout:
                layout.SafeAreaEdges = safeAreaEdges;
                break;
            case ContentView contentView:
                contentView.SafeAreaEdges = safeAreaEdges;
                break;
            case Border border:
                border.SafeAreaEdges = safeAreaEdges;
                break;
            case ScrollView scrollView:
                scrollView.SafeAreaEdges = safeAreaEdges;
                break;
        }
    }
}
