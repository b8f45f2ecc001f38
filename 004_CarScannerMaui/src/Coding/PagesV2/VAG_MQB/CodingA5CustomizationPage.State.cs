using CarScannerMaui.Coding.MQB.Adaptations;
using CarScannerMaui.Coding.VAG;

namespace CarScannerMaui.Coding.PagesV2.VAG_MQB;

/// <summary>
/// The front camera's (unit A5) on/off options: read when the page loads, switched in the options
/// panel, written with the login code by "update" and read back; the values read go out as the
/// "valueChange" message.
/// </summary>
public partial class CodingA5CustomizationPage
{
    private readonly List<A5Option> options = A5Option.GetOptions();
    private readonly List<Switch> switches = [];

    /// <summary>Puts one switch per option in the options panel, then reads the unit.</summary>
    private async Task Load()
    {
        if (switches.Count == 0)
        {
            foreach (var option in options)
            {
                var sw = new Switch { StyleId = "sw" + option.channel };
                sw.Toggled += (_, e) => option.value = e.Value;
                switches.Add(sw);
                optionsPanel.Add(new HorizontalStackLayout { Spacing = 6, Children = { sw, new Label { Text = option.caption, VerticalOptions = LayoutOptions.Center } } });
            }
        }
        await Read();
    }

    /// <summary>Writes the options changed since the last read, then reads them all back.</summary>
    private async Task UpdateState()
    {
        btnUpdateState.IsEnabled = false;
        try
        {
            var failed = await Task.Run(() => options.Select(o => (o.caption, result: o.Write(MQBAdaptationService.LoginCode))).Where(r => r.result != "OK").ToList());
            await Read();
            if (failed.Count > 0)
                await DisplayAlertAsync(res.Error, string.Join("\n", failed.Select(f => $"{f.caption}: {f.result}")), res.Ок);
        }
        finally
        {
            btnUpdateState.IsEnabled = true;
        }
    }

    private async Task Read()
    {
        await Task.Run(() => options.ForEach(o => o.Read()));
        for (int i = 0; i < options.Count; i++)
            switches[i].IsToggled = options[i].value;
        CodingMessenger.Send("valueChange", string.Join("\n", options.Select(o =>
            $"{o.caption}: {(o.read == null ? Localization.GetTranslation("coding_progress_DataRejected") : o.read.Value ? "On" : "Off")}")));
    }
}
