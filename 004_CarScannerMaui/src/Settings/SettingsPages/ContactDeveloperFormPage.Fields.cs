namespace CarScannerMaui.Settings.SettingsPages;

/// <summary>The contact form's required-field rule and its query values.</summary>
public partial class ContactDeveloperFormPage
{
    /// <summary>
    /// The message key of the first required field that is missing, in the order problem, brand,
    /// model, year (which must be a whole number); null when the form is complete.
    /// </summary>
    internal string? MissingRequiredFieldMessageKey()
    {
        if (string.IsNullOrEmpty(entryDescribeProblem.Text))
            return "settingsPageEmailMessageEditorErrDescribeProblem";
        if (string.IsNullOrEmpty(entryBrand.Text))
            return "settingsPageEmailMessageEditorErrBrand";
        if (string.IsNullOrEmpty(entryModel.Text))
            return "settingsPageEmailMessageEditorErrModel";
        if (string.IsNullOrEmpty(entryYear.Text) || !int.TryParse(entryYear.Text, out _))
            return "settingsPageEmailMessageEditorErrYear";
        return null;
    }

    /// <summary>A query value as trimmed text; empty when the query does not carry it.</summary>
    private static string QueryText(IDictionary<string, object> query, string key) =>
        query.TryGetValue(key, out var value) ? (value?.ToString() ?? string.Empty).Trim() : string.Empty;
}
