using CarScannerMaui.Pages;

namespace CarScannerMaui.Views.Dialogs
{
    /// <summary>The app's busy overlay (the main page's activity frame), callable from any thread.</summary>
    public static class DialogManager
    {
        public static void ShowLoading() => SimpleMainPage.ShowActivityFrame();

        public static void HideLoading() => SimpleMainPage.HideActivityFrame();
    }
}
