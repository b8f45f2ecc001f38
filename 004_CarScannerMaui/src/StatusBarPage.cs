/*
 * An empty content page type with no added behavior.
 */
namespace CarScannerMaui;

public class StatusBarPage : ContentPage
{
}
