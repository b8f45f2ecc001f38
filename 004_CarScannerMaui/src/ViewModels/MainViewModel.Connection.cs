namespace CarScannerMaui.ViewModel
{
    /// <summary>The connection choices as the connection converters read them.</summary>
    public static class MainViewModel
    {
        /// <summary>The adapter link; the values are the settings store's ConnectionTypes values.</summary>
        [Flags]
        public enum ConnectionTypes
        {
            None = Settings.ConnectionTypes.None,
            Bluetooth = Settings.ConnectionTypes.BT,
            TCPIP = Settings.ConnectionTypes.TCPIP,
            TCPIP_BC6HR = Settings.ConnectionTypes.TCPIP_BC6HR,
            UsbHID = Settings.ConnectionTypes.UsbHID,
            UsbSerialPort = Settings.ConnectionTypes.UsbSerialPort,
        }

        /// <summary>The Bluetooth flavour: Low Energy or Apple's MFi.</summary>
        public enum ConnectionProtocolTypes
        {
            BTLE,
            MFIBT,
        }

        /// <summary>How an Android Wi-Fi adapter is reached: plain TCP/IP or the other mode (picker index 1).</summary>
        public enum AndroidWiFiConnectionModes
        {
            TCPIP,
        }
    }
}
