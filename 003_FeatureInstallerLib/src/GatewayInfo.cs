using System.Net;

namespace FeatureInstallerLib
{
    public class GatewayInfo
    {
        public string Vin { get; set; }
        public IPAddress Address { get; set; }
        public int Port { get; set; }
        /// <summary>
        /// Write-only: the value is stored but not exposed by ToString or any getter.
        /// </summary>
        public int DiagnosticAddress
        {
            set
            {
                _DiagnosticAddress = value;
            }
        }
        int _DiagnosticAddress;
        public long MacAddress
        {
            set
            {
                _MacAddress = value;
            }
        }
        long _MacAddress;
        public VciDeviceType VciDeviceType { get; set; }
        public IPAddress AdapterAddress { get; set; }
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
