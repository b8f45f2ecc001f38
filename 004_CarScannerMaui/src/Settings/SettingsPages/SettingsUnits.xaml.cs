
/*
 * Handles edits to unit-related settings. Most handlers write a new value into the given
 * SharedSettings and pass it to SettingsManager.Instance.UpdateValue to be saved. The
 * floating-point editor attaches three local handlers to static PopupServices events before it
 * opens its popup, and whichever of those events fires detaches all three again. Typed
 * temperatures are read as Celsius and typed speeds or distances as kilometres. They are converted
 * to Fahrenheit or miles when the setting uses those units. The boolean picker handlers save only
 * when the setting is not null and its value actually changes.
 */
namespace CarScannerMaui.Settings.SettingsPages;

public partial class SettingsUnits : ContentPage
{
    public SettingsUnits()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Calls SettingsManager.Instance.Load each time navigation lands on this page, so edits start
    /// from freshly loaded values; the base OnNavigatedTo is not called.
    /// </summary>
    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        SettingsManager.Instance.Load();
    }

    /// <summary>
    /// Opens the floating-point popup for one setting and reacts to its outcome through three local
    /// functions that capture nothing but the static events. They are subscribed before Execute
    /// runs, so an outcome raised at any point after the popup opens is caught. refreshUI is handed
    /// to the popup and comes back in each event's arguments.
    /// </summary>
    private static void FloatingPointValueEditor_Tapped(SharedSettings sharedSettings, bool refreshUI = false)
    {
        // PopupServices events are static, so these handlers stay attached across pages until one
        // of the three local functions removes them; every exit path must unsubscribe all three.
        PopupServices.ChangedFloatingPointValue += PopupServices_ChangedFloatingPointValue;
        PopupServices.PressedNoFloatingPointValue += PopupServices_PressedNoFloatingPointValue;
        PopupServices.PressedResetFloatingPointValue += PopupServices_PressedResetFloatingPointValue;

        PopupFloatingPointEditor.Execute(sharedSettings, refreshUI);

        // Confirm path: receives the typed number together with the setting and refreshUI echoed
        // back by the popup.
        void PopupServices_ChangedFloatingPointValue(float value, SharedSettings sharedSettings, bool refreshUI)
        {
            // Detaching first means a later popup for a different setting cannot raise this
            // closure again, even if saving below throws.
            PopupServices.ChangedFloatingPointValue -= PopupServices_ChangedFloatingPointValue;
            PopupServices.PressedNoFloatingPointValue -= PopupServices_PressedNoFloatingPointValue;
            PopupServices.PressedResetFloatingPointValue -= PopupServices_PressedResetFloatingPointValue;

            try
            {
                // Each category branch returns after saving, so only the first of temperature,
                // speed or distance that matches is applied. A setting flagged as none of them is
                // not written.
                if (sharedSettings.IsTemperature)
                {
                    // Conversion is chosen by the setting's own TemperatureUnits. With Fahrenheit
                    // the typed Celsius number is converted before storing. With Celsius it is
                    // stored unchanged.
                    if (sharedSettings.TemperatureUnits == TemperatureUnits.Fahrenheit)
                        value = TemperatureConversionHelper.CelsiusToFahrenheit(value);

                    sharedSettings.Value = value;
                    SettingsManager.Instance.UpdateValue(sharedSettings);
                    return;
                }

                // For example, a speed setting whose DistanceUnits is MI stores the typed
                // kilometre value after KMeterToMile. With any other unit the typed number is
                // stored as is.
                if (sharedSettings.IsSpeed)
                {
                    if (sharedSettings.DistanceUnits == DistanceUnits.MI)
                        value = value.KMeterToMile();

                    sharedSettings.Value = value;
                    SettingsManager.Instance.UpdateValue(sharedSettings);
                    return;
                }

                // Distances follow exactly the same kilometre-to-mile rule as speeds.
                if (sharedSettings.IsDistance)
                {
                    if (sharedSettings.DistanceUnits == DistanceUnits.MI)
                        value = value.KMeterToMile();

                    sharedSettings.Value = value;
                    SettingsManager.Instance.UpdateValue(sharedSettings);
                    return;
                }
            }
            catch (Exception err)
            {
                // Failures in conversion or saving are reported through globals.HandleException
                // instead of escaping the popup event.
                globals.HandleException(err);
            }
        }

        // Cancel path: only unsubscribes, so neither the setting object nor the saved value
        // changes.
        void PopupServices_PressedNoFloatingPointValue(SharedSettings sharedSettings, bool refreshUI)
        {
            PopupServices.ChangedFloatingPointValue -= PopupServices_ChangedFloatingPointValue;
            PopupServices.PressedNoFloatingPointValue -= PopupServices_PressedNoFloatingPointValue;
            PopupServices.PressedResetFloatingPointValue -= PopupServices_PressedResetFloatingPointValue;
        }

        // Reset path: restores DefaultValue and saves it. Here the unit choice comes from
        // PreferenceService's DefaultSettings, not from the units stored on the setting.
        void PopupServices_PressedResetFloatingPointValue(SharedSettings sharedSettings, bool refreshUI)
        {
            PopupServices.ChangedFloatingPointValue -= PopupServices_ChangedFloatingPointValue;
            PopupServices.PressedNoFloatingPointValue -= PopupServices_PressedNoFloatingPointValue;
            PopupServices.PressedResetFloatingPointValue -= PopupServices_PressedResetFloatingPointValue;

            try
            {
                if (sharedSettings.IsTemperature)
                {
                    // DefaultValue is treated as Celsius, in line with the Celsius input assumed
                    // on the confirm path.
                    if (PreferenceService.Instance.AppPreferences.DefaultSettings.TemperatureUnits == TemperatureUnits.Fahrenheit)
                    {
                        sharedSettings.Value = TemperatureConversionHelper.CelsiusToFahrenheit(sharedSettings.DefaultValue);
                    }
                    else
                    {
                        sharedSettings.Value = sharedSettings.DefaultValue;
                    }

                    SettingsManager.Instance.UpdateValue(sharedSettings);
                    return;
                }

                if (sharedSettings.IsSpeed)
                {
                    // Speed and distance defaults are held in kilometres and converted with
                    // KMeterToMile only when the default units are MI.
                    sharedSettings.Value = PreferenceService.Instance.AppPreferences.DefaultSettings.DistanceUnits == DistanceUnits.MI ?
                        sharedSettings.DefaultValue.KMeterToMile() : sharedSettings.DefaultValue;

                    SettingsManager.Instance.UpdateValue(sharedSettings);
                    return;
                }

                if (sharedSettings.IsDistance)
                {
                    sharedSettings.Value = PreferenceService.Instance.AppPreferences.DefaultSettings.DistanceUnits == DistanceUnits.MI ?
                        sharedSettings.DefaultValue.KMeterToMile() : sharedSettings.DefaultValue;

                    SettingsManager.Instance.UpdateValue(sharedSettings);
                    return;
                }
            }
            catch (Exception err)
            {
                // Same reporting as the confirm path; a throwing reset leaves whatever Value was
                // assigned before the exception.
                globals.HandleException(err);
            }

        }
    }

    /// <summary>
    /// Stores the setting's own CurrentFuelConsumptionUnits as its integer value. It reads the enum
    /// from the setting instead of from an argument, and refreshUI is not used.
    /// </summary>
    private static void FuelConsumptionUnitsIndexChangedEx1(SharedSettings sharedSettings, bool refreshUI = false)
    {
        sharedSettings.Value = (int)sharedSettings.CurrentFuelConsumptionUnits;
        SettingsManager.Instance.UpdateValue(sharedSettings);
    }

    /// <summary>
    /// Saves the new enum's underlying integer with no unchanged-value check, so UpdateValue runs
    /// on every call.
    /// </summary>
    private static void FuelConsumptionUnitsIndexChangedEx2(SharedSettings sharedSettings, FuelConsumptionUnits newValue)
    {
        sharedSettings.Value = (int)newValue;
        SettingsManager.Instance.UpdateValue(sharedSettings);
    }

    /// <summary>
    /// Same body as FuelConsumptionUnitsIndexChangedEx2.
    /// </summary>
    private static void FuelConsumptionUnitsIndexChangedEx3(SharedSettings sharedSettings, FuelConsumptionUnits newValue)
    {
        sharedSettings.Value = (int)newValue;
        SettingsManager.Instance.UpdateValue(sharedSettings);
    }

    /// <summary>
    /// Same body as FuelConsumptionUnitsIndexChangedEx2.
    /// </summary>
    private static void FuelConsumptionUnitsIndexChangedEx4(SharedSettings sharedSettings, FuelConsumptionUnits newValue)
    {
        sharedSettings.Value = (int)newValue;
        SettingsManager.Instance.UpdateValue(sharedSettings);
    }

    /// <summary>
    /// Opens the two-option popup. This method itself writes nothing to the setting, and its local
    /// handler only removes itself from the static SelectedOption event.
    /// </summary>
    private static void PopupTwoOptionValueEditor_Tap(SharedSettings sharedSettings, bool refreshUI = false)
    {
        PopupServices.SelectedOption += PopupServices_SelectedOption;
        PopupTwoOptionEditor.PopupTwoOptionControl(sharedSettings, refreshUI);

        void PopupServices_SelectedOption(SharedSettings sharedSettings, bool refreshUI)
        {
            PopupServices.SelectedOption -= PopupServices_SelectedOption;
        }
    }

    /// <summary>
    /// Boolean setter: returns on a null setting or when Value already equals e, so UpdateValue,
    /// and any saving it does, runs only on an actual change.
    /// </summary>
    private static void Picker_SelectedIndexChanged(SharedSettings sender, bool e)
    {
        if (sender == null || sender.Value == e)
        {
            return;
        }

        sender.Value = e;
        SettingsManager.Instance.UpdateValue(sender);
    }

    /// <summary>
    /// Picker_SelectedIndexChanged1 through Picker_SelectedIndexChanged14 repeat this exact
    /// guard-then-save body; a change to the pattern has to be made in each copy.
    /// </summary>
    private static void Picker_SelectedIndexChanged1(SharedSettings sender, bool e)
    {
        if (sender == null || sender.Value == e)
        {
            return;
        }

        sender.Value = e;
        SettingsManager.Instance.UpdateValue(sender);
    }

    private static void Picker_SelectedIndexChanged2(SharedSettings sender, bool e)
    {
        if (sender == null || sender.Value == e)
        {
            return;
        }

        sender.Value = e;
        SettingsManager.Instance.UpdateValue(sender);
    }

    private static void Picker_SelectedIndexChanged3(SharedSettings sender, bool e)
    {
        if (sender == null || sender.Value == e)
        {
            return;
        }

        sender.Value = e;
        SettingsManager.Instance.UpdateValue(sender);
    }

    private static void Picker_SelectedIndexChanged4(SharedSettings sender, bool e)
    {
        if (sender == null || sender.Value == e)
        {
            return;
        }

        sender.Value = e;
        SettingsManager.Instance.UpdateValue(sender);
    }

    private static void Picker_SelectedIndexChanged5(SharedSettings sender, bool e)
    {
        if (sender == null || sender.Value == e)
        {
            return;
        }

        sender.Value = e;
        SettingsManager.Instance.UpdateValue(sender);
    }

    private static void Picker_SelectedIndexChanged6(SharedSettings sender, bool e)
    {
        if (sender == null || sender.Value == e)
        {
            return;
        }

        sender.Value = e;
        SettingsManager.Instance.UpdateValue(sender);
    }

    private static void Picker_SelectedIndexChanged7(SharedSettings sender, bool e)
    {
        if (sender == null || sender.Value == e)
        {
            return;
        }

        sender.Value = e;
        SettingsManager.Instance.UpdateValue(sender);
    }

    private static void Picker_SelectedIndexChanged8(SharedSettings sender, bool e)
    {
        if (sender == null || sender.Value == e)
        {
            return;
        }

        sender.Value = e;
        SettingsManager.Instance.UpdateValue(sender);
    }

    private static void Picker_SelectedIndexChanged9(SharedSettings sender, bool e)
    {
        if (sender == null || sender.Value == e)
        {
            return;
        }

        sender.Value = e;
        SettingsManager.Instance.UpdateValue(sender);
    }

    private static void Picker_SelectedIndexChanged10(SharedSettings sender, bool e)
    {
        if (sender == null || sender.Value == e)
        {
            return;
        }

        sender.Value = e;
        SettingsManager.Instance.UpdateValue(sender);
    }

    private static void Picker_SelectedIndexChanged11(SharedSettings sender, bool e)
    {
        if (sender == null || sender.Value == e)
        {
            return;
        }

        sender.Value = e;
        SettingsManager.Instance.UpdateValue(sender);
    }

    private static void Picker_SelectedIndexChanged12(SharedSettings sender, bool e)
    {
        if (sender == null || sender.Value == e)
        {
            return;
        }

        sender.Value = e;
        SettingsManager.Instance.UpdateValue(sender);
    }

    private static void Picker_SelectedIndexChanged13(SharedSettings sender, bool e)
    {
        if (sender == null || sender.Value == e)
        {
            return;
        }

        sender.Value = e;
        SettingsManager.Instance.UpdateValue(sender);
    }

    /// <summary>
    /// Last copy of the boolean guard-then-save pattern in this class.
    /// </summary>
    private static void Picker_SelectedIndexChanged14(SharedSettings sender, bool e)
    {
        if (sender == null || sender.Value == e)
        {
            return;
        }

        sender.Value = e;
        SettingsManager.Instance.UpdateValue(sender);
    }
}
