using System.Globalization;
using CarScannerMaui.Settings;

namespace CarScannerMaui.Tests;

[Collection("Shared settings store")]
public class SettingsAndStringsTests
{
    public SettingsAndStringsTests() => AppEnvironment.Ensure();

    [Fact]
    public void Saved_settings_are_read_back_by_a_new_store_and_unsaved_ones_are_not()
    {
        // A new store reads whatever was last saved.
        var store = new SharedSettings();
        var changes = new List<string?>();
        store.PropertyChanged += (_, e) => changes.Add(e.PropertyName);
        store.WifiIP = "127.0.0.1";
        store.ConnectionType = ConnectionTypes.TCPIP;
        store.LicenseFinishDate = new DateTime(2030, 1, 2, 3, 4, 5, DateTimeKind.Utc);
        store.Save();
        var savedPort = store.WifiPort;
        // Written after Save, so it raises a change, but a store made afterwards still reads the
        // saved port.
        store.WifiPort = savedPort + "1"; // written, not saved

        var reloaded = new SharedSettings();
        // Each write raises PropertyChanged once with the property's name, in write order. Save
        // adds none.
        Assert.Equal(new[] { "WifiIP", "ConnectionType", "LicenseFinishDate", "WifiPort" }, changes);
        Assert.Equal("127.0.0.1", reloaded.WifiIP);
        Assert.Equal(ConnectionTypes.TCPIP, reloaded.ConnectionType);
        Assert.Equal(new DateTime(2030, 1, 2, 3, 4, 5, DateTimeKind.Utc), reloaded.LicenseFinishDate);
        Assert.Equal(savedPort, reloaded.WifiPort);
    }

    [Fact]
    public void Switching_the_language_changes_the_strings_looked_up()
    {
        try
        {
            LocalizationManager.Current.SetLanguage(Localization.Languages.Russian);
            Assert.Equal("Да", AppResources.Yes);
            Assert.Equal("Назад", Localization.GetTranslation("Back"));
            Assert.Equal("Закрыть", Localization.Resource["Close"]);
            Assert.Equal("Hint", Localization.Resources.ResourceDesigner.HINT); // no Russian text: falls back to English

            LocalizationManager.Current.SetLanguage(Localization.Languages.English);
            Assert.Equal("Yes", AppResources.Yes);
            Assert.Equal("Back", Localization.GetTranslation("Back"));
        }
        finally
        {
            // Puts the culture back to English even when an assertion failed while Russian was
            // set.
            LocalizationResourceManager.Instance.CurrentCulture = new CultureInfo("en");
        }
    }
}
