using CarScannerMaui.Navigation;
using CarScannerMaui.Settings;
using CarScannerMaui.ViewModels;

namespace CarScannerMaui.Dashboard
{
    /// <summary>How the head-up display draws the dashboard: its theme's background, its scale and which way it is mirrored.</summary>
    public sealed class HUDSettings(DrivingTraction traction, DashboardThemes style, double scale, bool reversedHorizontal, bool reversedVertical)
    {
        public DrivingTraction Traction => traction;
        public DashboardThemes Style => style;
        public double Scale => scale;
        public bool ReversedHorizontal => reversedHorizontal;
        public bool ReversedVertical => reversedVertical;
    }

    /// <summary>
    /// The head-up display mode: the phone lies under the windscreen and the driver reads the dashboard's reflection,
    /// so the dashboard's layer is drawn mirrored (and scaled) on the style's background; its tiles take no taps meanwhile.
    /// </summary>
    public sealed class HUDsManager
    {
        public static HUDsManager I { get; } = new();

        private View? host;
        private Page? owner;
        private Action? finished;
        private (double ScaleX, double ScaleY, Color Background, bool InputTransparent) before;

        public bool IsActive => host != null;

        /// <summary>A page that shows itself ends a head-up display another page opened.</summary>
        public void OnPageDisplayed(Page page)
        {
            if (owner != null && owner != page)
                Clear();
        }

        public void OpenForDashboard(View dashboardHudHost, Page dashboardPage, HUDSettings hudSettings, Action onFinished)
        {
            Clear();
            (host, owner, finished) = (dashboardHudHost, dashboardPage, onFinished);
            before = (host.ScaleX, host.ScaleY, host.BackgroundColor, host.InputTransparent);
            host.ScaleX = hudSettings.Scale * (hudSettings.ReversedHorizontal ? -1 : 1);
            host.ScaleY = hudSettings.Scale * (hudSettings.ReversedVertical ? -1 : 1);
            host.BackgroundColor = hudSettings.Style.backgroundColorDefaultTheme;
            host.InputTransparent = true;
        }

        /// <summary>Ends the head-up display: the layer is drawn as before, and the opener's onFinished runs.</summary>
        public void Clear()
        {
            if (host == null)
                return;
            (host.ScaleX, host.ScaleY, host.BackgroundColor, host.InputTransparent) = before;
            var onFinished = finished;
            (host, owner, finished) = (null, null, null);
            onFinished?.Invoke();
        }
    }

    /// <summary>The app's look: the head-up display's settings (kept in the shared settings store) and the full-screen switch.</summary>
    public sealed class AppearanceSettings
    {
        public static AppearanceSettings I { get; } = new();

        public SharedSettings View => SharedSettings.Instance;

        /// <summary>Hides the shell's bars over the current page (shows them again with false).</summary>
        public void ToggleFullScreen(bool fullScreen)
        {
            if (Shell.Current?.CurrentPage is ContentPage page)
                ShellFullscreen.Set(page, fullScreen);
        }

        /// <summary>Writes the look's changed values; the store sends no notice of its own and there are no dynamic themes to reset or redraw.</summary>
        public void Save(bool notify, bool resetDynamicThemes, bool refreshUI) => View.Save();
    }
}

namespace CarScannerMaui.Settings
{
    using CarScannerMaui.Dashboard;

    public partial class SharedSettings
    {
        public DashboardThemes HUDStyle { get => Get(DashboardThemes.Dark); set => Set(value); }
        public double HUDScale { get => Get(1.0); set => Set(value); }
        /// <summary>The windscreen's reflection turns the picture left to right, so the head-up display is mirrored that way unless set otherwise.</summary>
        public bool HUDReversedHorizontal { get => Get(true); set => Set(value); }
        public bool HUDReversedVertical { get => Get(false); set => Set(value); }
        public DrivingTraction Traction { get => Get(DrivingTraction.RWD); set => Set(value); }
    }
}

namespace CarScannerMaui.ViewModels
{
    /// <summary>Which wheels drive the car.</summary>
    public enum DrivingTraction { RWD, FWD, AWD }

    /// <summary>The app's shared state the dashboard reads: the car's traction (kept with the look's settings).</summary>
    public sealed class MainContextViewModel
    {
        public static MainContextViewModel I { get; } = new();

        public DrivingTraction Traction
        {
            get => SharedSettings.Instance.Traction;
            set => SharedSettings.Instance.Traction = value;
        }
    }
}
