using CarScannerMaui.Controls;
using CarScannerMaui.Localizations;
using CarScannerMaui.Settings;

namespace CarScannerMaui.DTC;

public partial class DTCWizardResultsPage : AutoAdjustableContentPage, IQueryAttributable
{
	/// <summary>
	/// Shell fills this page through ApplyQueryAttributes, so it must be opened with the query keys
	/// that the setup page sends.
	/// </summary>
	public DTCWizardResultsPage()
	{
		InitializeComponent();
	}

    /// <summary>
    /// Both keys are required. A missing key throws KeyNotFoundException. A value of another type
    /// throws InvalidCastException, so "Commands" must be an OBDRequest[] and "Mode" a DTCMode.
    /// </summary>
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        Init(
            (DTCWizardSetupPage.DTCMode)query["Mode"],
            (OBD2.OBDRequest[])query["Commands"]);
    }

    #region Private members

    private void Init(DTCWizardSetupPage.DTCMode mode,OBD2.OBDRequest[] commands)
    {

    }

    private void UpdateDTCList()
    {

    }    

    #endregion

    #region Events handling

    private void ContentPage_Loaded(object sender, EventArgs e)
    {

    }

    private void ProgressChanged(object sender, string progress)
    {

    }

    private void ClearOneLinkButton_Clicked(object sender, EventArgs e)
    {

    }

    private void btnCancel_Clicked(object sender, EventArgs e)
    {

    }

    private void btnBack_Clicked(object sender, EventArgs e)
    {

    }

    private void DTCItem_Tapped(object sender, TappedEventArgs e)
    {

    }

    private void btnClear_Clicked(object sender, EventArgs e)
    {

    }

    private void OBDReader_DTCReadingQueueProgress(object sender, int requestsInQueueLeft)
    {

    }     

    private void FinishRead()
    {

    }

    private void FinishClear()
    {

    }     

    private void btnRead_Clicked(object sender, EventArgs e)
    {

    }

    private void btnExportReport_Clicked(object sender, EventArgs e)
    {

    }

    #endregion

    #region Navigation

    private void EndNavigation()
    {

    }

    #endregion
}
