/*
 * EnumOptionValueConverter for FuelTypes, with its option list supplied through Source.
 */
using CarScannerMaui.OBD2;
using System.Collections;

namespace CarScannerMaui.Common.XAMLConverters;

public class FuelTypeConverter : EnumOptionValueConverter<FuelTypes>
{
    public override IList Source
    {
        set => base.Source = value;
    }
}
