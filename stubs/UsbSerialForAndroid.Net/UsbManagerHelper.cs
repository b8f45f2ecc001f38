// Stand-in for UsbSerialForAndroid.Net: the attached USB devices and their serial drivers. One
// device is attached, a USB-serial ELM327 adapter (FTDI FT232R, 0403:6001); its serial port is a
// real TCP connection to the ELM327 stand-in at ELM327_ADDRESS (default 127.0.0.1:35000), like the
// Bluetooth stand-in's socket.
using System.Net.Sockets;
using Android.Hardware.Usb;

namespace UsbSerialForAndroid.Net;

public static class UsbManagerHelper
{
    internal static readonly UsbDevice Elm327Adapter = new()
    {
        DeviceName = "/dev/bus/usb/001/002",
        DeviceId = 1002,
        VendorId = 0x0403,
        ProductId = 0x6001,
    };

    public static IReadOnlyList<UsbDevice> GetAllUsbDevices() => [Elm327Adapter];
}

public enum StopBits { One = 1, Two = 2 }

public enum Parity { None, Odd, Even }

public static class UsbDriverFactory
{
    /// <summary>The serial driver of the attached device with this id.</summary>
    public static UsbDriverBase CreateUsbDriver(int deviceId) =>
        deviceId == UsbManagerHelper.Elm327Adapter.DeviceId
            ? new UsbDriverBase(UsbManagerHelper.Elm327Adapter)
            : throw new ArgumentException($"No USB device {deviceId} is attached.");
}

/// <summary>A USB serial port: opened with its line settings, then written and read (a read returns what has arrived, possibly nothing).</summary>
public class UsbDriverBase
{
    private TcpClient? client;
    private NetworkStream? stream;

    internal UsbDriverBase(UsbDevice device) => UsbDevice = device;

    public UsbDevice UsbDevice { get; }

    public bool IsOpen => client?.Connected == true;

    public void Open(int baudRate = 9600, byte dataBits = 8, StopBits stopBits = StopBits.One, Parity parity = Parity.None)
    {
        var (host, port) = Android.Bluetooth.BluetoothSocket.Elm327Address();
        var tcp = new TcpClient { NoDelay = true };
        tcp.Connect(host, port);
        client = tcp;
        stream = tcp.GetStream();
    }

    public void Write(byte[] buffer) => (stream ?? throw new IOException("The port is not open.")).Write(buffer, 0, buffer.Length);

    /// <summary>The bytes that have arrived (empty when none).</summary>
    public byte[] Read()
    {
        var s = stream ?? throw new IOException("The port is not open.");
        int available = client!.Available;
        if (available == 0)
            return [];
        var buffer = new byte[available];
        int read = s.Read(buffer, 0, available);
        return buffer[..read];
    }

    public void Close()
    {
        stream?.Dispose();
        client?.Dispose();
        stream = null;
        client = null;
    }
}
