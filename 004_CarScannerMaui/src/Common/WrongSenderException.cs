namespace CarScannerMaui.Common.Exceptions;

/// <summary>An event handler was raised by an object it was not made for.</summary>
public class WrongSenderException() : InvalidOperationException("The event came from an unexpected sender.");
