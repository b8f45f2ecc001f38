using CarScannerMaui.Dashboard.ItemEditor;
using CarScannerMaui.Navigation;
using CarScannerMaui.Navigation.Arguments;

namespace ColorPicker
{
    /// <summary>Opens the colour picker page over the current page and returns the applied colour (null when cancelled).</summary>
    public static class ColorPickerDialog
    {
        public static async Task<PickedColor?> OpenAsync(Color initialColor)
        {
            var result = new NavigationResultSource<Color>();
            var page = new ColorPickerPage();
            page.ApplyQueryAttributes(new Dictionary<string, object> { ["args"] = new ColorPickerPageNavigationArgs(initialColor, result) });
            var navigation = Shell.Current?.Navigation ?? Application.Current?.Windows.FirstOrDefault()?.Page?.Navigation;
            if (navigation == null)
                return null;
            await navigation.PushAsync(page);
            var color = await result.Task;
            return color == null ? null : new PickedColor(color.Red, color.Green, color.Blue, color.Alpha);
        }
    }

    /// <summary>The picked colour's channels, 0..1.</summary>
    public sealed record PickedColor(float R, float G, float B, float A);
}

namespace CarScannerMaui.Services
{
    /// <summary>Debug lines of the pages.</summary>
    public static class LoggerService
    {
        public static void Debug(string text) => System.Diagnostics.Debug.WriteLine(text);
    }
}
