using CarScannerMaui.ABRP;
using CarScannerMaui.Abrp;

namespace CarScannerMaui.Settings.SettingsPages;

/// <summary>
/// The ABRP PIDs page: each ABRP role and the last live value the telemetry got for it (a PID
/// gets its role on the sensor's settings page).
/// </summary>
public sealed class SettingsAbrpPidsPage : ContentPage
{
    private readonly AbrpSendService service;
    private readonly VerticalStackLayout list = new() { Padding = 8, Spacing = 4 };

    public SettingsAbrpPidsPage(AbrpSendService service)
    {
        this.service = service;
        Title = Localization.GetTranslation("settings_Abrp");
        Content = new ScrollView { Content = list };
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        list.Clear();
        foreach (var role in Enum.GetValues<ABRPRoles>().Where(r => r != ABRPRoles.None))
        {
            var text = service.LastValues.TryGetValue(role, out var last) ? $"{last.Value:0.##} {last.Units}" : "- - -";
            list.Add(new Label { Text = $"{role}: {text}", StyleId = "abrp" + role });
        }
    }
}
