using System.Net;

namespace FeatureInstallerLib
{
    public class GatewayInfo
    {
        public string Vin { get; set; }
        public IPAddress Address { get; set; }
        public int Port { get; set; }
        /// <summary>
        /// Not shown by ToString.
        /// </summary>
        public int DiagnosticAddress
        {
            get => _DiagnosticAddress;
            set
            {
                _DiagnosticAddress = value;
            }
        }
        int _DiagnosticAddress;
        public long MacAddress
        {
            get => _MacAddress;
            set
            {
                _MacAddress = value;
            }
        }
        long _MacAddress;
        public VciDeviceType VciDeviceType { get; set; }
        public IPAddress AdapterAddress { get; set; }
        /// <summary>
        /// Image file for the gateway's certificate state; null shows the page's error image.
        /// </summary>
        public string? CertificateImageSource { get; set; }
        /// <summary>
        /// Shows VIN, endpoint and device type only; adapter address, MAC and diagnostic address
        /// are left out.
        /// </summary>
        public override string ToString()
        {
            return $"{Vin} - {Address}:{Port} ({VciDeviceType})";
        }
    }
}
