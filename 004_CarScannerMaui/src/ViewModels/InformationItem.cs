/*
 * Plain data holder for one line of a diagnostic report: a title and shown value, plus the PID,
 * ECU header and raw response bytes it came from. Each property simply reads and writes its field
 * with no checks, so null is kept as given.
 */
namespace CarScannerMaui.ViewModels
{
    public class InformationItem
    {
        string _title;
        string _value;
        string _pid;
        string _header;
        byte[] _rawData;

        public string Title
        {
            get => _title;
            set => _title = value;
        }

        public string Value
        {
            get => _value;
            set => _value = value;
        }

        public string PID
        {
            get => _pid;
            set => _pid = value;
        }

        public string Header
        {
            get => _header;
            set => _header = value;
        }

        public byte[] RawData
        {
            get => _rawData;
            set => _rawData = value;
        }

        public void Decode()
        {
        }

        public InformationItem()
        {
        }
    }
}
