/*
 * Positional record bundling a title, formatted response text and a flag for the contact-developer
 * button.
 */
namespace CarScannerMaui.Navigation.Arguments;

public sealed record ContactDeveloperAnswerNavigationArgs(string Title, FormattedString Response, bool ShowContactDeveloperButton) { }
