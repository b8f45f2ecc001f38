namespace CarScannerMaui.Settings.SettingsPages;

/// <summary>The interface page's language picker: it shows the saved language and switches to the one picked.</summary>
public partial class SettingsInterface
{
    private bool filling;

    protected override void OnAppearing()
    {
        base.OnAppearing();
        // Clear and the SelectedIndex assignment both raise SelectedIndexChanged; filling stops
        // them from switching the language while the page is only being shown.
        filling = true;
        pickerLanguage.Items.Clear();
        foreach (var language in Enum.GetValues<Localization.Languages>())
            pickerLanguage.Items.Add(language == Localization.Languages.Auto ? Localization.GetTranslation("LanguageAuto") : language.ToString());
        // The picker index is used as the enum value, so the enum's values must run 0, 1, 2… in
        // order.
        pickerLanguage.SelectedIndex = (int)SharedSettings.Instance.Language;
        filling = false;
    }

    private void pickerLanguage_SelectedIndexChanged(object? sender, EventArgs e)
    {
        // The index is -1 while the items are cleared.
        if (filling || pickerLanguage.SelectedIndex < 0)
            return;
        SupportedLangCultures.Set((Localization.Languages)pickerLanguage.SelectedIndex);
    }
}
