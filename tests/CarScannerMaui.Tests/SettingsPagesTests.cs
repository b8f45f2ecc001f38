using System.Net;
using System.Reflection;
using DistanceUnits = CarScannerMaui.Settings.DistanceUnits;
using CarScannerMaui.Settings;
using CarScannerMaui.Settings.SettingsPages;
using CarScannerMaui.Settings.SettingsPages.Popups;

namespace CarScannerMaui.Tests;

/// <summary>The settings pages' rules, through the pages' own handlers.</summary>
[Collection("Shared settings store")]
public class SettingsPagesTests
{
    public SettingsPagesTests() => AppEnvironment.Ensure();

    private static void Appear(Page page) =>
        page.GetType().GetMethod("OnAppearing", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)!.Invoke(page, null);

    [Fact]
    public void A_unit_picked_on_the_units_page_is_saved_and_changes_the_units_the_app_shows()
    {
        try
        {
            var page = new SettingsUnits();
            Appear(page);
            Assert.Equal("km", page.FindByName<Picker>("pickerDistanceUnits").SelectedItem);

            page.FindByName<Picker>("pickerDistanceUnits").SelectedIndex = 1;
            page.FindByName<Picker>("pickerFuelConsumptionUnits").SelectedIndex = 2;

            var reloaded = new SharedSettings(); // what a restart reads back
            Assert.Equal("1", Microsoft.Maui.Storage.Preferences.Default.Get<string?>("SharedSettings.DistanceUnits", null));
            Assert.Equal(DistanceUnits.MI, SharedSettings.Instance.DistanceUnits);
            Assert.Equal(SpeedUnits.MPH, SharedSettings.Instance.SpeedUnits);
            Assert.Equal(FuelConsumptionUnits.MpgUS, SharedSettings.Instance.CurrentFuelConsumptionUnits);
            Assert.Equal("mi", CarScannerMaui.DriveCyclesV2.Distance.MeasureUnit);
        }
        finally
        {
            SharedSettings.Instance.DistanceUnits = DistanceUnits.KM;
            SharedSettings.Instance.SpeedUnits = SpeedUnits.KMH;
            SharedSettings.Instance.CurrentFuelConsumptionUnits = FuelConsumptionUnits.LPer100Km;
            SharedSettings.Instance.Save();
        }
    }

    [Fact]
    public void The_welcome_wizards_region_and_pressure_choices_are_the_units_the_sensor_rows_show()
    {
        try
        {
            Application.Current!.Resources.TryAdd("LabelRegularStyle", new Style(typeof(Label))); // App.xaml is not loaded here
            Application.Current.Resources.TryAdd("BigButtonStyle", new Style(typeof(Button)));
            var page = new CarScannerMaui.Pages.WelcomePage_Units();
            Assert.Equal("km/h", ViewModels.LiveDataBaseModel.UserUnits("km/h", out _));

            page.FindByName<RadioButton>("rb_vehicleMode_USA").IsChecked = true;
            page.FindByName<RadioButton>("rb_pressureUnits_PSI").IsChecked = true;

            Assert.Equal("mph", ViewModels.LiveDataBaseModel.UserUnits("km/h", out var toMph));
            Assert.Equal(62.137, toMph(100), 3);
            Assert.Equal("mi", ViewModels.LiveDataBaseModel.UserUnits("km", out _));
            Assert.Equal("psi", ViewModels.LiveDataBaseModel.UserUnits("kPa", out _));

            page.FindByName<RadioButton>("rb_vehicleMode_Metric").IsChecked = true;
            page.FindByName<RadioButton>("rb_pressureUnits_kPa").IsChecked = true;
            Assert.Equal("km/h", ViewModels.LiveDataBaseModel.UserUnits("km/h", out _));
            Assert.Equal("kPa", ViewModels.LiveDataBaseModel.UserUnits("kPa", out _));
        }
        finally
        {
            SharedSettings.Instance.VolumeSystem = Localization.VolumeSystems.Metric;
            SharedSettings.Instance.kPa_triggerToWarningPopup = DeviceKPAtrigger.NotSet;
            SharedSettings.Instance.DistanceUnits = DistanceUnits.KM;
            SharedSettings.Instance.SpeedUnits = SpeedUnits.KMH;
            SharedSettings.Instance.PressureUnits = PressureUnits.KPa;
        }
    }

    [Fact]
    public void The_connection_page_saves_a_valid_wifi_port_and_its_rule_refuses_bad_ports_and_addresses()
    {
        var before = SharedSettings.Instance.WifiPort;
        try
        {
            var page = new SettingsConnection();
            Appear(page);
            var port = page.FindByName<Entry>("entryWifiPort");
            var error = page.FindByName<Label>("lblWifiError");

            port.Text = "35007";
            port.SendCompleted();
            Assert.Equal("35007", Microsoft.Maui.Storage.Preferences.Default.Get<string?>("SharedSettings.WifiPort", null));
            Assert.False(error.IsVisible);

            // A refused value raises the page's alert (which needs a window); the rule it applies:
            foreach (var bad in new[] { "", "0", "65536", "80a", "-1", " 1" })
                Assert.False(SettingsConnection.IsValidWifiPort(bad));
            Assert.True(SettingsConnection.IsValidWifiPort("65535"));

            Assert.True(SettingsConnection.IsValidWifiAddress("127.0.0.1"));
            Assert.True(SettingsConnection.IsValidWifiAddress("obd-adapter.local"));
            Assert.False(SettingsConnection.IsValidWifiAddress(""));
            Assert.False(SettingsConnection.IsValidWifiAddress("bad address"));
        }
        finally
        {
            SharedSettings.Instance.WifiPort = before;
            SharedSettings.Instance.Save();
        }
    }

