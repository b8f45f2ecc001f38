/*
 * Holds a diagnostic trouble code and optional status flags; the UDS flags byte is stored as two
 * uppercase hex digits (0x08 becomes "08"), and both properties can only be set.
 */
using CarScannerMaui.OBD2.Tasks;
using Syncfusion.Maui.Toolkit.Internals;

namespace CarScannerMaui.OBD2.PIDS
{
    public class DTCPIDItem
    {
        string code;
        string flags;

        public DTCPIDItem(string code)
        {
            this.code = code;
        }

        public DTCPIDItem()
        {

        }

        public DTCPIDItem(string code, byte UDSFlags)
        {
            this.code = code;
            this.flags = UDSFlags.ToString("X2");
        }

        public string Code
        {
            set
            {
                this.code = value;
            }
        }
        public string Flags
        {
            set
            {
                this.flags = value;
            }
        }

    }
}
