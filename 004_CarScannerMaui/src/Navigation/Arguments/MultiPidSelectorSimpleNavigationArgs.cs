/*
 * Bundles candidate PIDs, an extra PID predicate, preselected IPIDs, a maximum item count and a
 * result source for a list of IPIDs.
 */
using CarScannerMaui.OBD2.PIDS;
using PID = CarScannerMaui.OBD2.PIDS.PID;

namespace CarScannerMaui.Navigation.Arguments;

public sealed record MultiPidSelectorSimpleNavigationArgs(
  IEnumerable<PID> Pids,
  Func<PID, bool> AdditionalFilter,
  IEnumerable<IPID> PreSelectedPids,
  int MaxItems,
  NavigationResultSource<List<IPID>> ResultSource
)
{
}
