using CarScannerMaui.Coding.DB.MQB;
using static CarScannerMaui.Resources.Languages;

namespace CarScannerMaui.Coding.PagesV2.VAG_MQB;

public partial class VagRKDSPage
{
    /// <summary>Sets the two modes from the switches and writes the dataset with the PIN as login code; false (after the alert) when the unit refused.</summary>
    private async Task<bool> WriteDataset()
    {
        Coding.IndividualTuningModeProperty = switchIndividual.IsToggled ? IndividualAdaptationModeId.Programming : IndividualAdaptationModeId.Off;
        Coding.ComfortModeProperty = switchComfort.IsToggled ? ComfortModeId.Programming : ComfortModeId.Off;
        string? error = null;
        var written = await Script.WriteBytesWithChecksumData(Coding.CodingGroups, Coding.FullBytes, Coding.PINode, msg => error = msg);
        if (!written)
            await DisplayAlertAsync(FeatureChangesLocalization.Error, error, FeatureChangesLocalization.Close);
        return written;
    }
}
