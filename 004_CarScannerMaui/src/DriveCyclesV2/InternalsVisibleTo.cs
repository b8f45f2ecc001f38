using System.Runtime.CompilerServices;

// The tests drive the trip recorder (internal: only the live loop of this assembly feeds it).
[assembly: InternalsVisibleTo("CarScannerMaui.Tests")]
