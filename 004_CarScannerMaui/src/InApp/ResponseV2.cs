/*
 * Same fields as Response plus a long expirityTime; every property starts at its default and is
 * settable.
 */
namespace CarScannerMaui.InApp;

public class ResponseV2
{
	public string? message { get; set; }

	public string? orderId { get; set; }

	public int result { get; set; }

	public long expirityTime { get; set; }

	public ResponseV2()
	{
	}
}
