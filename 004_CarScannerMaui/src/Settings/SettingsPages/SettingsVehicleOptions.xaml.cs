/*
 * Settings page for vehicle options. It reloads settings on navigation, shows the GPS permission
 * state as an icon on btnGPSPermissionStatus, and saves picker choices into SharedSettings
 * objects. Loading the page calls GpsPermissionAsync with request false, and tapping the button
 * calls it with request true. Both paths end in SetGPSPermissionStatus, which records the status
 * before changing the icon. Picker handlers accept bool, double, int, string or enum values, and
 * store enums as their integer value. Each picker handler skips saving when the setting is null or
 * already equals the incoming value.
 */
using CarScannerMaui.Controls;

namespace CarScannerMaui.Settings.SettingsPages;

public partial class SettingsVehicleOptions : ContentPage
{
    public SettingsVehicleOptions()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Reloads settings through SettingsManager on every arrival at the page; the base
    /// OnNavigatedTo is not called.
    /// </summary>
    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        SettingsManager.Instance.Load();
    }

    /// <summary>
    /// Holds the last status passed to SetGPSPermissionStatus; only this class sets it.
    /// </summary>
    public PermissionStatus HasGPSPermission { get; private set; }

    /// <summary>
    /// Reads the permission with request false. The handler is async void, so callers such as
    /// UpdateAll cannot await it, and an exception goes to the synchronization context.
    /// </summary>
    private async void page_Loaded(object sender, EventArgs e)
    {
        SetGPSPermissionStatus(await GpsPermissionAsync(request: false));
    }

    /// <summary>
    /// Same flow as page_Loaded but with request true, triggered from the status button.
    /// </summary>
    private async void btnGPSPermissionStatus_Tapped(object sender, EventArgs e)
    {
        SetGPSPermissionStatus(await GpsPermissionAsync(request: true));
    }

    private void btnSpeedCalibrationAuto_Tapped(object sender, EventArgs e)
    {
    }

    private void page_NavigatedTo(object sender, NavigatedToEventArgs e)
    {
    }

    private void page_NavigatedFrom(object sender, NavigatedFromEventArgs e)
    {
    }

    private void Instance_AppResumed(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Stores the status first, then maps Granted, Denied and Unknown to a check, a cross or a
    /// question icon in green, red or orange. Any other PermissionStatus updates HasGPSPermission
    /// but leaves the icon unchanged.
    /// </summary>
    private async void SetGPSPermissionStatus(PermissionStatus status)
    {
        HasGPSPermission = status;
        switch (HasGPSPermission)
        {
            case PermissionStatus.Granted:
                btnGPSPermissionStatus.Icon = FontAwesomeIcons.CircleCheck;
                btnGPSPermissionStatus.IconColor = Colors.Green;
                // Each matched case waits 10 ms, forces a full garbage collection, then waits 10
                // ms again before returning.
                await Task.Delay(10);
                GC.Collect();
                await Task.Delay(10);
                break;
            case PermissionStatus.Denied:
                btnGPSPermissionStatus.Icon = FontAwesomeIcons.CircleXmark;
                btnGPSPermissionStatus.IconColor = Colors.Red;
                await Task.Delay(10);
                GC.Collect();
                await Task.Delay(10);
                break;
            case PermissionStatus.Unknown:
                btnGPSPermissionStatus.Icon = FontAwesomeIcons.CircleQuestion;
                btnGPSPermissionStatus.IconColor = Colors.Orange;
                await Task.Delay(10);
                GC.Collect();
                await Task.Delay(10);
                break;
        }
    }

    /// <summary>
    /// Starts page_Loaded without awaiting it, passing the page element as sender. The delays that
    /// follow therefore begin while the permission query may still be running.
    /// </summary>
    private async void UpdateAll()
    {
        page_Loaded(page, new EventArgs());

        // The twelve lines give 24 waits of 10 ms and 12 forced collections, so at least about 240
        // ms elapse before the method finishes.
        await Task.Delay(10); GC.Collect(); await Task.Delay(10);
        await Task.Delay(10); GC.Collect(); await Task.Delay(10);
        await Task.Delay(10); GC.Collect(); await Task.Delay(10);
        await Task.Delay(10); GC.Collect(); await Task.Delay(10);
        await Task.Delay(10); GC.Collect(); await Task.Delay(10);
        await Task.Delay(10); GC.Collect(); await Task.Delay(10);
        await Task.Delay(10); GC.Collect(); await Task.Delay(10);
        await Task.Delay(10); GC.Collect(); await Task.Delay(10);
        await Task.Delay(10); GC.Collect(); await Task.Delay(10);
        await Task.Delay(10); GC.Collect(); await Task.Delay(10);
        await Task.Delay(10); GC.Collect(); await Task.Delay(10);
        await Task.Delay(10); GC.Collect(); await Task.Delay(10);
    }

    /// <summary>
    /// Double setter: compares with ==, so the update is skipped only when the stored value equals
    /// e exactly.
    /// </summary>
    private static void Picker_SelectedIndexChanged(SharedSettings sender, double e)
    {
        if (sender == null || sender.Value == e)
        {
            return;
        }

        sender.Value = e;
        SettingsManager.Instance.UpdateValue(sender);
    }

    /// <summary>
    /// Boolean variant of the same guard-then-save pattern, repeated with the same body in the
    /// other bool handlers below.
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

    private static void Picker_SelectedIndexChanged3(SharedSettings sender, double e)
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

    /// <summary>
    /// Enum setter: both the comparison and the stored value use the enum's integer. A stored 2,
    /// for example, matches whichever DroidGpsServiceTypes member has value 2, and no save happens.
    /// </summary>
    private static void PickerGPSDistanceUnitsIndexChanged(SharedSettings sender, DroidGpsServiceTypes e)
    {
        if (sender == null || sender.Value == (int)e)
        {
            return;
        }

        sender.Value = (int)e;
        SettingsManager.Instance.UpdateValue(sender);
    }

    /// <summary>
    /// Picker_SelectedIndexChanged7, 8 and 9 repeat the double guard used in
    /// Picker_SelectedIndexChanged.
    /// </summary>
    private static void Picker_SelectedIndexChanged7(SharedSettings sender, double e)
    {
        if (sender == null || sender.Value == e)
        {
            return;
        }

        sender.Value = e;
        SettingsManager.Instance.UpdateValue(sender);
    }

    private static void Picker_SelectedIndexChanged8(SharedSettings sender, double e)
    {
        if (sender == null || sender.Value == e)
        {
            return;
        }

        sender.Value = e;
        SettingsManager.Instance.UpdateValue(sender);
    }

    private static void Picker_SelectedIndexChanged9(SharedSettings sender, double e)
    {
        if (sender == null || sender.Value == e)
        {
            return;
        }

        sender.Value = e;
        SettingsManager.Instance.UpdateValue(sender);
    }

    /// <summary>
    /// Same integer-based enum guard, for a DTCSearchEngines choice.
    /// </summary>
    private static void Picker_SelectedIndexChanged10(SharedSettings sender, DTCSearchEngines e)
    {
        if (sender == null || sender.Value == (int)e)
        {
            return;
        }

        sender.Value = (int)e;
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
    /// PickerBoostCalculationMethodIndexChanged14 and Picker_SelectedIndexChanged15 to 17 share
    /// this body, each storing a BoostCalculationMethods value as its integer.
    /// </summary>
    private static void PickerBoostCalculationMethodIndexChanged14(SharedSettings sender, BoostCalculationMethods e)
    {
        if (sender == null || sender.Value == (int)e)
        {
            return;
        }

        sender.Value = (int)e;
        SettingsManager.Instance.UpdateValue(sender);
    }

    private static void Picker_SelectedIndexChanged15(SharedSettings sender, BoostCalculationMethods e)
    {
        if (sender == null || sender.Value == (int)e)
        {
            return;
        }

        sender.Value = (int)e;
        SettingsManager.Instance.UpdateValue(sender);
    }

    private static void Picker_SelectedIndexChanged16(SharedSettings sender, BoostCalculationMethods e)
    {
        if (sender == null || sender.Value == (int)e)
        {
            return;
        }

        sender.Value = (int)e;
        SettingsManager.Instance.UpdateValue(sender);
    }

    private static void Picker_SelectedIndexChanged17(SharedSettings sender, BoostCalculationMethods e)
    {
        if (sender == null || sender.Value == (int)e)
        {
            return;
        }

        sender.Value = (int)e;
        SettingsManager.Instance.UpdateValue(sender);
    }

    private static void Picker_SelectedIndexChanged18(SharedSettings sender, bool e)
    {
        if (sender == null || sender.Value == e)
        {
            return;
        }

        sender.Value = e;
        SettingsManager.Instance.UpdateValue(sender);
    }

    private static void Picker_SelectedIndexChanged19(SharedSettings sender, bool e)
    {
        if (sender == null || sender.Value == e)
        {
            return;
        }

        sender.Value = e;
        SettingsManager.Instance.UpdateValue(sender);
    }

    private static void Picker_SelectedIndexChanged20(SharedSettings sender, bool e)
    {
        if (sender == null || sender.Value == e)
        {
            return;
        }

        sender.Value = e;
        SettingsManager.Instance.UpdateValue(sender);
    }

    private static void Picker_SelectedIndexChanged21(SharedSettings sender, bool e)
    {
        if (sender == null || sender.Value == e)
        {
            return;
        }

        sender.Value = e;
        SettingsManager.Instance.UpdateValue(sender);
    }

    /// <summary>
    /// String variant: the string e is compared with the current value and stored as given.
    /// </summary>
    private static void PickerHelperSearchLanguage_Tapped(SharedSettings sender, string e)
    {
        if (sender == null || sender.Value == e)
        {
            return;
        }

        sender.Value = e;
        SettingsManager.Instance.UpdateValue(sender);
    }

    private static void Picker_SelectedIndexChanged23(SharedSettings sender, bool e)
    {
        if (sender == null || sender.Value == e)
        {
            return;
        }

        sender.Value = e;
        SettingsManager.Instance.UpdateValue(sender);
    }

    /// <summary>
    /// Integer variant of the guard-then-save pattern; like the others, it is a no-op for a null
    /// setting or an unchanged value.
    /// </summary>
    private static void Picker_SelectedIndexChanged24(SharedSettings sender, int e)
    {
        if (sender == null || sender.Value == e)
        {
            return;
        }

        sender.Value = e;
        SettingsManager.Instance.UpdateValue(sender);
    }
}
