using Microsoft.Maui.Graphics;

namespace CarScannerMaui.Navigation.Arguments;

/// <summary>
/// Navigation argument payload for color picker overlay.
/// Encapsulates the initial color and result source for selection.
/// </summary>
/// <param name="InitialColor">Initial color to display.</param>
/// <param name="ResultSource">Result source populated with the selected color.</param>
public sealed record ColorPickerPageNavigationArgs(
    Color InitialColor,
    NavigationResultSource<Color> ResultSource);
