/*
 * Rebuilds the current dashboard's item location list from the view model's proxy item settings.
 * It turns each proxy entry into a new DashboardItem with the same position, size, rotation, font
 * and decimal settings.
 */
using CarScannerMaui.Abstract;
using CarScannerMaui.Dashboard.Models;
using Microsoft.Maui.Graphics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CarScannerMaui.Dashboard.ProxySettings
{
    public static class ProxyDashboardItemConverter
    {
        public static void Convert()
        {
            var vm = AbstractDependency.DashboardVM_Explicit;
            var itemsProxy = vm.GetProxyItemSettings();
            // The list is cleared first so it ends up holding only the converted proxy items;
            // calling Convert twice still leaves one item per proxy entry.
            vm.CurrentDashboard.ItemsContainerParams.Locations.Clear();
            // AddRange runs the lazy Select once and keeps the proxy order; a new Point is built
            // from the proxy's X and Y, and an empty proxy collection leaves the list empty.
            vm.CurrentDashboard.ItemsContainerParams.Locations.AddRange(itemsProxy.Select(proxy => new DashboardItem()
            {
                Location = new Point(proxy.Location.X, proxy.Location.Y),
                ElementId = proxy.ElementId,
                Width = proxy.Width,
                Height = proxy.Height,
                Rotation = proxy.Rotation,
                IsAllowMove = proxy.IsAllowMove,
                Id = proxy.Id,
                FontSize = proxy.FontSize,
                FontName = proxy.FontName,
                FontColor = proxy.FontColor,
                DecimalsCount = proxy.DecimalsCount,
                HaveDecimals = proxy.HaveDecimals
            }));
        }
    }
}
