// Stand-in for UsbSerialForAndroid.Net: the list of attached USB devices. This machine has no USB
// host port for the app, so no device is ever attached (the app's USB link finds no adapter).
using Android.Hardware.Usb;

namespace UsbSerialForAndroid.Net;

public static class UsbManagerHelper
{
    public static IReadOnlyList<UsbDevice> GetAllUsbDevices() => Array.Empty<UsbDevice>();
}
