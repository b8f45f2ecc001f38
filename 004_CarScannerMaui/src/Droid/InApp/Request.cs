/*
 * Plain mutable property bag holding iap, packageName, productId and purchaseToken, all left at
 * defaults.
 */
namespace CarScannerMaui.Droid.InApp;

public class Request
{
	public int iap { get; set; }
	public string? packageName { get; set; }
	public string? productId { get; set; }
	public string? purchaseToken { get; set; }
	public Request()
	{
	}
}
