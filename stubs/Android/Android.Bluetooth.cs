// Stand-in for Mono.Android's Android.Bluetooth: an adapter with one paired device, the ELM327
// adapter (name "OBDII", address from ELM327_BT_ADDRESS, default 00:1D:A5:00:00:01). Its RFCOMM
// socket is a real TCP connection to the ELM327 stand-in at ELM327_ADDRESS (default 127.0.0.1:35000);
// discovery finds that device and then finishes, sent as broadcasts.
using System.Net.Sockets;
using Java.Interop;
using Java.Util;
using Android.Content;

namespace Android.Bluetooth
{
    public enum Bond
    {
        None = 10,
        Bonding = 11,
        Bonded = 12,
    }

    public enum State
    {
        Off = 10,
        TurningOn = 11,
        On = 12,
        TurningOff = 13,
    }

    public sealed class BluetoothAdapter : Java.Lang.Object
    {
        public const string ActionDiscoveryFinished = "android.bluetooth.adapter.action.DISCOVERY_FINISHED";
        public const string ActionStateChanged = "android.bluetooth.adapter.action.STATE_CHANGED";
        public const string ActionRequestEnable = "android.bluetooth.adapter.action.REQUEST_ENABLE";

        private static readonly TimeSpan DiscoveryTime = TimeSpan.FromSeconds(3);
        private readonly BluetoothDevice _obdAdapter;
        private CancellationTokenSource _discovery;

        private BluetoothAdapter()
        {
            var address = Environment.GetEnvironmentVariable("ELM327_BT_ADDRESS");
            _obdAdapter = new BluetoothDevice(string.IsNullOrEmpty(address) ? "00:1D:A5:00:00:01" : address.ToUpperInvariant(), "OBDII", Bond.Bonded);
        }

        public static BluetoothAdapter DefaultAdapter { get; } = new();

        public bool IsEnabled => State == State.On;

        public State State { get; private set; } = State.On;

        public bool IsDiscovering => _discovery != null;

        public ICollection<BluetoothDevice> BondedDevices => new List<BluetoothDevice> { _obdAdapter };

        public BluetoothDevice GetRemoteDevice(string address)
        {
            // Lowercase hex digits pass this check and are upper-cased. Android's getRemoteDevice
            // accepts only uppercase digits and throws IllegalArgumentException otherwise. Here an
            // invalid address gives a plain Throwable.
            if (!System.Text.RegularExpressions.Regex.IsMatch(address ?? "", "^([0-9A-Fa-f]{2}:){5}[0-9A-Fa-f]{2}$"))
                throw new Java.Lang.Throwable(address + " is not a valid Bluetooth address");
            return string.Equals(address, _obdAdapter.Address, StringComparison.OrdinalIgnoreCase)
                ? _obdAdapter
                : new BluetoothDevice(address.ToUpperInvariant(), null, Bond.None);
        }

        internal bool Enable()
        {
            if (State == State.On)
                return true;
            // State jumps straight to On, with no TurningOn step. The STATE_CHANGED broadcast
            // carries no EXTRA_STATE or EXTRA_PREVIOUS_STATE extras, which Android's broadcast
            // always includes.
            State = State.On;
            Android.App.Application.Context.SendBroadcast(new Intent(ActionStateChanged));
            return true;
        }

        /// <summary>Finds the ELM327 adapter (as an ACTION_FOUND broadcast), then sends DISCOVERY_FINISHED.</summary>
        public bool StartDiscovery()
        {
            if (!IsEnabled)
                return false;
            var discovery = new CancellationTokenSource();
            Interlocked.Exchange(ref _discovery, discovery)?.Cancel();
            var context = Android.App.Application.Context;
            // No DISCOVERY_STARTED broadcast is sent, unlike Android, so ACTION_FOUND is the first
            // broadcast receivers see. The found intent also lacks the RSSI and class extras that
            // Android adds.
            context.SendBroadcast(new Intent(BluetoothDevice.ActionFound)
                .PutExtra(BluetoothDevice.ExtraDevice, _obdAdapter)
                .PutExtra(BluetoothDevice.ExtraName, _obdAdapter.Name));
            Task.Delay(DiscoveryTime, discovery.Token).ContinueWith(t =>
            {
                if (t.IsCanceled)
                    return;
                Interlocked.CompareExchange(ref _discovery, null, discovery);
                context.SendBroadcast(new Intent(ActionDiscoveryFinished));
            });
            return true;
        }

        public bool CancelDiscovery()
        {
            var discovery = Interlocked.Exchange(ref _discovery, null);
            if (discovery == null)
                return true;
            discovery.Cancel();
            Android.App.Application.Context.SendBroadcast(new Intent(ActionDiscoveryFinished));
            return true;
        }
    }

    public sealed class BluetoothDevice : Java.Lang.Object
    {
        public const string ActionFound = "android.bluetooth.device.action.FOUND";
        public const string ActionNameChanged = "android.bluetooth.device.action.NAME_CHANGED";
        public const string ExtraDevice = "android.bluetooth.device.extra.DEVICE";
        public const string ExtraName = "android.bluetooth.device.extra.NAME";

        private static readonly UUID SerialPortProfile = UUID.FromString("00001101-0000-1000-8000-00805F9B34FB");

