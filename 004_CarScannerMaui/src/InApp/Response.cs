/*
 * Mutable holder for a message, an order id and an integer result.
 */
namespace CarScannerMaui.InApp;

public class Response
{
	public string? message { get; set; }

	public string? orderId { get; set; }

	public int result { get; set; }

	public Response()
	{
	}
}
