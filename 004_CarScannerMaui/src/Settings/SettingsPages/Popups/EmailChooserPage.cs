using System.Net.Http.Json;
using CommunityToolkit.Maui.Alerts;

namespace CarScannerMaui.Settings.SettingsPages.Popups;

/// <summary>
/// The contact form's last step: shows the message that will be sent and sends it to the
/// developer's contact service (SharedSettings.ContactDeveloperUrl). After a send the form closes.
/// </summary>
public class EmailChooserPage : ContentPage
{
    private readonly Dictionary<string, string> message;
    private readonly Page formPage;
    private readonly Button btnSend;
    private readonly Label lblStatus;

    public EmailChooserPage(string brand, string model, int year, string transmission, string engineVolume, string engineModel,
        string fuelType, string? otherInfo, string? problem, Page formPage)
    {
        this.formPage = formPage;
        // The keys become the field names of the posted JSON object. Missing otherInfo or problem
        // is sent as "". The year uses the invariant culture so its digits never depend on the
        // device locale.
        message = new Dictionary<string, string>
        {
            ["brand"] = brand,
            ["model"] = model,
            ["year"] = year.ToString(System.Globalization.CultureInfo.InvariantCulture),
            ["transmission"] = transmission,
            ["engineVolume"] = engineVolume,
            ["engineModel"] = engineModel,
            ["fuelType"] = fuelType,
            ["otherInfo"] = otherInfo ?? "",
            ["problem"] = problem ?? "",
            ["appVersion"] = AppInfo.Current.VersionString,
            ["platform"] = DeviceInfo.Current.Platform.ToString(),
        };
        Title = Localization.GetTranslation("settings_ContactDeveloper");
        btnSend = new Button { Text = Localization.GetTranslation("contact_Send"), StyleId = "btnSend" };
        btnSend.Clicked += btnSend_Clicked;
        var btnCancel = new Button { Text = Localization.GetTranslation("Cancel"), StyleId = "btnCancel" };
        btnCancel.Clicked += async (sender, e) => await Navigation.PopModalAsync();
        lblStatus = new Label { StyleId = "lblStatus", IsVisible = false };
        Content = new ScrollView
        {
            Content = new VerticalStackLayout
            {
                Padding = 12,
                Spacing = 8,
                Children =
                {
                    new Label { Text = string.Join("\n", message.Select(pair => $"{pair.Key}: {pair.Value}")), StyleId = "lblMessage" },
                    lblStatus,
                    btnSend,
                    btnCancel,
                },
            },
        };
    }

    /// <summary>The values sent (field name to text).</summary>
    public IReadOnlyDictionary<string, string> Message => message;

    private async void btnSend_Clicked(object? sender, EventArgs e)
    {
        // Disabled while the request runs so a second tap can't post the message twice. It is
        // enabled again before the result is checked so a failed send can be retried.
        btnSend.IsEnabled = false;
        bool sent = await SendAsync(SharedSettings.Instance.ContactDeveloperUrl, message);
        btnSend.IsEnabled = true;
        if (!sent)
        {
            lblStatus.Text = Localization.GetTranslation("contact_SendFailed");
            lblStatus.IsVisible = true;
            return;
        }
        UserControls.ToastHelper.DisplayToast(Localization.GetTranslation("contact_Sent"));
        // This closes this modal first. The form below is popped only if it is still the top of
        // its own stack, so no other page is ever popped.
        await Navigation.PopModalAsync();
        if (formPage.Navigation.NavigationStack.LastOrDefault() == formPage)
            await formPage.Navigation.PopAsync();
    }

    /// <summary>Posts the message as JSON to url; true when the service took it.</summary>
    public static async Task<bool> SendAsync(string url, IReadOnlyDictionary<string, string> message)
    {
        try
        {
            // A new client is made and disposed for each send. After 15 seconds the request is
            // cancelled, which surfaces as TaskCanceledException and gives false.
            using var client = new HttpClient { Timeout = TimeSpan.FromSeconds(15) };
            using var response = await client.PostAsJsonAsync(url, message);
            // Only the status code matters; any non-2xx status gives false and the body is not
            // read.
            return response.IsSuccessStatusCode;
        }
        catch (Exception ex) when (ex is HttpRequestException or TaskCanceledException or InvalidOperationException)
        {
            // Only these three exception types become false; any other exception reaches the
            // caller.
            return false;
        }
    }
}
