namespace CarScannerMaui.Settings.SettingsPages;

/// <summary>The units page's pickers: each shows its unit setting and saves the unit picked.</summary>
public partial class SettingsUnits
{
    private bool filling;

    protected override void OnAppearing()
    {
        base.OnAppearing();
        // Fill's Clear and SelectedIndex raise SelectedIndexChanged; filling keeps those events
        // from saving anything.
        filling = true;
        // The items must stay in the unit enum's order, because the selected index is saved as the
        // enum value.
        Fill(pickerTemperatureUnits, new[] { "°C", "°F" }, (int)SharedSettings.Instance.TemperatureUnits);
        Fill(pickerDistanceUnits, new[] { "km", "mi" }, (int)SharedSettings.Instance.DistanceUnits);
        Fill(pickerPressureUnits, new[] { "kPa", "bar", "psi" }, (int)SharedSettings.Instance.PressureUnits);
        // These items are translation keys, so the shown text is localized while the index still
        // maps to the enum.
        Fill(pickerFuelConsumptionUnits, new[] { "L100km", "kmL", "mpgUS", "mpgUK" }.Select(Localization.GetTranslation).ToArray(), (int)SharedSettings.Instance.CurrentFuelConsumptionUnits);
        filling = false;
    }

    private static void Fill(Picker picker, string[] items, int selected)
    {
        picker.Items.Clear();
        foreach (var item in items)
            picker.Items.Add(item);
        picker.SelectedIndex = selected;
    }

    private void pickerTemperatureUnits_SelectedIndexChanged(object? sender, EventArgs e) =>
        SaveUnit(new SharedSettings(nameof(SharedSettings.TemperatureUnits)), pickerTemperatureUnits.SelectedIndex);

    private void pickerDistanceUnits_SelectedIndexChanged(object? sender, EventArgs e)
    {
        // Both settings get the same index, so SpeedUnits' first two values must line up with
        // DistanceUnits' km and mi.
        SaveUnit(new SharedSettings(nameof(SharedSettings.DistanceUnits)), pickerDistanceUnits.SelectedIndex);
        // Speed follows the distance unit (km/h with km, mph with miles).
        SaveUnit(new SharedSettings(nameof(SharedSettings.SpeedUnits)), pickerDistanceUnits.SelectedIndex);
    }

    private void pickerPressureUnits_SelectedIndexChanged(object? sender, EventArgs e) =>
        SaveUnit(new SharedSettings(nameof(SharedSettings.PressureUnits)), pickerPressureUnits.SelectedIndex);

    private void pickerFuelConsumptionUnits_SelectedIndexChanged(object? sender, EventArgs e)
    {
        if (filling || pickerFuelConsumptionUnits.SelectedIndex < 0)
            return;
        // Fuel consumption goes through FuelConsumptionUnitsIndexChangedEx2 instead of SaveUnit,
        // so it repeats the filling and -1 checks itself.
        FuelConsumptionUnitsIndexChangedEx2(new SharedSettings(nameof(SharedSettings.CurrentFuelConsumptionUnits)), (FuelConsumptionUnits)pickerFuelConsumptionUnits.SelectedIndex);
    }

    private void SaveUnit(SharedSettings setting, int index)
    {
        // The index is -1 while the items are cleared.
        if (filling || index < 0)
            return;
        setting.Value = index;
        SettingsManager.Instance.UpdateValue(setting);
    }
}
