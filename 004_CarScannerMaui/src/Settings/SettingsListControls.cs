namespace CarScannerMaui.Settings.UI
{
    /// <summary>A settings page's list area: it holds the list's view model (ItemSource) for the views inside it.</summary>
    public class SettingsList : VerticalStackLayout
    {
        /// <summary>
        /// Typed as object with no default, so ItemSource is null until set; the views inside read
        /// the list's view model from here.
        /// </summary>
        public static readonly BindableProperty ItemSourceProperty =
            BindableProperty.Create(nameof(ItemSource), typeof(object), typeof(SettingsList));

        public object? ItemSource
        {
            get => GetValue(ItemSourceProperty);
            set => SetValue(ItemSourceProperty, value);
        }
    }

    /// <summary>A button whose text is its Title.</summary>
    public class TextButton : Button
    {
        /// <summary>
        /// The callback copies each new Title into Button.Text, so a Text set directly is replaced
        /// on the next Title change.
        /// </summary>
        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(nameof(Title), typeof(string), typeof(TextButton), "",
                propertyChanged: (b, _, n) => ((Button)b).Text = (string?)n);

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }
    }

    public static partial class XAML
    {
        /// <summary>
        /// The text is looked up again on every read and never cached here.
        /// </summary>
        public static string Warning => Localization.GetTranslation(nameof(Warning));
        public static string OK => Localization.GetTranslation(nameof(OK));
        public static string Cancel => Localization.GetTranslation(nameof(Cancel));
        public static string Options => Localization.GetTranslation(nameof(Options));
    }

    /// <summary>The custom codings pages' texts and the separators their messages use.</summary>
    public static partial class Strings
    {
        /// <summary>
        /// These separators are constants, not translations, so they stay the same in every
        /// language.
        /// </summary>
        public const string FormatMessageValue1 = "{0}";
        public const string FormatMessageValue3 = "|";
        public const string FormatMessageValue4 = "\n";
        public const char CharWhiteSpace = ' ';

        /// <summary>
        /// Each property name below is also its translation key, so renaming a property changes the
        /// key that is looked up.
        /// </summary>
        private static string T(string key) => Localization.GetTranslation(key);

        public static string Clear_All_Custom_Codings_Action => T(nameof(Clear_All_Custom_Codings_Action));
        public static string SuccessDeleteAll => T(nameof(SuccessDeleteAll));
        public static string elm327_import_from_file => T(nameof(elm327_import_from_file));
        public static string elm327_export_as_file => T(nameof(elm327_export_as_file));
        public static string message_process_complete => T(nameof(message_process_complete));
        public static string custom_codings_add_new_action => T(nameof(custom_codings_add_new_action));
        public static string Action_NewStandalone => T(nameof(Action_NewStandalone));
        public static string permission_restricted_3 => T(nameof(permission_restricted_3));
        public static string Action_Remove => T(nameof(Action_Remove));
        public static string action_edit_coding => T(nameof(action_edit_coding));
        public static string title_copy => T(nameof(title_copy));
        public static string title_share => T(nameof(title_share));
        public static string custom_codings_available_mode => T(nameof(custom_codings_available_mode));
        public static string customcoding_help_major => T(nameof(customcoding_help_major));
        public static string Action_SelectModem => T(nameof(Action_SelectModem));
    }
}
