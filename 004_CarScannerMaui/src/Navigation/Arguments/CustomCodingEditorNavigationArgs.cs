/*
 * Pairs a custom codings list view model with one customizable coding template.
 */
using CarScannerMaui.Coding;

namespace CarScannerMaui.Navigation.Arguments;

public sealed record CustomCodingEditorNavigationArgs(
  CustomCodingsListViewModel Model,
  CustomizableCodingTemplate Coding
)
{
}