    [Fact]
    public void The_language_picked_on_the_interface_page_is_saved_and_switches_the_strings()
    {
        try
        {
            var page = new SettingsInterface();
            Appear(page);
            page.FindByName<Picker>("pickerLanguage").SelectedIndex = (int)Localization.Languages.Russian;

            Assert.Equal("Да", AppResources.Yes);
            Assert.Equal("Russian", Microsoft.Maui.Storage.Preferences.Default.Get<string?>("SharedSettings.Language", null));
        }
        finally
        {
            SupportedLangCultures.Set(Localization.Languages.English);
        }
    }

    [Fact]
    public void A_character_typed_mid_text_in_a_long_text_row_leaves_the_cursor_where_it_was()
    {
        var row = new CarScannerMaui.Controls.SettingsLongTextEntry { Value = "abcdef" };
        var editor = row.FindByName<Editor>("ValueEditor");

        editor.CursorPosition = 4; // after typing X behind "abc"
        editor.Text = "abcXdef";

        Assert.Equal(4, editor.CursorPosition);
    }

    [Fact]
    public void A_fraction_typed_with_a_decimal_comma_is_committed_by_enter_and_kept_by_a_second_enter()
    {
        var culture = System.Globalization.CultureInfo.CurrentCulture;
        try
        {
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            var row = new CarScannerMaui.Controls.SettingsNumericEntry { Value = 1m, Maximum = 2m };
            var editor = row.FindByName<Entry>("ValueEditor");
            row.ShowKeyboard(); // as a tap on the row opens the editor

            editor.Text = "1,5";
            editor.SendCompleted();
            Assert.False(editor.IsVisible); // committed: the row is back in preview
            editor.SendCompleted();
            Assert.Equal(1.5m, row.GetValue(CarScannerMaui.Controls.SettingsNumericEntry.ValueProperty));
        }
        finally
        {
            System.Globalization.CultureInfo.CurrentCulture = culture;
        }
    }

    [Fact]
    public void The_contact_form_names_the_first_missing_required_field_in_its_order()
    {
        var page = new ContactDeveloperFormPage();
        string? Missing() => page.MissingRequiredFieldMessageKey();

        Assert.Equal("settingsPageEmailMessageEditorErrDescribeProblem", Missing());
        page.FindByName<Editor>("entryDescribeProblem").Text = "No RPM";
        Assert.Equal("settingsPageEmailMessageEditorErrBrand", Missing());
        page.FindByName<Entry>("entryBrand").Text = "Lada";
        Assert.Equal("settingsPageEmailMessageEditorErrModel", Missing());
        page.FindByName<Entry>("entryModel").Text = "Vesta";
        Assert.Equal("settingsPageEmailMessageEditorErrYear", Missing());
        page.FindByName<Entry>("entryYear").Text = "twenty";
        Assert.Equal("settingsPageEmailMessageEditorErrYear", Missing());
        page.FindByName<Entry>("entryYear").Text = "2019";
        Assert.Null(Missing());
        Assert.NotEqual("settingsPageEmailMessageEditorErrYear", Localization.GetTranslation("settingsPageEmailMessageEditorErrYear"));
    }

    [Fact]
    public async Task The_contact_message_is_posted_to_the_contact_service()
    {
        int port = Loopback.FreePort();
        using var listener = new HttpListener();
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        listener.Start();
        var received = Task.Run(async () =>
        {
            var context = await listener.GetContextAsync();
            using var reader = new StreamReader(context.Request.InputStream);
            var body = await reader.ReadToEndAsync();
            context.Response.StatusCode = 200;
            context.Response.Close();
            return (context.Request.Url!.AbsolutePath, body);
        });

        var form = new ContactDeveloperFormPage();
        var message = new EmailChooserPage("Lada", "Vesta", 2019, "Automatic", "1.6", "K4M", "Gasoline", "", "No RPM", form).Message;
        bool sent = await EmailChooserPage.SendAsync($"http://127.0.0.1:{port}/contact-developer", message);

        var (path, body) = await received;
        Assert.True(sent);
        Assert.Equal("/contact-developer", path);
        Assert.Contains("\"problem\":\"No RPM\"", body);
        Assert.Contains("\"year\":\"2019\"", body);
        Assert.False(await EmailChooserPage.SendAsync($"http://127.0.0.1:{Loopback.FreePort()}/contact-developer", message));
    }
}
