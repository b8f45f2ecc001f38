using CarScannerMaui.Coding.MQB.Adaptations;
using static CarScannerMaui.Coding.VAG_MQB.MQBCoding;

namespace CarScannerMaui.Coding.PagesV2;

/// <summary>
/// The units' adaptation options in one list: the current state read from the units, one button
/// per option (chosen by its caption), and the chosen option written with the login code and read back.
/// </summary>
public partial class UniversalCodingPageV2
{
    private List<UniversalOption> options = [];
    private UniversalOption? activeOption;

    /// <summary>Lists the options as buttons in the options panel, then reads the current state.</summary>
    private async Task Load()
    {
        options = GetUniversalOptions();
        optionsPanel.Clear();
        foreach (var option in options)
        {
            var button = new Button { Text = option.caption };
            button.Clicked += optionBtn_Tapped;
            optionsPanel.Add(button);
        }
        await UpdateState();
    }

    /// <summary>Writing is offered once the state was read and there are options.</summary>
    private void UpdateVisibility()
    {
        btnSaveNewValue.IsVisible = options.Count > 0 && !string.IsNullOrEmpty(labelCurrentState.Text);
    }

    private async Task UpdateState()
    {
        labelCurrentState.Text = Localization.GetTranslation("coding_ReadingValue");
        labelCurrentState.Text = await Task.Run(() => ReadUniversalState(options));
        UpdateVisibility();
    }

    /// <summary>Writes the chosen option with the stored login code, shows the outcome, then reads the state back.</summary>
    private async Task SaveState()
    {
        if (activeOption == null)
        {
            await DisplayAlertAsync(res.Error, Localization.GetTranslation("coding_ChooseOption"), res.Ок);
            return;
        }
        var option = activeOption;
        var result = await Task.Run(() => ApplyUniversalOption(option, MQBAdaptationService.LoginCode));
        await UpdateState();
        labelCurrentState.Text = $"{option.caption}: {result}\n{labelCurrentState.Text}";
    }
}
