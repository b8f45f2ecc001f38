/*
 * Declares an empty class with no members, state or calculation.
 */
using LocalizationResourceManager.Maui;

namespace CarScannerMaui.OBD2.PIDS.CalculatedPIDs.EVConsumption;

class PID_EV_PrimaryMotorPower
{
}
