using CarScannerMaui.Settings;
using CommunityToolkit.Maui.Alerts;

namespace CarScannerMaui.Settings
{
    /// <summary>A question of the contact page: its number and the packaged answer file (under Answers/).</summary>
    public interface IQuestion
    {
        int QuestionNumber { get; }
        string AnswerResource { get; }
    }

    /// <summary>
    /// The questions offered before writing to the developer. 1 to 13 have a packaged answer;
    /// 14 leads to the next question; 15 ("something else") goes to the contact form.
    /// </summary>
    public sealed record ContactDeveloperQuestion(int QuestionNumber, string TextKey, string AnswerResource) : IQuestion
    {
        public string Text => Localization.GetTranslation(TextKey);

        public static List<IQuestion> All { get; } = new()
        {
            new ContactDeveloperQuestion(1, "contact_Q_Purchase", "purchase.txt"),
            new ContactDeveloperQuestion(2, "contact_Q_NoConnection", "no_connection.txt"),
            new ContactDeveloperQuestion(3, "contact_Q_NoData", "no_data.txt"),
            new ContactDeveloperQuestion(14, "contact_Q_NotListed", "not_listed.txt"),
            new ContactDeveloperQuestion(15, "contact_Q_Other", "other.txt"),
        };
    }
}

namespace CarScannerMaui.Settings.SettingsPages
{
    /// <summary>The app's packaged files (the answers), read through the platform's app package.</summary>
    public static class AssetsHelper
    {
        public static bool ExistsInAppPackageFile(string path) =>
            FileSystem.Current.AppPackageFileExistsAsync(path.Replace(Path.DirectorySeparatorChar, '/')).GetAwaiter().GetResult();

        /// <summary>The packaged file's text.</summary>
        public static async Task<string> OpenAppPackageFileAsync(string path)
        {
            using var stream = await FileSystem.Current.OpenAppPackageFileAsync(path.Replace(Path.DirectorySeparatorChar, '/'));
            using var reader = new StreamReader(stream);
            return await reader.ReadToEndAsync();
        }
    }

    public static class AppToast
    {
        public static Task Show(string text)
        {
            UserControls.ToastHelper.DisplayToast(text);
            return Task.CompletedTask;
        }
    }

    public static class AppLocalizationResourceManager
    {
        public static string DeveloperCatalog_ToastMissing => Localization.GetTranslation(nameof(DeveloperCatalog_ToastMissing));
    }

    /// <summary>Reports an error the user cannot fix: logged and shown as a toast.</summary>
    public static class AppGuard
    {
        public static void GuardThrow(Exception error)
        {
            globals.HandleException(error);
            UserControls.ToastHelper.DisplayToast(error.Message);
        }
    }
}

namespace CarScannerMaui
{
    /// <summary>Opens a web address in the system's browser.</summary>
    public static class AppActions
    {
        public static async void OpenUrl(string url)
        {
            try
            {
                await Launcher.Default.OpenAsync(new Uri(url));
            }
            catch (Exception ex) when (ex is NotImplementedException or InvalidOperationException or UriFormatException)
            {
                Settings.globals.HandleException(ex);
            }
        }
    }
}

namespace CarScannerMaui.Controls
{
    /// <summary>Addresses the app opens; each is a setting.</summary>
    public static class UrlLinks
    {
        /// <summary>The help page opened from an answer (in the browser).</summary>
        public static string GoogleChrome => SharedSettings.Instance.HelpPageUrl;
    }

    /// <summary>A radio button that carries the question it stands for.</summary>
    public class QuestionRadioButton : RadioButton
    {
        public static readonly BindableProperty SourceProperty =
            BindableProperty.Create(nameof(Source), typeof(object), typeof(QuestionRadioButton));

        public object? Source
        {
            get => GetValue(SourceProperty);
            set => SetValue(SourceProperty, value);
        }
    }
}

namespace CarScannerMaui.Enums
{
    public enum TransmissionType { Manual, Dual, Automatic, CVT, DSG, Robotized }
}

namespace CarScannerMaui.ECUs
{
    /// <summary>The scanner's picture of the unit a support request is about.</summary>
    public static class Scanner
    {
        public static string ECUImagePath { get; set; } = "";
    }
}
