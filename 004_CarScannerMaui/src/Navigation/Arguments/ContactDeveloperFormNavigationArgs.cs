/*
 * Positional record wrapping a single issue-type string as navigation input.
 */
namespace CarScannerMaui.Navigation.Arguments;

public sealed record ContactDeveloperFormNavigationArgs(string IssueType) { }