        internal BluetoothDevice(string address, string name, Bond bondState)
        {
            Address = address;
            Name = name;
            BondState = bondState;
        }

        public string Address { get; }

        public string Name { get; }

        public Bond BondState { get; }

        public BluetoothSocket CreateRfcommSocketToServiceRecord(UUID uuid) => new(this, uuid.Equals(SerialPortProfile));

        public BluetoothSocket CreateInsecureRfcommSocketToServiceRecord(UUID uuid) => new(this, uuid.Equals(SerialPortProfile));

        /// <summary>The hidden createRfcommSocket(int channel): channel 1 is the adapter's serial port.</summary>
        [Export("createRfcommSocket")]
        private BluetoothSocket CreateRfcommSocket(int channel) => new(this, channel == 1);

        [Export("createInsecureRfcommSocket")]
        private BluetoothSocket CreateInsecureRfcommSocket(int channel) => new(this, channel == 1);

        public override string ToString() => Address;
    }

    public sealed class BluetoothSocket : Java.Lang.Object
    {
        private readonly BluetoothDevice _device;
        private readonly bool _serialPort;
        private TcpClient _client;

        internal BluetoothSocket(BluetoothDevice device, bool serialPort)
        {
            _device = device;
            _serialPort = serialPort;
        }

        public bool IsConnected => _client?.Connected == true;

        public Stream InputStream { get; private set; }

        public Stream OutputStream { get; private set; }

        /// <summary>Connects to the device's serial port: for the paired ELM327 adapter, a TCP connection to the ELM327 stand-in.</summary>
        public async Task ConnectAsync()
        {
            if (_client != null)
                throw new Java.IO.IOException("socket already connected");
            if (_device.BondState != Bond.Bonded || !_serialPort)
                throw new Java.IO.IOException("read failed, socket might closed or timeout, read ret: -1");
            var (host, port) = Elm327Address();
            var client = new TcpClient { NoDelay = true };
            try
            {
                await client.ConnectAsync(host, port);
            }
            catch (SocketException ex)
            {
                client.Dispose();
                throw new Java.IO.IOException("read failed, socket might closed or timeout, read ret: -1", ex);
            }
            _client = client;
            var stream = client.GetStream();
            InputStream = new SocketInputStream(client, stream);
            OutputStream = new SocketOutputStream(stream);
        }

        public void Close()
        {
            var client = Interlocked.Exchange(ref _client, null);
            client?.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Close();
            base.Dispose(disposing);
        }

        internal static (string Host, int Port) Elm327Address()
        {
            var address = Environment.GetEnvironmentVariable("ELM327_ADDRESS");
            if (string.IsNullOrEmpty(address))
                return ("127.0.0.1", 35000);
            int colon = address.LastIndexOf(':');
            return colon > 0 ? (address[..colon], int.Parse(address[(colon + 1)..])) : (address, 35000);
        }

        /// <summary>The socket's input side: it can only be read.</summary>
        internal sealed class SocketInputStream : Stream
        {
            private readonly TcpClient _client;
            private readonly NetworkStream _stream;

            public SocketInputStream(TcpClient client, NetworkStream stream)
            {
                _client = client;
                _stream = stream;
            }

            internal int Available => _client.Client?.Available ?? 0;

            public override bool CanRead => true;
            public override bool CanSeek => false;
            public override bool CanWrite => false;
            public override long Length => throw new NotSupportedException();
            public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }

            public override int Read(byte[] buffer, int offset, int count) => _stream.Read(buffer, offset, count);

            public override Task<int> ReadAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken) =>
                _stream.ReadAsync(buffer, offset, count, cancellationToken);

            public override void Flush() { }
            public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
            public override void SetLength(long value) => throw new NotSupportedException();
            public override void Write(byte[] buffer, int offset, int count) => throw new NotSupportedException();
        }

        /// <summary>The socket's output side: it can only be written.</summary>
        internal sealed class SocketOutputStream : Stream
        {
            private readonly NetworkStream _stream;

            public SocketOutputStream(NetworkStream stream)
            {
                _stream = stream;
            }

            public override bool CanRead => false;
            public override bool CanSeek => false;
            public override bool CanWrite => true;
            public override long Length => throw new NotSupportedException();
            public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }

            public override void Write(byte[] buffer, int offset, int count) => _stream.Write(buffer, offset, count);

            public override Task WriteAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken) =>
                _stream.WriteAsync(buffer, offset, count, cancellationToken);

            public override void Flush() => _stream.Flush();
            public override Task FlushAsync(CancellationToken cancellationToken) => _stream.FlushAsync(cancellationToken);
            public override int Read(byte[] buffer, int offset, int count) => throw new NotSupportedException();
            public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
            public override void SetLength(long value) => throw new NotSupportedException();
        }
    }
}

namespace Android.Hardware.Usb
{
    public class UsbDevice : Java.Lang.Object
    {
        public string DeviceName { get; internal set; }
        public int DeviceId { get; internal set; }
        public int VendorId { get; internal set; }
        public int ProductId { get; internal set; }
    }

    public class UsbManager : Java.Lang.Object
    {
        public const string ActionUsbDeviceAttached = "android.hardware.usb.action.USB_DEVICE_ATTACHED";
    }
}
