/*
 * Customizes tailgate coding for one vehicle configuration. The navigation query fixes the
 * transmission, drive and generation, and these select the coding byte groups and the access PIN.
 * Apply first checks the PIN without regard to case. It then reads the unit's bytes with checksum
 * data into Coding, copies them into the switches and pickers, and pushes every control's state
 * back through the Apply helpers. The update and load buttons run those two halves separately, and
 * each disables the buttons and the layout while it runs.
 */
using CarScannerMaui.Coding.DB.MQB;
using CarScannerMaui.Common;
using CarScannerMaui.Resources.Languages;

namespace CarScannerMaui.Coding.PagesV2.VAG_MQB;

public partial class MQBTailGatePageCustomization : ContentPage, IQueryAttributable
{
	/// <summary>
	/// Holds the page's shared state: the vehicle selection, coding groups, PIN and read bytes are
	/// set here by the query, by Apply and by the switch helpers.
	/// </summary>
	internal TailGateParametrizeCustomizationCoding Coding { get; private set; } = new();

	public MQBTailGatePageCustomization()
	{
		InitializeComponent();
	}

	/// <summary>
	/// Shell calls this with the choices from the previous page. Each of the three keys must be
	/// present and hold the matching enum, or the indexer or the cast throws.
	/// </summary>
	public void ApplyQueryAttributes(IDictionary<string, object> query)
	{
		lbVehicleInfo.Text = $"{query[nameof(TransmissionTypes)]} -> {query[nameof(DriveTypes)]} -> {query[nameof(VagCodingTypes.VehicleGen)]}";
		Coding.TransmissionType = (TransmissionTypes)query[nameof(TransmissionTypes)];
		Coding.DriveType = (DriveTypes)query[nameof(DriveTypes)];
		Coding.CodingType = (VagCodingTypes)query[nameof(VagCodingTypes.VehicleGen)];
		// The lookup takes the enums as ints, in generation, drive, transmission order.
		Coding.CodingGroups = GateCodingVariants.GetCodingBytes((int)Coding.CodingType, (int)Coding.DriveType, (int)Coding.TransmissionType);

		// With no byte groups there is nothing to read, so Apply stays off for the life of the
		// page.
		if (Coding.CodingGroups.IsEmpty) btnApply.IsEnabled = false;

		Coding.PINode = FeatureAccessPinGetter.GetPIN(Coding.CodingType);
	}

	private void page_Loaded(object sender, EventArgs e)
	{
		page.Title = FeatureChangesLocalization.TailGateChange;
	}

	private void btnChooseOtherVersion_Clicked(object sender, EventArgs e)
	{
		Shell.Current.SendBackButtonPressed();
	}

	private async void btnApply_Clicked(object sender, EventArgs e)
	{
		// The PIN match ignores case, so an entry of "abc" matches a PIN of "ABC".
		if (Coding.PINode.Equals(entryPassword.Text, StringComparison.OrdinalIgnoreCase))
		{
			// The controls are locked while the read is awaited, so a second press cannot start
			// another load.
			btnApply.IsEnabled =
			btnLoadFromUserBytes.IsEnabled =
			btnUpdateState.IsEnabled = false;

			// The first callback stores the bytes that were read. The second shows each error
			// message without awaiting the alert.
			var got = await Script.FindAndLoadBytesWithChecksumData(
				Coding.CodingGroups,
				(data) => { Coding.FullBytes = data; },
				(msg) => { DisplayAlert(FeatureChangesLocalization.Error, msg, FeatureChangesLocalization.Close); }
			);
			// The buttons are re-enabled only after a successful read; otherwise they stay off.
			if (got == true)
			{
				btnApply.IsEnabled =
				btnLoadFromUserBytes.IsEnabled =
				btnUpdateState.IsEnabled = true;

				// Load must run first: it sets the switches from the freshly read bytes, so the
				// update pass that follows reads those positions rather than the ones left on
				// screen.
				BtnLoadFromUserBytes_Clicked(null, null);
				BtnUpdateState_Clicked(null, null);
			}
		}
		else
		{
			await DisplayAlert(FeatureChangesLocalization.Error, FeatureChangesLocalization.PasswordError, FeatureChangesLocalization.Close);
		}
	}

