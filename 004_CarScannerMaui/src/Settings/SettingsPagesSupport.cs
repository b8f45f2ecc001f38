using System.Globalization;

namespace CarScannerMaui.Settings
{
    /// <summary>Loads and saves the settings the pages edit through a setting's descriptor.</summary>
    public sealed class SettingsManager
    {
        public static SettingsManager Instance { get; } = new();

        /// <summary>Values are read from the store on first use; loading drops nothing and reads nothing ahead.</summary>
        public void Load() { }

        /// <summary>Saves the descriptor's setting (its Value was written to the store already).</summary>
        public void UpdateValue(SharedSettings setting) => setting.Save();
    }

    /// <summary>The app's preferences as the settings pages read them.</summary>
    public sealed class PreferenceService
    {
        public static PreferenceService Instance { get; } = new();

        public AppPreferencesView AppPreferences { get; } = new();

        public sealed class AppPreferencesView
        {
            /// <summary>The units the app currently shows (a default value is converted into them).</summary>
            public SharedSettings DefaultSettings => SharedSettings.Instance;
        }
    }

    /// <summary>What the settings popups report: a number entered, the popup dismissed, a reset, an option chosen.</summary>
    public static class PopupServices
    {
        public static event Action<float, SharedSettings, bool>? ChangedFloatingPointValue;
        public static event Action<SharedSettings, bool>? PressedNoFloatingPointValue;
        public static event Action<SharedSettings, bool>? PressedResetFloatingPointValue;
        public static event Action<SharedSettings, bool>? SelectedOption;

        internal static void RaiseChanged(float value, SharedSettings setting, bool refreshUI) => ChangedFloatingPointValue?.Invoke(value, setting, refreshUI);
        internal static void RaiseNo(SharedSettings setting, bool refreshUI) => PressedNoFloatingPointValue?.Invoke(setting, refreshUI);
        internal static void RaiseReset(SharedSettings setting, bool refreshUI) => PressedResetFloatingPointValue?.Invoke(setting, refreshUI);
        internal static void RaiseSelected(SharedSettings setting, bool refreshUI) => SelectedOption?.Invoke(setting, refreshUI);
    }

    /// <summary>
    /// Asks for a number for one setting (a prompt on the current page): a number raises
    /// ChangedFloatingPointValue, "reset" raises PressedResetFloatingPointValue, cancel or
    /// anything else PressedNoFloatingPointValue.
    /// </summary>
    public static class PopupFloatingPointEditor
    {
        public static async void Execute(SharedSettings setting, bool refreshUI)
        {
            var page = App.GetCurrentPage();
            if (page == null)
            {
                PopupServices.RaiseNo(setting, refreshUI);
                return;
            }
            string current = Convert.ToString((object)setting.Value, CultureInfo.InvariantCulture) ?? "";
            var text = await page.DisplayPromptAsync(setting.Key ?? "", Localization.GetTranslation("settings_EnterValueOrReset"),
                Localization.GetTranslation("OK"), Localization.GetTranslation("Cancel"), initialValue: current, keyboard: Keyboard.Text);
            if (text != null && text.Trim().Equals("reset", StringComparison.OrdinalIgnoreCase))
                PopupServices.RaiseReset(setting, refreshUI);
            else if (text != null && float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var value))
                PopupServices.RaiseChanged(value, setting, refreshUI);
            else
                PopupServices.RaiseNo(setting, refreshUI);
        }
    }

    /// <summary>Flips a two-option (yes/no) setting after asking on the current page; SelectedOption reports the choice.</summary>
    public static class PopupTwoOptionEditor
    {
        public static async void PopupTwoOptionControl(SharedSettings setting, bool refreshUI)
        {
            var page = App.GetCurrentPage();
            if (page == null)
                return;
            bool on = await page.DisplayAlertAsync(setting.Key ?? "", Localization.GetTranslation("settings_TurnOnQuestion"),
                Localization.GetTranslation("Yes"), Localization.GetTranslation("No"));
            setting.Value = on;
            setting.Save();
            PopupServices.RaiseSelected(setting, refreshUI);
        }
    }

    /// <summary>Errors the settings pages catch: written to the app's log.</summary>
    public static class globals
    {
        public static void HandleException(Exception error) =>
            CarScannerMaui.Tools.FileLogger.Instance.LogMessage("Settings: " + error);
    }

    /// <summary>The app's language switch as the interface page uses it.</summary>
    public static class SupportedLangCultures
    {
        public static event EventHandler? LanguageCultureChanged;

        /// <summary>Applies and saves the language; raises LanguageCultureChanged only when it changes the culture.</summary>
        public static void Set(Localization.Languages language)
        {
            var before = LocalizationResourceManager.Instance.CurrentCulture;
            SharedSettings.Instance.Language = language;
            SharedSettings.Instance.Save();
            LocalizationManager.Current.SetLanguage(language);
            if (!Equals(before, LocalizationResourceManager.Instance.CurrentCulture))
                LanguageCultureChanged?.Invoke(null, EventArgs.Empty);
        }
    }
}
