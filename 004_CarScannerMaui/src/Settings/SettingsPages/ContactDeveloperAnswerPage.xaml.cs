/*
 * Shows the answer text passed in under the "Answer" query key in a label, and opens a fixed
 * browser link when the next button is tapped.
 */
namespace CarScannerMaui.Settings.SettingsPages;

public partial class ContactDeveloperAnswerPage : ContentPage, IQueryAttributable
{
    public ContactDeveloperAnswerPage()
	{
		InitializeComponent();
	}

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // A missing "Answer" key leaves the label unchanged; any other value is shown through
        // ToString().
        if (query.TryGetValue("Answer", out var value))
        {
            lb.Text = value.ToString();
        }
    }
    private void btnNext_Tapped(object? sender, EventArgs e)
    {
        AppActions.OpenUrl(Controls.UrlLinks.GoogleChrome);
    }
}
