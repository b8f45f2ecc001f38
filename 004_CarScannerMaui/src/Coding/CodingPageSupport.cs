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
        private static string T(string key) => Localization.GetTranslation("coding_" + key);

        public static string ErrorLoadCodingItems => T(nameof(ErrorLoadCodingItems));
        public static string CreatingBackup => T(nameof(CreatingBackup));
        public static string BackupSaved => T(nameof(BackupSaved));
        public static string ErrorCreateBackup => T(nameof(ErrorCreateBackup));
        public static string Name => T(nameof(Name));
        public static string Serial => T(nameof(Serial));
        public static string Type => T(nameof(Type));
        public static string NotSupported => T(nameof(NotSupported));
        public static string ExpectedModuleType => T(nameof(ExpectedModuleType));
        public static string ValueContainsServiceModeError => T(nameof(ValueContainsServiceModeError));
        public static string Up => T(nameof(Up));
        public static string ExpectedBeFitted => T(nameof(ExpectedBeFitted));
        public static string FittedAndCommunicating => T(nameof(FittedAndCommunicating));
        public static string Coding => T(nameof(Coding));
        public static string Identification => T(nameof(Identification));
        public static string Configuration => T(nameof(Configuration));
        public static string Error => Localization.GetTranslation(nameof(Error));
        public static string Ок => Localization.GetTranslation("OK");
        public static string Password => Localization.GetTranslation("coding_Password");
        public static string ReadingValue => Localization.GetTranslation("coding_ReadingValue");
        public static string ErrorDoAdaptation => Localization.GetTranslation("coding_ErrorDoAdaptation");
        public static string ErrorLoadParamAdaptation => Localization.GetTranslation("coding_ErrorLoadParamAdaptation");
    }

    /// <summary>The adapter's protocol as the coding entry checks it (A7: CAN 29-bit 500 kbit/s).</summary>
    public enum ELMProtocol
    {
        Unknown,
        A6,
        A7,
        A8,
        A9,
        _32,
    }

    /// <summary>The adapter link as the coding pages see it.</summary>
    internal static class connection
    {
        public static ELMProtocol Protocol => OBDDataReader.Instance.CurrentProtocolNumber switch
        {
            6 => ELMProtocol.A6,
            7 => ELMProtocol.A7,
            8 => ELMProtocol.A8,
            9 => ELMProtocol.A9,
            _ => ELMProtocol.Unknown,
        };
    }

    /// <summary>The coding settings.</summary>
    public sealed class AppSettingsManager
    {
        public static AppSettingsManager Settings { get; } = new();

        /// <summary>List every module of the installation list, not only those failing the check.</summary>
        public bool UnlockAllModulesForCoding
        {
            get => Microsoft.Maui.Storage.Preferences.Default.Get("Coding.UnlockAllModules", false);
            set => Microsoft.Maui.Storage.Preferences.Default.Set("Coding.UnlockAllModules", value);
        }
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

namespace CarScannerMaui.Coding
{
    /// <summary>The coding lists' font sizes.</summary>
    public static class UIService
    {
        public static double GetFontSizeNormal => 15;

        public static double GetFontSizeSmall => 11;
    }

    /// <summary>A coding list row's status image: "execute" when the channel's value was read, "ecu_fault" when not.</summary>
    public sealed class CodingContainerToColorWithStetusConverter : IValueConverter
    {
        private readonly bool withStatus;

        public CodingContainerToColorWithStetusConverter(bool withStatus) => this.withStatus = withStatus;

        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture) =>
            !withStatus ? null
            : value is MQB.Adaptations.AdaptationChannel { Value.Length: > 0 } ? ImageSource.FromFile("execute.png") : ImageSource.FromFile("ecu_fault.png");

        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}

namespace CarScannerMaui
{
    /// <summary>The coding platforms a vehicle profile supports.</summary>
    [Flags]
    public enum CodingPlatform
    {
        None = 0,
        VAG_UDS = 1,
    }
}
