using CarScannerMaui.DTCv2;

namespace CarScannerMaui.Navigation.Arguments;

/// <summary>
/// Navigation argument payload for DTCv3 results page.
/// Encapsulates the DTCv2Model to display.
/// </summary>
/// <param name="dtcv2Model">DTCv2Model containing diagnostic results. Required.</param>
public sealed record DTCv3ResultsNavigationArgs(
    DTCv2Model dtcv2Model);
