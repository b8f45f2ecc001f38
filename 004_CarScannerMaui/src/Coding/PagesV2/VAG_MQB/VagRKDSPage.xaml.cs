/*
 * Reads, edits and writes the RKDS dataset for a transmission and generation chosen on an earlier
 * page. Save is guarded by a PIN compared without regard to case. It writes any dataset already
 * held in Coding, then reads the unit back and refreshes two switches. A picked XML file can
 * supply the dataset instead, and that dataset is written only on the next save.
 */
using CarScannerMaui.Coding.DB.MQB;
using CarScannerMaui.Common;
using CarScannerMaui.Controls.Custom.Popups;
using static CarScannerMaui.Resources.Languages;

namespace CarScannerMaui.Coding.PagesV2.VAG_MQB;

public partial class VagRKDSPage : ContentPage, IQueryAttributable
{
	internal RKDSDatasetCoding Coding { get; private set; } = new();

	public VagRKDSPage()
	{
		InitializeComponent();
	}

	public void ApplyQueryAttributes(IDictionary<string, object> query)
	{
		lbVehicleInfo.Text = $"{query[nameof(TransmissionTypes)]} -> {query[nameof(VagCodingTypes.VehicleGen)]}";
		Coding.TransmissionType = (TransmissionTypes)query[nameof(TransmissionTypes)];
		Coding.CodingType = (VagCodingTypes)query[nameof(VagCodingTypes.VehicleGen)];
		// Only generation and transmission select the groups; the third lookup argument is fixed
		// at 0.
		Coding.CodingGroups = RKDSCodingVariants.GetCodingBytes((int)Coding.CodingType, (int)Coding.TransmissionType, 0);

		if (Coding.CodingGroups.IsEmpty) btnSaveNewValue.IsEnabled = false;

		Coding.PINode = FeatureAccessPinGetter.GetPIN(Coding.CodingType);
	}

	private void page_Loaded(object sender, EventArgs e)
	{
		page.Title = FeatureChangesLocalization.RKDSDatasetCodingWhenReplaceNotClusterInstrumentPanel;
	}

	private void BtnUpdateState_Clicked(object? sender, EventArgs e)
	{
		btnSaveNewValue.IsEnabled =
		btnPickODIS.IsEnabled = false;
		rootStackLayout.IsEnabled = false;
		// Before any bytes have been read or picked there is nothing to show. The method
		// re-enables the layout and leaves the save and XML buttons off.
		if (Coding.FullBytes.IsEmpty)
		{
			rootStackLayout.IsEnabled = true;
			return;
		}

		// Each switch is on only when its property equals the programming member.
		switchIndividual.IsToggled = Coding.IndividualTuningModeProperty == IndividualAdaptationModeId.Programming;
		switchComfort.IsToggled = Coding.ComfortModeProperty == ComfortModeId.Programming;

		btnSaveNewValue.IsEnabled =
		btnPickODIS.IsEnabled = true;
		rootStackLayout.IsEnabled = true;
	}

	private async void btnSaveState_Clicked(object sender, EventArgs e)
	{
		if (Coding.PINode.Equals(entryPassword.Text, StringComparison.OrdinalIgnoreCase))
		{
			btnSaveNewValue.IsEnabled =
			btnPickODIS.IsEnabled = false;

			// Once a dataset is there, the switches' modes go into it and it is written first; the
			// read below then shows what the unit holds.
			if (!Coding.FullBytes.IsEmpty && !await WriteDataset())
			{
				btnSaveNewValue.IsEnabled =
				btnPickODIS.IsEnabled = true;
				return;
			}

			var got = await Script.FindAndLoadBytesWithChecksumData(
				Coding.CodingGroups,
				(data) => { Coding.FullBytes = data; },
				(msg) => { DisplayAlert(FeatureChangesLocalization.Error, msg, FeatureChangesLocalization.Close); }
			);
			if (got == true)
			{
				btnSaveNewValue.IsEnabled =
				btnPickODIS.IsEnabled = true;

				BtnUpdateState_Clicked(null, null);
			}
		}
		else
		{
			await DisplayAlert(FeatureChangesLocalization.Error, FeatureChangesLocalization.PasswordError, FeatureChangesLocalization.Close);
		}
	}

	private async void btnPickODISXml_Clicked(object? sender, EventArgs e)
	{
		// Cancelling the picker gives null, so path stays null and nothing happens.
		var picked = await FilePicker.Default.PickAsync();
		string? path = picked?.FullPath;
		if (path != null && File.Exists(path))
		{
			// Only the end of the path is checked, ignoring case: "Data.XML" passes, while
			// "data.bin" gets the unsupported-file alert.
			if (!path.ToLower().EndsWith("xml"))
			{
				await MauiPopup.Popups.ShowAlertAsync(FeatureChangesLocalization.ThisTypeOfFileIsNotSupported);
				return;
			}

			byte[] bytesToApply = RKDSCodingVariants.GetBytesFromXmlFile(path);
			// Bytes that fail validation are never stored, so Coding keeps its previous dataset.
			if (RKDSCodingVariants.IsByteArrayValid(bytesToApply))
			{
				Coding.FullBytes = bytesToApply;
				if (!Coding.FullBytes.IsEmpty)
				{
					BtnUpdateState_Clicked(null, null);
				}
			}
			else
			{
				await MauiPopup.Popups.ShowAlertAsync(FeatureChangesLocalization.ForThisVariantFileNotContainsRKDSBytes);
			}
		}
	}
}