	/// <summary>
	/// Pushes each switch, picker and fixed option into Coding through one helper per feature, in
	/// section order, with the layout disabled so no control changes mid-pass.
	/// </summary>
	private void BtnUpdateState_Clicked(object? sender, EventArgs e)
	{
		btnApply.IsEnabled =
		btnLoadFromUserBytes.IsEnabled =
		btnUpdateState.IsEnabled = false;
		rootStackLayout.IsEnabled = false;

		AddSectionTitle(FeatureChangesLocalization.TailGateProtectionWhenOpen);
		AddSectionDescription(FeatureChangesLocalization.WhenOpenedTailGateCan);
		ApplyTailGateAlwaysClosed(Coding, FeatureChangesLocalization.TailGateAlwaysClosed);
		ApplyTailGateAlwaysOpenAtAnySpeed(Coding, FeatureChangesLocalization.TailGateAlwaysOpenWorksAtAnySpeed);
		ApplyTailGateAlwaysOpenOneScenario(Coding, FeatureChangesLocalization.TailGateAlwaysOpenGoesToOneScenarios);
		ApplyTailGateBasicModel(Coding, FeatureChangesLocalization.TailGateWorksAsBasicModelKeepsWalkaway);


		// Features backed by a switch pass IsToggled. Choices such as kick duration, closing
		// behaviour and easy-close mode pass each possible value to its own helper.
		ApplyWalkOpen(Coding, swWalkOpen.IsToggled);
		ApplyWalkawayBySmallArmMovements(Coding, FeatureChangesLocalization.WalkawayOpenBySmallArmMovements);
		ApplyWalkawayByKick(Coding, FeatureChangesLocalization.WalkawayOpenByKick);

		ApplyWalkawayAnyway(Coding, FeatureChangesLocalization.WalkawayOpenWillWorkAnyway);
		ApplyKickWithKeyInPocket(Coding, swKickDetectsEvenWhileKeyIsInPocket.IsToggled);
		ApplyIndividual(Coding, swIndividual.IsToggled);

		ApplyKickDurationShort(Coding, Byte64Values.Short);
		ApplyKickDurationMedium(Coding, Byte64Values.Medium);
		ApplyKickDurationLong(Coding, Byte64Values.Long);
		ApplyWalkawayLedBlinking(Coding, Byte64Values.LedBlinking);

		ApplyWarnLed(Coding, swWarnLed.IsToggled);
		ApplyVolumeHazards(Coding, swVolumeHazards.IsToggled);
		ApplyFlashVolumeSignals(Coding, swFlashVolumeSignals.IsToggled);
		ApplyOriginalWarningVolume(Coding, swOriginalWarningVolume.IsToggled);

		ApplyPreventClosureInTraffic(Coding, Byte66LowNibblePartValues.PreventClosureInTraffic);
		ApplyWaitForSensorClear(Coding, Byte66LowNibblePartValues.WaitForSensorClear);
		ApplyAutoCloseWithoutBeeping(Coding, Byte66LowNibblePartValues.AutoCloseWithoutBeeping);
		ApplySignalAndWait(Coding, Byte66LowNibblePartValues.SignalAndWait);

		ApplyMasterSpeedSettings(Coding, Byte66LowNibblePartValues.MasterSpeedSettings);
		ApplySlowSpeed(Coding, Byte66LowNibblePartValues.SlowSpeed);

		ApplyFunFeature(Coding, swFunFeature.IsToggled);
		ApplyTimedOpenLed(Coding, swTimedOpenLed.IsToggled);
		ApplyTimedOpenBeep(Coding, swTimedOpenBeep.IsToggled);

		ApplyEasyCloseOff(Coding, EasyCloseModes.Off);
		ApplyEasyCloseMode2(Coding, EasyCloseModes.Mode2);
		ApplyEasyCloseMode3(Coding, EasyCloseModes.Mode3);
		ApplyAutoComplete(Coding, swAfterStoppingAutoCompleteOpeningClosing.IsToggled);

		ApplyAntiTheftLocks(Coding, FeatureChangesLocalization.TailGateAndTailgateGlassAntiTheftLocks);
		ApplyFullControlByUser(Coding, FeatureChangesLocalization.FullControlByUser);

		btnApply.IsEnabled =
		btnLoadFromUserBytes.IsEnabled =
		btnUpdateState.IsEnabled =
		rootStackLayout.IsEnabled = true;
	}

	/// <summary>
	/// Each switch is on exactly when its Coding property equals that enum's programming member, so
	/// any other value shows as off.
	/// </summary>
	private void BtnLoadFromUserBytes_Clicked(object? sender, EventArgs e)
	{
		btnApply.IsEnabled =
		btnLoadFromUserBytes.IsEnabled =
		btnUpdateState.IsEnabled = false;
		rootStackLayout.IsEnabled = false;

		swWalkOpen.IsToggled = Coding.WalkOpenCanProperty == CanWalkOpenIsPossible.Programig;
		swKickDetectsEvenWhileKeyIsInPocket.IsToggled = Coding.KickCanDetectsEvenWhileKeyIsInPockeProperty == CanKickDetectsEvenWhenKeyIsInPocketIsPossible.Programming;
		swIndividual.IsToggled = Coding.UserCanChangeProperty == UserCanChangeProperties.Programming;

		swWarnLed.IsToggled = Coding.GetLedOnWarnInPosition == GetLedOnWarnInPositionPossible.Programming;
		swVolumeHazards.IsToggled = Coding.VolumeHazards == VolumeHazardsProperties.Programming;
		swFlashVolumeSignals.IsToggled = Coding.FlashVolumeSignals == FlashVolumeSignalsProperties.Programming;
		swOriginalWarningVolume.IsToggled = Coding.OriginalWarningVolume == OriginalWarningSoundVolumeProperties.Programming;

		swFunFeature.IsToggled = Coding.FunFeatureProperty == FunFeatureIsPossible.Programming;
		swTimedOpenLed.IsToggled = Coding.LedBlinkingWhenOpenIsProgammingProperty == LedBlinkingWhenOpening.Programming;
		swTimedOpenBeep.IsToggled = Coding.BeepingWhenOpenProperty == BeepingWhenOpening.Programming;

		var easyCloseModes = Coding.EasyCloseModeProperty;
		// Only the first entry of Values is taken. If there is none, the picker keeps its previous
		// selection.
		foreach (var item in easyCloseModes.Values)
		{
			btnEasyCloseMode.SelectedValue = item;
			break;
		}
		swAfterStoppingAutoCompleteOpeningClosing.IsToggled = Coding.AllIsDoneProperty == AfterStoppingAllIsDoneProperty.Programming;

		var openCloseSpeed = Coding.OpenCloseSpeedProperty;
		// The open/close speed picker follows the same first-entry rule.
		foreach (var item in openCloseSpeed.Values)
		{
			btnOpenCloseSpeed.SelectedValue = item;
			break;
		}

		btnApply.IsEnabled =
		btnLoadFromUserBytes.IsEnabled =
		btnUpdateState.IsEnabled =
		rootStackLayout.IsEnabled = true;
	}
}
