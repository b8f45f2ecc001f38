/*
 * Same four members as the live-data single-selector arguments, declared as a separate record
 * type.
 */
using CarScannerMaui.OBD2.PIDS;
using PID = CarScannerMaui.OBD2.PIDS.PID;

namespace CarScannerMaui.Navigation.Arguments;

public sealed record PidSelectorSimpleNavigationArgs(
  IEnumerable<PID> Pids,
  Func<PID, bool> AdditionalFilter,
  IPID PreSelectedPid,
  NavigationResultSource<IPID> ResultSource
)
{
}
