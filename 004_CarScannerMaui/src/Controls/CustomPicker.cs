/*
 * Picker whose OpenDropDown sends a same-named command to its handler, if present.
 */
#pragma warning disable CA1416

namespace CarScannerMaui.Controls;

public class CustomPicker() : Picker()
{
	public void OpenDropDown()
	{
		Handler?.Invoke(nameof(OpenDropDown), null);
	}
}
