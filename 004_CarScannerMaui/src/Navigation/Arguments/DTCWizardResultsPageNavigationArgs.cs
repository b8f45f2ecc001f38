using CarScannerMaui.DTC;
using CarScannerMaui.OBD2;

namespace CarScannerMaui.Navigation.Arguments;

/// <summary>
/// Navigation argument payload for the resolved DTC wizard results destination.
/// Encapsulates the selected DTC mode and OBD requests for result loading.
/// </summary>
/// <param name="Mode">DTC mode selected in the wizard. Required.</param>
/// <param name="Commands">OBD requests used to load results. Required and non-empty.</param>
public sealed record DTCWizardResultsPageNavigationArgs(
    DTCWizardSetupPage.DTCMode Mode,
    OBDRequest[] Commands);
