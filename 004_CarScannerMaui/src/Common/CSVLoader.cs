/*
 * The static constructor maps each unit's localized resource text to its UnitsHelper.Units value.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using CarScannerMaui.OBD2;
using CarScannerMaui.OBD2.PIDS;

namespace CarScannerMaui.Common
{
    public static class CSVLoader
    {
        static Dictionary<string, UnitsHelper.Units> StringUnitsDictionary;

        #region создать Dictionary для конвертации из string в UnitsHelper.Units
        [MethodImpl(MethodImplOptions.NoInlining)]
        static CSVLoader()
        {
            var allUnits = Enum.GetValues<UnitsHelper.Units>();

            StringUnitsDictionary = new Dictionary<string, UnitsHelper.Units>();

            foreach (UnitsHelper.Units unit in allUnits)
            {
                // The resource named after the enum member is assumed to exist; trailing '#'
                // characters are trimmed from it.
                string key = AppResources.ResourceManager.GetString(unit.ToString())!.TrimEnd('#');
                // TryAdd keeps the first unit when two units share the same text.
                StringUnitsDictionary.TryAdd(key, unit);
            }
        }
        #endregion
    }
}
