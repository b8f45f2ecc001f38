using Android.Hardware.Usb;
using CarScannerMaui.Common;
using CarScannerMaui.OBD2;
using UsbSerialForAndroid.Net;

namespace CarScannerMaui.Droid.USB
{
    /// <summary>
    /// The USB serial adapter link. ConnectAsync finds the attached USB device whose name (or
    /// "vendor:product" id in hex) is the device id, or the first one when the id is empty, and
    /// opens its serial port. The serial driver of the device is not part of the USB layer this
    /// build has (UsbManagerHelper lists devices only), so an attached device cannot be opened
    /// and ConnectAsync answers false with the reason in the connection log.
    /// </summary>
    internal class USBConnectionV1 : IUSBConnection
    {
        /// <summary>ELM327 USB adapters talk at 38400 baud, 8 data bits, 1 stop bit, no parity.</summary>
        public const int BaudRate = 38400;

        private Stream? port;
        private readonly byte[] data = new byte[2048];

        public bool KeepAlive { get; set; } = true;

        public bool NoDelay { get; set; } = true;

        public bool Connected => port != null;

        public bool NeedFlush => true;

        public async Task<bool> ConnectAsync(string deviceId, PCLDebugStream debugStream)
        {
            Disconect();
            var devices = UsbManagerHelper.GetAllUsbDevices();
            var device = devices.FirstOrDefault(d => string.IsNullOrEmpty(deviceId)
                || d.DeviceName == deviceId
                || $"{d.VendorId:X4}:{d.ProductId:X4}".Equals(deviceId, StringComparison.OrdinalIgnoreCase));
            if (device == null)
            {
                await Log(debugStream, $"[USB] no USB device {deviceId} attached ({devices.Count} devices)\r\n");
                return false;
            }
            await Log(debugStream, $"[USB] {device.DeviceName} ({device.VendorId:X4}:{device.ProductId:X4}): no serial driver for it\r\n");
            return false;
        }

        public async ValueTask<byte[]> ReadBytesAsync()
        {
            var p = port;
            if (p == null)
                return EmptyArrays.EmptyByteArray;
            int r = await p.ReadAsync(data, 0, data.Length);
            if (r <= 0)
                return EmptyArrays.EmptyByteArray;
            var result = new byte[r];
            Array.Copy(data, result, r);
            return result;
        }

        public async Task WriteBytesAsync(byte[] bytes)
        {
            var p = port;
            if (p != null)
                await p.WriteAsync(bytes, 0, bytes.Length);
        }

        public async Task FlushAsync()
        {
            var p = port;
            if (p != null)
                await p.FlushAsync();
        }

        public void Disconect()
        {
            var p = Interlocked.Exchange(ref port, null);
            try { p?.Dispose(); } catch { }
        }

        private static async Task Log(PCLDebugStream debugStream, string text)
        {
            try
            {
                if (debugStream != null)
                    await debugStream.WriteAsync(System.Text.Encoding.ASCII.GetBytes(text));
            }
            catch { }
        }
    }
}
