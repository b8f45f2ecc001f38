using Android.Hardware.Usb;
using CarScannerMaui.Common;
using CarScannerMaui.OBD2;
using UsbSerialForAndroid.Net;

namespace CarScannerMaui.Droid.USB
{
    /// <summary>
    /// The USB serial adapter link. ConnectAsync finds the attached USB device whose name (or
    /// "vendor:product" id in hex) is the device id, or the first one when the id is empty, and
    /// opens its serial port (38400 8N1) through the device's serial driver.
    /// </summary>
    internal class USBConnectionV1 : IUSBConnection
    {
        /// <summary>ELM327 USB adapters talk at 38400 baud, 8 data bits, 1 stop bit, no parity.</summary>
        public const int BaudRate = 38400;

        private UsbDriverBase? port;
        public bool KeepAlive { get; set; } = true;

        public bool NoDelay { get; set; } = true;

        public bool Connected => port?.IsOpen == true;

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
            try
            {
                var driver = UsbDriverFactory.CreateUsbDriver(device.DeviceId);
                await Task.Run(() => driver.Open(BaudRate, 8, StopBits.One, Parity.None));
                port = driver;
            }
            catch (Exception ex) when (ex is IOException or System.Net.Sockets.SocketException or ArgumentException)
            {
                await Log(debugStream, $"[USB] {device.DeviceName} ({device.VendorId:X4}:{device.ProductId:X4}): {ex.Message}\r\n");
                return false;
            }
            await Log(debugStream, $"[USB] {device.DeviceName} ({device.VendorId:X4}:{device.ProductId:X4}) open at {BaudRate} baud\r\n");
            return true;
        }

        /// <summary>What the adapter has sent so far; empty at once when nothing has arrived.</summary>
        public ValueTask<byte[]> ReadBytesAsync()
        {
            var p = port;
            if (p == null)
                return ValueTask.FromResult(EmptyArrays.EmptyByteArray);
            var bytes = p.Read();
            return ValueTask.FromResult(bytes.Length == 0 ? EmptyArrays.EmptyByteArray : bytes);
        }

        public Task WriteBytesAsync(byte[] bytes)
        {
            port?.Write(bytes);
            return Task.CompletedTask;
        }

        /// <summary>A serial port sends as it is written.</summary>
        public Task FlushAsync() => Task.CompletedTask;

        public void Disconect()
        {
            var p = Interlocked.Exchange(ref port, null);
            try { p?.Close(); } catch { }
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
