using Microsoft.Maui.Platform;
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.Primitives;
using CarScannerMaui.Controls;
using CarScannerMaui.Dashboard;
using CarScannerMaui.OBD2;
using CarScannerMaui.Settings;
using System.Diagnostics;


#if ANDROID


using Android.Graphics;
using Microsoft.Maui.Controls.Platform;
using Microsoft.Maui.Platform;

#endif

namespace CarScannerMaui;

public static class NavigationBarThemeManager
{
    public static void Apply(Page? page = null)
    {
        if(AppSettings.CurrentSettings.ThemeName != Themes.Classic)
            return;

#if ANDROID
        
        Task.Run(() =>
        {
            AlterNativeSystemNavigationBar(page, CarScannerMaui.Controls.Android.NavigationBarColors.NavigationBarTheme.ChameleonContrast, AppSettings.CurrentSettings.InheritNavigationBarColor);
        });
 
#endif
    }
#if ANDROID

    private static void AlterNativeSystemNavigationBar(Page? page, CarScannerMaui.Controls.Android.NavigationBarColors.NavigationBarTheme theme, bool inheritNavigationBarColor)
    {
        try
        {
            AppSettings Settings = AppSettings.CurrentSettings;

            NavigationBarHandlerStyler.SetNavigationBarColorSafeThreaded(theme, inheritNavigationBarColor,
                false);
            static void SetStatusbarThreadUI(AppSettings Settings, bool value, Page? page2, bool inheritNavigationBarColor)
            {
                bool useAppTheme = Settings.InheritNavigationBarColor;
                if (useAppTheme)
                {
                    if (page2?.Handler?.PlatformView is Android.Views.View nativeView)
                    {
                        Android.Graphics.Color color =
                            Colors.Black.ToPlatform(); //do not use themecolor. the handler is fetching the theme before the lsatest change has been applied

                        nativeView.SetBackgroundColor(color);
                    }

                    return;
                }

                NavigationBarHandlerStyler.SetSystemNavigationBarStatusBarBlackRoundedLight(value);
            }

            var page2 = page ?? (Application.Current?.Windows[0]?.Page);

            //When i did this synchronously it resulted in a freeze, because the ui thread was paused



            MainThread.BeginInvokeOnMainThread(() =>
            {
                SetStatusbarThreadUI(Settings, true, page2, inheritNavigationBarColor);
            });

        }
        catch (Exception e)
        {
            Debug.Write("Failed to apply navigation bar colors because the requested page does not have an instantiaed native visual Element. Probably it was not yet rendered");
        }

    }

#endif
}
