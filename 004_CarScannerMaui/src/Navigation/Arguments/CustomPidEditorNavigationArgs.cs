/*
 * Navigation argument pairing a CustomPID with an optional callback taking a CustomPID, null by
 * default.
 */
using CarScannerMaui.OBD2.PIDS;

namespace CarScannerMaui.Navigation.Arguments;

public sealed record CustomPidEditorNavigationArgs(
	CustomPID Pid,
	Action<CustomPID>? Callback = null
);
