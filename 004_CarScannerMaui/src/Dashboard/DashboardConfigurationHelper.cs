/*
 * Saves dashboard pages and colors dashboard items by the selected theme. Save turns each page
 * model into its stored model through GetModel and passes the whole array to the configuration's
 * Dashboard store in one call. ApplyCurrentTheme reads the selected theme from that same
 * configuration and calls one of three per-item extension methods, each of which picks colors by
 * the item's DashboardItemType. The CarScanner theme sets both foreground and background, while
 * the light and dark themes change only the foreground of some types and switch text coloring on.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using CarScannerMaui.Common.Services.Configuration;
using CarScannerMaui.Dashboard.Models;
using CarScannerMaui.OBD2.PIDS.CalculatedPIDs;
using CarScannerMaui.OBD2.PIDS;

namespace CarScannerMaui.Dashboard
{
    internal partial class DashboardConfirurationHelper
    {
        /// <summary>
        /// Saves dashboard pages to storage
        /// </summary>
        /// <param name="pageModels"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Save(IEnumerable<DashboardPageModel> pageModels)
        {
            // ToArray runs every GetModel call before Save sees the data, so the store gets a
            // finished array rather than a lazy query over the live page models.
            App.Configuration.Dashboard.Save(pageModels.Select(x => x.GetModel()).ToArray());
        }
    }

    internal static class DashboardThemesHelper
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ApplyCurrentTheme(this DashboardItem item)
        {
            switch (App.Configuration.Dashboard.SelectedTheme)
            {
                case DashboardThemes.Light:
                    item.ApplyLightTheme();
                    break;
                case DashboardThemes.Dark:
                    item.ApplyDarkTheme();
                    break;
                // Any theme value without its own case, including an undefined enum value, falls
                // through to the CarScanner colors.
                case DashboardThemes.CarScannerColors:
                default:
                    item.ApplyCarScannerTheme();
                    break;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ApplyCarScannerTheme(this DashboardItem item)
        {
            // Every item type ends with both colors set here, because the default branch catches
            // WidgetBasic and any type without a case.
            switch (item.DashboardItemType)
            {
                case DashboardItemTypes.GaugeSpeedometer:
                case DashboardItemTypes.GaugeCircled:
                case DashboardItemTypes.GaugeMinMax:
                    item.ForeColor = Color.FromArgb("#F78216");
                    item.BackgroundColor = Color.FromArgb("#1E1F28");
                    break;
                case DashboardItemTypes.WidgetDouble:
                    item.ForeColor = Color.FromArgb("#F0A04B");
                    item.BackgroundColor = Color.FromArgb("#3A506B");
                    break;
                case DashboardItemTypes.Chart:
                    item.ForeColor = Color.FromArgb("#1E1F28");
                    item.BackgroundColor = Color.FromArgb("#F5F5F5");
                    break;
                case DashboardItemTypes.Label:
                    item.ForeColor = Color.FromArgb("#F5F5F5");
                    item.BackgroundColor = Color.FromArgb("#36383B");
                    break;
                case DashboardItemTypes.HorizontalBar:
                    item.ForeColor = Color.FromArgb("#E7C1C9");
                    item.BackgroundColor = Color.FromArgb("#3A506B");
                    break;
                case DashboardItemTypes.WidgetBasic:
                default:
                    item.ForeColor = Color.FromArgb("#1E1F28");
                    item.BackgroundColor = Color.FromArgb("#F5F5F5");
                    break;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ApplyLightTheme(this DashboardItem item)
        {
            // Only six types get a new foreground. WidgetBasic, WidgetDouble and any other type
            // keep their current ForeColor, and no branch changes BackgroundColor, so a background
            // set earlier, for example by the CarScanner theme, stays in place.
            switch (item.DashboardItemType)
            {
                case DashboardItemTypes.Chart:
                    item.ForeColor = Color.FromArgb("#202020");
                    break;
                case DashboardItemTypes.Label:
                    item.ForeColor = Color.FromArgb("#404040");
                    break;
                case DashboardItemTypes.HorizontalBar:
                    item.ForeColor = Color.FromArgb("#404040");
                    break;
                case DashboardItemTypes.GaugeSpeedometer:
                    item.ForeColor = Color.FromArgb("#202020");
                    break;
                case DashboardItemTypes.GaugeCircled:
                    item.ForeColor = Color.FromArgb("#909090");
                    break;
                case DashboardItemTypes.GaugeMinMax:
                    item.ForeColor = Color.FromArgb("#909090");
                    break;
            }

            // This runs after the switch, so text coloring is enabled for every item type,
            // including the types the switch skipped.
            item.IsTextColoringEnabled = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ApplyDarkTheme(this DashboardItem item)
        {
            // The dark theme covers the same types as the light theme: six types get a foreground,
            // and the other types and every background are left as they were.
            switch (item.DashboardItemType)
            {
                case DashboardItemTypes.Chart:
                    item.ForeColor = Color.FromArgb("#C0C0C0");
                    break;
                case DashboardItemTypes.Label:
                    item.ForeColor = Color.FromArgb("#EAEAEA");
                    break;
                case DashboardItemTypes.HorizontalBar:
                    item.ForeColor = Color.FromArgb("#EAEAEA");
                    break;
                case DashboardItemTypes.GaugeSpeedometer:
                    item.ForeColor = Color.FromArgb("#909090");
                    break;
                case DashboardItemTypes.GaugeCircled:
                    item.ForeColor = Color.FromArgb("#404040");
                    break;
                case DashboardItemTypes.GaugeMinMax:
                    item.ForeColor = Color.FromArgb("#404040");
                    break;
            }

            item.IsTextColoringEnabled = true;
        }
    }
}
