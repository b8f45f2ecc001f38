namespace CarScannerMaui.Settings.SettingsPages;

// The ELM327 pages' pickers are bound to the shared settings; leaving a page keeps what was chosen.
public partial class SettingsConnectionELM327Advanced
{
	protected override void OnDisappearing() { base.OnDisappearing(); SharedSettings.Instance.Save(); }
}

public partial class SettingsConnectionInit
{
	protected override void OnDisappearing() { base.OnDisappearing(); SharedSettings.Instance.Save(); }
}
