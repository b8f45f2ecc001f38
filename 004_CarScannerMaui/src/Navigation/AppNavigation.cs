using Microsoft.Maui.Controls;

namespace CarScannerMaui.Navigation;

public static partial class AppNavigation
{
    public static void SetRootPage<
#if ANDROID
        [System.Diagnostics.CodeAnalysis.DynamicallyAccessedMembers(
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicConstructors |
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicConstructors |
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties
        )]
#endif
        TPage>()
        where TPage : Page
    {
        SetWindowRootPage(RoutesResolver.CreatePage<TPage>());
    }

    public static void SetRootPage(string routeKey)
    {
        SetWindowRootPage(RoutesResolver.CreatePage(routeKey));
    }

    private static void SetWindowRootPage(Page rootPage)
    {
        var windows = Application.Current?.Windows;

        if (windows is null || windows.Count == 0)
        {
            Application.Current?.OpenWindow(new Window(rootPage));
            return;
        }

        if (windows.Count > 1)
        {
            var extraWindows = windows.Skip(1).ToArray();

            foreach (var extraWindow in extraWindows)
            {
                Application.Current!.CloseWindow(extraWindow);
            }
        }

        windows[0].Page = rootPage;
    }
}
