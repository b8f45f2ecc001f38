/*
 * Collects a car description and a problem report, then hands them to an email chooser. The
 * constructor fills the transmission picker from the TransmissionType names. The Next handler
 * checks the required fields, turns empty optional fields into empty strings and opens
 * EmailChooserPage as a modal page, passing this page along. ApplyQueryAttributes can prefill the
 * fields from navigation query values before the user edits them.
 */
using CarScannerMaui.ECUs;
using CarScannerMaui.Enums;
using CarScannerMaui.Settings.SettingsPages.Popups;

namespace CarScannerMaui.Settings.SettingsPages;


public partial class ContactDeveloperFormPage : IQueryAttributable
{
	public ContactDeveloperFormPage()
	{
        InitializeComponent();

        // Clearing first leaves the picker with only the enum names added below.
        pickerTransmission.Items.Clear();
        foreach (var item in Enum.GetValues(typeof(TransmissionType)))
        {
            // Values are compared by name, so Manual and Dual are left out of the list.
            if (item.ToString() == TransmissionType.Manual.ToString()) continue;
            if (item.ToString() == TransmissionType.Dual.ToString()) continue;

            pickerTransmission.Items.Add(item.ToString());
        }
	}   
 
    private async void btnNext_Tapped(object sender, EventArgs e)
    {
        // The required fields are checked in the order problem, brand, model, year (a number); the
        // first one missing raises the page's alert for it and stops.
        if (MissingRequiredFieldMessageKey() is { } messageKey)
        {
            await DisplayAlert(Localization.GetTranslation("settingsPageEmailMessageEditorErrHeader"), Localization.GetTranslation(messageKey), Localization.GetTranslation("OK"));
            return;
        }

        var brand = entryBrand.Text;
        var model = entryModel.Text;
        var problemDescription = entryDescribeProblem.Text;

        // int.Parse would throw a FormatException on non-numeric text, so it depends on the year
        // check above having passed.
        var year = int.Parse(entryYear.Text);


        // Every optional value becomes an empty string when nothing was picked or typed, so
        // EmailChooserPage never receives null for these fields.
        var fuelType = pickerFuelType.SelectedItem == null ? string.Empty : pickerFuelType.SelectedItem.ToString();
        var transmission = pickerTransmission.SelectedItem == null ? string.Empty : pickerTransmission.SelectedItem!.ToString();
        var engineVolume = entryEngineVolume.Text == null ? string.Empty : entryEngineVolume.Text;
        var engineModel = entryEngineModel.Text == null ? string.Empty : entryEngineModel.Text;
        var otherInfo = entryOtherInfo.Text == null ? string.Empty : entryOtherInfo.Text;

        // Line breaks are removed from the other-info and problem texts before they are passed on.
        var page = new EmailChooserPage(brand, model, year, transmission!, engineVolume, engineModel, fuelType!, otherInfo?.Replace(Environment.NewLine, ""), 
            problemDescription?.Replace(Environment.NewLine, ""), this);

        await Navigation.PushModalAsync(page);
    }

    #region IQueryAttributable impl
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // When a VIN key is present, brand, model and year are left as they are and only the
        // problem text below is set.
        if (!query.ContainsKey("VIN"))
        {
            // With a type key, the same three fields are filled and Scanner.ECUImagePath is also
            // taken from device_image.
            if (query.ContainsKey("type"))
            {
                entryBrand.Text = QueryText(query, "brand");
                entryModel.Text = QueryText(query, "model");
                entryYear.Text = QueryText(query, "year");
                Scanner.ECUImagePath =  QueryText(query, "device_image");
            }
            else
            {
                entryBrand.Text = QueryText(query, "brand");
                entryModel.Text = QueryText(query, "model");
                entryYear.Text = QueryText(query, "year");
            }
        }

        // The problem text is applied whether or not a VIN was given.
        entryDescribeProblem.Text = QueryText(query, "problem");
    }
    #endregion
}
