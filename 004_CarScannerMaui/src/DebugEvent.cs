/*
 * Declares a callback type that receives a message string and a data string.
 */
namespace CarScannerMaui
{
    public delegate void DebugEvent(string message, string data);
}
