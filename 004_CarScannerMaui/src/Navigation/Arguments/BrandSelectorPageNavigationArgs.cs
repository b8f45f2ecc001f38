/*
 * Positional record carrying the page route to navigate to next.
 */
using CarScannerMaui.Settings.SettingsPages;

namespace CarScannerMaui.Navigation.Arguments;

public sealed record BrandSelectorPageNavigationArgs(PageRoute NextNavigationPage)
{
}
