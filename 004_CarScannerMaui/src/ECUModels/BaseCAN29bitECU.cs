/*
 * Variant of the 11-bit ECU that reports CAN_29_500 by default. Setting Protocol to 10 switches
 * its format to CAN_11_500, and no later Protocol value switches it back. Constructors fill the
 * name and the request and response headers, and can optionally add a CAN priority.
 */
using CarScannerMaui.OBD2;

namespace CarScannerMaui.ECUModels
{
    /// <summary>
    /// This class implements OBD2 0x09 service - ISO15765-4 for UDS
    /// Also used for OBD2 PIDs and DTC reading and clearing
    /// </summary>
    class BaseCAN29bitECU : BaseCAN11bitECU
    {
        public BaseCAN29bitECU()
        {
        }

        public BaseCAN29bitECU(string name, string requestHeader, string responseHeader)
        {
            Name = name;
            RequestHeader = requestHeader;
            ResponseHeader = responseHeader;
        }

        /// <summary>
        /// The initializer runs before any constructor body, so every construction path starts at
        /// CAN_29_500.
        /// </summary>
        private ELMFormat elmFormat = ELMFormat.CAN_29_500;

        /// <summary>
        /// Chains to the three-argument constructor, so the name and headers are set before the
        /// priority.
        /// </summary>
        public BaseCAN29bitECU(string name, string canPriority, string requestHeader, string responseHeader) : this(name, requestHeader, responseHeader)
        {
            CanPriority = canPriority;
        }

        public override ELMFormat ELMFormat { get => elmFormat; }

        public override int Protocol
        {
            set
            {
                // The base setter runs for every value; only the value 10 changes the format here.
                base.Protocol = value;
                if (value == 10)
                {
                    elmFormat = ELMFormat.CAN_11_500;
                }
            }
        }

        private int defaultTestEcuExistsCommandsIndex;
        private string CanPriority;
        public virtual string CANPriority
        {
            set => CanPriority = value;
        }
    }
}
