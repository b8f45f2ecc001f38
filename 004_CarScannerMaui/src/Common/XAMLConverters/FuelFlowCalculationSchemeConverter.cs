/*
 * EnumOptionValueConverter for FuelFlowCalculationSchemes, with its option list supplied through
 * Source.
 */
using CarScannerMaui.Settings;
using System.Collections;

namespace CarScannerMaui.Common.XAMLConverters;

    public class  FuelFlowCalculationSchemeConverter: EnumOptionValueConverter<FuelFlowCalculationSchemes>
{
	public override IList Source
	{
		set => base.Source = value;
	}
}
