namespace CarScannerMaui.OBD2
{
    /// <summary>
    /// A raw byte pipe to an ELM327-compatible adapter, as each platform link offers it. Reads do
    /// not block: ReadBytesAsync returns an empty array when nothing has arrived yet. When
    /// NeedFlush is true the caller flushes after writing.
    /// </summary>
    public interface IAdapterConnection
    {
        bool KeepAlive { get; set; }
        bool NoDelay { get; set; }
        bool Connected { get; }
        bool NeedFlush { get; }

        /// <summary>Opens the link to deviceId (a Bluetooth address, "host:port", or a USB device name); debugStream receives the connection log.</summary>
        Task<bool> ConnectAsync(string deviceId, PCLDebugStream debugStream);

        ValueTask<byte[]> ReadBytesAsync();
        Task WriteBytesAsync(byte[] data);
        Task FlushAsync();
        void Disconect();
    }

    /// <summary>Bluetooth classic (RFCOMM serial port).</summary>
    public interface IBluetoothConnection : IAdapterConnection { }

    /// <summary>Wi-Fi adapter over TCP, first generation (plain socket).</summary>
    public interface ITCPConnectionV1Droid : IAdapterConnection { }

    /// <summary>Wi-Fi adapter over TCP, second generation (socket kept on the Wi-Fi network).</summary>
    public interface ITCPConnectionV2Droid : IAdapterConnection { }

    /// <summary>USB serial adapter.</summary>
    public interface IUSBConnection : IAdapterConnection { }
}
