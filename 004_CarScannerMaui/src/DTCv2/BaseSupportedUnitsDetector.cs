/*
 * Keeps only the units whose type is Good, sorts them by port, and returns them as an already
 * finished task.
 */
using CarScannerMaui.ECUModels;
using CarScannerMaui.Models;
using ZLinq;

namespace CarScannerMaui.DTCv2;

internal sealed class BaseSupportedUnitsDetector : ISupportedUnitsDetector
{
    public BaseSupportedUnitsDetector()
    {
    }

    async Task<List<IECU>> ISupportedUnitsDetector.GetSupportedUnitsAsync(
        IEnumerable<IECU> allUnits, CancellationToken cancellationToken)
    {
        // ToList builds a new list from the filtered, sorted units, so an empty input gives an
        // empty list.
        var goodUnits = allUnits.AsValueEnumerable()
                        .Where(unit => unit.UnitType == ECUUnitType.Good)
                        .OrderBy(unit => unit.ECUPort)
                        .ToList();
        // Task.FromResult is already complete, so this await ends at once.
        return await Task.FromResult(goodUnits);
    }
}
