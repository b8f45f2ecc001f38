using CarScannerMaui.Coding;
using CarScannerMaui.Controls;
using CarScannerMaui.CustomForms;
using CarScannerMaui.ECUs;
using CarScannerMaui.Enums;
using CarScannerMaui.Maps;
using CarScannerMaui.Settings.SettingsPages.Popups;
using Maui.ColorPicker;
using Size = Microsoft.Maui.Graphics.Size;

namespace CarScannerMaui.Settings.SettingsPages;


public partial class ContactDeveloperFormPage : IQueryAttributable
{
	/// <summary>
	/// Fills the transmission picker with enum names, leaving out Manual and Dual. Whichever name
	/// is chosen is passed on later as plain text.
	/// </summary>
	public ContactDeveloperFormPage()
	{
        InitializeComponent();

        pickerTransmission.Items.Clear();
        foreach (var item in Enum.GetValues(typeof(TransmissionType)))
        {
            if (item.ToString() == TransmissionType.Manual.ToString()) continue;
            if (item.ToString() == TransmissionType.Dual.ToString()) continue;

            pickerTransmission.Items.Add(item.ToString());
        }
	}   
 
    /// <summary>
    /// Checks the required fields in this order: problem, brand, model, year. The first empty one
    /// raises an alert and stops, so later fields are not checked.
    /// </summary>
    private async void btnNext_Tapped(object sender, EventArgs e)
    {
        if (string.IsNullOrEmpty(entryDescribeProblem.Text))
        {
            await DisplayAlert(Localization.GetTranslation("settingsPageEmailMessageEditorErrHeader"), Localization.GetTranslation("settingsPageEmailMessageEditorErrDescribeProblem"), Localization.GetTranslation("OK"));
            return;
        }

        if (string.IsNullOrEmpty(entryBrand.Text))
        {
            await DisplayAlert(Localization.GetTranslation("settingsPageEmailMessageEditorErrHeader"), Localization.GetTranslation("settingsPageEmailMessageEditorErrBrand"), Localization.GetTranslation("OK"));
            return;
        }

        if (string.IsNullOrEmpty(entryModel.Text))
        {
            await DisplayAlert(Localization.GetTranslation("settingsPageEmailMessageEditorErrHeader"), Localization.GetTranslation("settingsPageEmailMessageEditorErrModel"), Localization.GetTranslation("OK"));
            return;
        }

        if (string.IsNullOrEmpty(entryYear.Text))
        {
            await DisplayAlert(Localization.GetTranslation("settingsPageEmailMessageEditorErrHeader"), Localization.GetTranslation("settingsPageEmailMessageEditorErrYear"), Localization.GetTranslation("OK"));
            return;
        }
        else
        if (int.TryParse(entryYear.Text, out int num) == false)
        {
            await DisplayAlert(Localization.GetTranslation("settingsPageEmailMessageEditorErrHeader"), Localization.GetTranslation("settingsPageEmailMessageEditorErrYear"), Localization.GetTranslation("OK"));
            return;
        }

        var brand = entryBrand.Text;
        var model = entryModel.Text;
        var problemDescription = entryDescribeProblem.Text;

        // This cannot throw, because TryParse has already accepted the same text.
        var year = int.Parse(entryYear.Text);


        // Optional fields become empty strings when unset, so the email page never receives null
        // for them.
        var fuelType = pickerFuelType.SelectedItem == null ? string.Empty : pickerFuelType.SelectedItem.ToString();
        var transmission = pickerTransmission.SelectedItem == null ? string.Empty : pickerTransmission.SelectedItem!.ToString();
        var engineVolume = entryEngineVolume.Text == null ? string.Empty : entryEngineVolume.Text;
        var engineModel = entryEngineModel.Text == null ? string.Empty : entryEngineModel.Text;
        var otherInfo = entryOtherInfo.Text == null ? string.Empty : entryOtherInfo.Text;

        // Only Environment.NewLine sequences are removed, and the lines are joined without a
        // space. For example, "a" + NewLine + "b" becomes "ab".
        var page = new EmailChooserPage(brand, model, year, transmission!, engineVolume, engineModel, fuelType!, otherInfo?.Replace(Environment.NewLine, ""), 
            problemDescription?.Replace(Environment.NewLine, ""), this);

        await Navigation.PushModalAsync(page);
    }

    #region IQueryAttributable impl
    /// <summary>
    /// When "VIN" is present, brand, model and year stay as they are. Otherwise "brand", "model"
    /// and "year" must be present, plus "device_image" when "type" is. "problem" is always
    /// required, and a missing key throws KeyNotFoundException.
    /// </summary>
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (!query.ContainsKey("VIN"))
        {
            if (query.ContainsKey("type"))
            {
                entryBrand.Text = (query["brand"].ToString() ?? string.Empty).Trim();
                entryModel.Text = (query["model"].ToString() ?? string.Empty).Trim();
                entryYear.Text = (query["year"].ToString() ?? string.Empty).Trim();
                Scanner.ECUImagePath =  (query["device_image"].ToString() ?? string.Empty).Trim();
            }
            else
            {
                entryBrand.Text = (query["brand"].ToString() ?? string.Empty).Trim();
                entryModel.Text = (query["model"].ToString() ?? string.Empty).Trim();
                entryYear.Text = (query["year"].ToString() ?? string.Empty).Trim();
            }
        }

        entryDescribeProblem.Text = (query["problem"].ToString() ?? string.Empty).Trim();
    }
    #endregion
}
