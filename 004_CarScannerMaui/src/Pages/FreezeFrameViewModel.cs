using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using CarScannerMaui.DTC;
using CarScannerMaui.OBD2;

namespace CarScannerMaui.Pages
{
    /// <summary>One value of a freeze frame: the sensor's name and its value, as the all-sensors list shows them.</summary>
    public sealed record FreezeFrameItem(string Name, string Value);

    /// <summary>
    /// A freeze frame (mode 02) of the engine unit: its number, the code that stored it (PID 02)
    /// and the stored PIDs' values.
    /// </summary>
    public sealed class FreezeFrameViewModel : INotifyPropertyChanged
    {
        private int frameNumber;
        private string dtcText = "";
        private string status = "";

        public event PropertyChangedEventHandler? PropertyChanged;

        public int FrameNumber { get => frameNumber; set { frameNumber = value; OnPropertyChanged(); OnPropertyChanged(nameof(Title)); } }

        public string Title => $"#{FrameNumber}";

        public string DtcText { get => dtcText; set { dtcText = value; OnPropertyChanged(); } }

        public string Status { get => status; set { status = value; OnPropertyChanged(); } }

        public ObservableCollection<FreezeFrameItem> Items { get; } = [];

        private void OnPropertyChanged([CallerMemberName] string? name = null) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }
}

namespace CarScannerMaui.OBD2
{
    public sealed partial class CarScannerService
    {
        /// <summary>The freeze frame the page shows.</summary>
        public static Pages.FreezeFrameViewModel FreezeFrame { get; } = new();

        /// <summary>
        /// Reads the freeze frame step frames from the one shown (0 reads it again): the supported
        /// PIDs from the 00/20/40... bitmaps of mode 02, then each PID's stored bytes.
        /// </summary>
        public static async Task GetFF(int step)
        {
            var model = FreezeFrame;
            int frame = Math.Max(0, model.FrameNumber + step);
            var values = new List<Pages.FreezeFrameItem>();
            string dtc = "";
            var pids = SupportedIds(range => Read(range, frame));
            foreach (var pid in pids)
            {
                var data = Read(pid, frame);
                if (data == null)
                    continue;
                if (pid == 0x02 && data.Length >= 2)
                    dtc = data[0] == 0 && data[1] == 0 ? "" : DTC_SAE.CodeText(data[0], data[1]);
                else
                    values.Add(Decoded(pid, data));
            }
            await MainThread.InvokeOnMainThreadAsync(() =>
            {
                model.FrameNumber = frame;
                model.DtcText = dtc;
                model.Items.Clear();
                foreach (var v in values)
                    model.Items.Add(v);
                model.Status = pids.Count == 0 ? Localization.GetTranslation("DataNotFound") : "";
            });
        }

        /// <summary>
        /// A stored value decoded by a mode-01 sensor of its own (the live one keeps its value), named and in the
        /// user's units as an all-sensors row shows it; a PID the app has no sensor for keeps its bytes.
        /// </summary>
        internal static Pages.FreezeFrameItem Decoded(int pid, byte[] data)
        {
            if (PIDS.StandardPIDs.Create((byte)pid) is not { } sensor)
                return new($"01{pid:X2}", Convert.ToHexString(data));
            var row = new ViewModels.LiveDataBaseModel(sensor);
            row.PropertyChanged += delegate { }; // a bound row follows its sensor's values
            sensor.IsAvailable = true;
            sensor.Decode(data, TimeSpan.Zero, "");
            return new(row.Name, row.TextValueWithUnits);
        }

        /// <summary>
        /// The ids the support maps (00, 20, 40...) list, each map read by readMap from its base id while the
        /// previous one says more follow; the map ids themselves are left out.
        /// </summary>
        internal static List<int> SupportedIds(Func<int, byte[]?> readMap)
        {
            var ids = new List<int>();
            for (int range = 0; range <= 0xE0; range += 0x20)
            {
                var bitmap = readMap(range);
                if (bitmap == null || bitmap.Length < 4)
                    break;
                for (int bit = 0; bit < 32; bit++)
                    if ((bitmap[bit / 8] & (0x80 >> (bit % 8))) != 0 && (range + bit + 1) % 0x20 != 0)
                        ids.Add(range + bit + 1);
                if ((bitmap[3] & 1) == 0)
                    break;
            }
            return ids;
        }

        /// <summary>The data of 02 pid frame from the first unit that has it (42 pid frame data...).</summary>
        private static byte[]? Read(int pid, int frame)
        {
            byte[]? result = null;
            var request = new OBDRequest($"02{pid:X2}{frame:X2}") { MAX_TRY_COUNT = 1 };
            request.ResponseDecoded += (r, data, ok, header) =>
            {
                if (ok && result == null && data.Length >= 3 && data[0] == 0x42 && data[1] == pid)
                    result = data[3..];
            };
            ELM327.Instance().Request(request, false, null, CancellationToken.None);
            return result;
        }
    }
}
