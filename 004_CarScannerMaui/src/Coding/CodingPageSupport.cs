using System.Globalization;
using System.Runtime.CompilerServices;
using CarScannerMaui.Coding.MQB.Adaptations;
using CarScannerMaui.OBD2;
using Microsoft.Maui.Controls;

namespace CarScannerMaui.Coding
{
    /// <summary>The coding pages' trace: the calling member and the text, to the adapter traffic log.</summary>
    internal static class log
    {
        public static void WriteLine(object? message = null, [CallerMemberName] string member = "", [CallerFilePath] string file = "")
        {
            var line = $"[{Path.GetFileNameWithoutExtension(file)}.{member}] {message}";
            System.Diagnostics.Debug.WriteLine(line);
            PCLDebugStream.CurrentInstance?.WriteLineAsync(line);
        }
    }

    /// <summary>The coding pages' strings.</summary>
    internal static class res
    {
        public static string Error => Localization.GetTranslation(nameof(Error));
        public static string Ок => Localization.GetTranslation("OK");
        public static string Password => Localization.GetTranslation("coding_Password");
        public static string ReadingValue => Localization.GetTranslation("coding_ReadingValue");
        public static string ErrorDoAdaptation => Localization.GetTranslation("coding_ErrorDoAdaptation");
        public static string ErrorLoadParamAdaptation => Localization.GetTranslation("coding_ErrorLoadParamAdaptation");
    }

    /// <summary>Where a coding page goes when it is left: BackTo returns to the list it came from.</summary>
    public enum NavigationState
    {
        None,
        BackTo,
    }

    /// <summary>An option row's visibility from its unlock state.</summary>
    public sealed class LockStateToWidthConverter : IValueConverter
    {
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture) => value is true;

        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) => value is true;
    }

    /// <summary>The entry of an option row's login code.</summary>
    public class MyEntry : Entry
    {
    }
}

namespace CarScannerMaui.Coding.UI
{
    /// <summary>The list of adaptation options; its footer shows the channel values read last.</summary>
    public class AdaptationOptionsView : CollectionView
    {
        public void UpdateFinancial(IEnumerable<string> values) => Footer = string.Join("\n", values);
    }
}
