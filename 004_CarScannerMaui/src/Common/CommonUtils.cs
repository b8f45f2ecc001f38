namespace CarScannerMaui.Common
{
    /// <summary>Small helpers the pages import with using static.</summary>
    public static class CommonUtils
    {
        /// <summary>True in the XAML designer (no adapter traffic is shown there).</summary>
        public static bool IsDesignMode => DesignMode.IsDesignModeEnabled;
    }
}

namespace CarScannerMaui
{
    public static partial class MauiProgram
    {
        /// <summary>Main-thread helper: runs an action on the UI thread after a delay.</summary>
        public static class MH
        {
            public static void PostDelayed(Action action, int milliseconds)
            {
                _ = Task.Delay(milliseconds).ContinueWith(_ => MainThread.BeginInvokeOnMainThread(() =>
                {
                    try
                    {
                        action();
                    }
                    catch (Exception ex)
                    {
                        System.Diagnostics.Debug.WriteLine(ex);
                    }
                }));
            }

            /// <summary>The action without a result (Entry.Focus returns a bool).</summary>
            public static void PostDelayed(Func<bool> action, int milliseconds) => PostDelayed(() => { action(); }, milliseconds);
        }
    }
}
