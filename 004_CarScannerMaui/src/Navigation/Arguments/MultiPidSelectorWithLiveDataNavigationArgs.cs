/*
 * Same five members as the simple multi-selector arguments, but as a separate record type the two
 * never compare equal.
 */
using CarScannerMaui.OBD2.PIDS;
using PID = CarScannerMaui.OBD2.PIDS.PID;

namespace CarScannerMaui.Navigation.Arguments;

public sealed record MultiPidSelectorWithLiveDataNavigationArgs(
  IEnumerable<PID> Pids,
  Func<PID, bool> AdditionalFilter,
  IEnumerable<IPID> PreSelectedPids,
  int MaxItems,
  NavigationResultSource<List<IPID>> ResultSource
)
{
}
