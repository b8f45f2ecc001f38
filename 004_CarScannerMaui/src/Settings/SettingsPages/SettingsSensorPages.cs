using CarScannerMaui.OBD2.PIDS;

namespace CarScannerMaui.Settings.SettingsPages;

/// <summary>
/// A sensor of the settings sensors list (query value "SharedPID"): its names, request, units and
/// value, and whether the sensor profile enables it (switchEnabled).
/// </summary>
public class SettingsSensorInfo : ContentPage, IQueryAttributable
{
    /// <summary>
    /// ApplyQueryAttributes only appends rows to this layout and never removes any.
    /// </summary>
    protected readonly VerticalStackLayout layout = new() { Padding = 8, Spacing = 4 };
    protected readonly Switch switchEnabled = new() { StyleId = "switchEnabled" };
    protected readonly Label labelValue = new() { StyleId = "labelValue" };

    public SettingsSensorInfo()
    {
        Content = new ScrollView { Content = layout };
        // Setting IsToggled in code (ApplyQueryAttributes) also raises Toggled. Comparing with
        // IsEnabled keeps that from calling SetEnabled for a state that already holds.
        switchEnabled.Toggled += (_, e) =>
        {
            if (Pid != null && e.Value != MainPage.Current.PidManager.IsEnabled(Pid))
                MainPage.Current.PidManager.SetEnabled([Pid], e.Value);
        };
    }

    protected PID? Pid { get; private set; }

    public virtual void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // A missing or non-PID value leaves the page empty and Pid null, so the switch then does
        // nothing.
        if (!query.TryGetValue("SharedPID", out var shared) || shared is not PID pid)
            return;
        Pid = pid;
        Title = pid.Name;
        layout.Add(new Label { Text = pid.Name, FontAttributes = FontAttributes.Bold, StyleId = "labelName" });
        layout.Add(new Label { Text = pid.ShortName, StyleId = "labelShortName" });
        if (pid.Request.Length > 0)
            layout.Add(new Label { Text = (pid.Header is { Length: > 0 } header ? header + ": " : "") + pid.Request, StyleId = "labelRequest" });
        if (pid.Description.Length > 0)
            layout.Add(new Label { Text = pid.Description, StyleId = "labelDescription" });
        // labelValue and then the switch row must stay the last two rows, because
        // SettingsSensorArray inserts the units at Count - 2.
        layout.Add(labelValue);
        switchEnabled.IsToggled = MainPage.Current.PidManager.IsEnabled(pid);
        layout.Add(new HorizontalStackLayout { Spacing = 8, Children = { switchEnabled, new Label { Text = Localization.GetTranslation("Enabled"), VerticalOptions = LayoutOptions.Center } } });
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        // The value is set only when the page appears and is not refreshed while it is shown.
        // "0.##" drops trailing zeros: 3.14159 gives "3.14", 5.0 gives "5". The current culture
        // picks the decimal separator. A missing value shows "-".
        labelValue.Text = Pid switch
        {
            IPIDFloatValue { FloatValue: { } value } => value.ToString("0.##") + " " + Pid.Units,
            PIDWithStringValue { StringValue: { Length: > 0 } text } => text,
            _ => "-",
        };
    }
}

/// <summary>A numeric or bit-array sensor (query values "SharedPID", "ForDataLogger").</summary>
public class SettingsSensorArray : SettingsSensorInfo
{
    /// <summary>Opened to choose sensors for the data logger.</summary>
    public bool ForDataLogger { get; private set; }

    public override void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (!query.ContainsKey("SharedPID"))
            return;
        base.ApplyQueryAttributes(query);
        // Only a boxed true counts; a missing key or any other value gives false.
        ForDataLogger = query.TryGetValue("ForDataLogger", out var forLogger) && forLogger is true;
        // Pid is null when base found no PID, so no insert is made into a layout too short for
        // Count - 2.
        if (Pid?.Units is { Length: > 0 } units)
            layout.Insert(layout.Count - 2, new Label { Text = units, StyleId = "labelUnits" });
    }
}

/// <summary>A custom sensor (query value "SharedPID"): btnEdit opens it in the custom sensor editor.</summary>
public class SettingsSensorCustom : SettingsSensorInfo
{
    public override void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (!query.ContainsKey("SharedPID"))
            return;
        base.ApplyQueryAttributes(query);
        // Only a custom sensor gets the edit button.
        if (Pid is not CustomPID custom)
            return;
        var edit = new Button { Text = Localization.GetTranslation("sensors_Edit"), StyleId = "btnEdit" };
        edit.Clicked += async (_, _) =>
        {
            var page = new CustomPIDEditor();
            // The editor gets its query by hand under "PID", not "SharedPID".
            page.ApplyQueryAttributes(new Dictionary<string, object> { ["PID"] = custom });
            await Navigation.PushAsync(page);
        };
        layout.Add(edit);
    }
}
