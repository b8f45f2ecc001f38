/*
 * Holds five private double constants, each a tenth of the one before, from 0.001 down to
 * 0.0000001.
 */
namespace CarScannerMaui;

public static class DoubleExtensions
{
    const double _3 = 0.001;
    const double _4 = 0.0001;
    const double _5 = 0.00001;
    const double _6 = 0.000001;
    const double _7 = 0.0000001;
}
