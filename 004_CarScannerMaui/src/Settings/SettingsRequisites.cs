using CarScannerMaui.Settings;

namespace CarScannerMaui.Requisites
{
    /// <summary>The tab a settings page shows as its title: a resource key attached to the page.</summary>
    public static class PageTab
    {
        public static readonly BindableProperty TabNameProperty =
            BindableProperty.CreateAttached("TabName", typeof(string), typeof(PageTab), null);

        public static string? GetTabName(BindableObject view) => (string?)view.GetValue(TabNameProperty);

        public static void SetTabName(BindableObject view, string? value) => view.SetValue(TabNameProperty, value);
    }

    /// <summary>The view properties the settings pages set on their rows by name.</summary>
    public static class JoinProperty
    {
        public static readonly BindableProperty IsEnabledProperty = VisualElement.IsEnabledProperty;
        public static readonly BindableProperty WidthRequestProperty = VisualElement.WidthRequestProperty;
    }

    public static class JoinPropertyExtensions
    {
        /// <summary>The value a bindable property holds on the object (set or bound).</summary>
        public static object GetBindingProperty(this BindableObject view, BindableProperty property) => view.GetValue(property);

        public static T Get<T>(this BindableObject view, BindableProperty property) => (T)view.GetValue(property);

        public static void Set(this BindableObject view, BindableProperty property, object value) => view.SetValue(property, value);
    }

    /// <summary>Adapter commands a page asks the shell to run outside the polling loop.</summary>
    public sealed partial class SpecialCommands
    {
        private SpecialCommands(string name) => Name = name;

        public string Name { get; }

        public override string ToString() => Name;

        public static readonly SpecialCommands DTC_ForceMode22Learning = new(nameof(DTC_ForceMode22Learning));
    }

    /// <summary>Which replies count as a success for a special command.</summary>
    public enum Eligibility
    {
        PositiveOBDresponseContainer,
    }

    /// <summary>A shell that can run special adapter commands.</summary>
    public interface CommunicationMethods
    {
        Task CommMethod_ExecuteSpecialCommands(SpecialCommands[] commands, Eligibility eligibility);
    }

    /// <summary>The app's shell page.</summary>
    public static class ShellPage
    {
        public static Shell? Instance => Shell.Current;
    }
}

namespace CarScannerMaui.Settings.UI
{
    public static class SharedSettingsUtilsMaui
    {
        /// <summary>The tab name last shown by a settings page.</summary>
        public static string PickedTabName { get; private set; } = "";

        /// <summary>The translated title for a page's tab-name key.</summary>
        public static string GetTabName(object? tabName) =>
            PickedTabName = tabName is string key && key.Length > 0 ? Localization.GetTranslation(key) : "";
    }

    /// <summary>The dialog texts of the settings pages.</summary>
    public static partial class XAML
    {
        public static string Confirm => Localization.GetTranslation(nameof(Confirm));
        public static string Yes => AppResources.Yes;
        public static string No => AppResources.No;
    }

    public static partial class Strings
    {
        public static string AskForAction1 => Localization.GetTranslation(nameof(AskForAction1));
        public const string CharNewLine = "\n";
        public const string CharSpace = " ";
    }
}

namespace CarScannerMaui.Settings
{
    public partial class SharedSettings
    {
        /// <summary>The OBD protocol the connect asks the adapter for (ATSPn); 0 searches automatically.</summary>
        public int ELMProtocol { get => Get(0); set => Set(value); }

        /// <summary>The adapter's adaptive timing (ATAT0, ATAT1 or ATAT2) set at connect.</summary>
        public int ELMAdaptiveTiming { get => Get(1); set => Set(value); }
    }
}
