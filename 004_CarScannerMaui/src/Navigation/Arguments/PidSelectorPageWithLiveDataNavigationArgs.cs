/*
 * Single-selection form: candidate PIDs, an extra predicate, one preselected IPID and a result
 * source for one IPID.
 */
using CarScannerMaui.OBD2.PIDS;
using PID = CarScannerMaui.OBD2.PIDS.PID;

namespace CarScannerMaui.Navigation.Arguments;

public sealed record PidSelectorPageWithLiveDataNavigationArgs(
  IEnumerable<PID> Pids,
  Func<PID, bool> AdditionalFilter,
  IPID PreSelectedPid,
  NavigationResultSource<IPID> ResultSource
)
{
}
