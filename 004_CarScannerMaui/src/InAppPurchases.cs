/*
 * Holds two static fields shared by all instances: a private string and the public nullable
 * PrecachedIsRuIP, which stays null until assigned.
 */
using CarScannerMaui.Common;
using CarScannerMaui.InApp;
using CarScannerMaui.Views.Custom;
using Newtonsoft.Json;

[BabelProtect]
public class InAppPurchases
{
	private static string? db_ip_response;

	public static bool? PrecachedIsRuIP;

	public InAppPurchases()
	{
	}
}
