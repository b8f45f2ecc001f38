/*
 * Static class that keeps one private integer, _popupInProgress, as shared state.
 */
namespace CarScannerMaui.Controls;

public static class ActionSheetHelper
{
    private static int _popupInProgress;
}
