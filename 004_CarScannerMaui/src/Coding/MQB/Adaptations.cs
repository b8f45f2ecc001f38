using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using CarScannerMaui.OBD2.Services;
using Newtonsoft.Json;

namespace CarScannerMaui.Coding.MQB.Adaptations
{
    /// <summary>Something the coding list holds: an adaptation channel of a unit.</summary>
    public interface ICodingContainer
    {
        string InternalId { get; }

        string? Name { get; }

        /// <summary>Reads the current value from the unit again.</summary>
        void Initialize();
    }

    public interface IMQBBlock
    {
        string? ApplicationName { get; }
    }

    /// <summary>
    /// One adaptation channel: a data identifier of a unit (read with 22, written with 2E after the
    /// login), its value as read and the value an option set for the next adaptation.
    /// </summary>
    public sealed class AdaptationChannel : ICodingContainer, IMQBBlock, INotifyPropertyChanged
    {
        private byte[] value = [];

        public AdaptationChannel(string header, string name, int did, int length)
        {
            Header = header;
            Name = name;
            Did = did;
            Length = length;
        }

        public event PropertyChangedEventHandler? PropertyChanged;

        public string Header { get; }

        public string? Name { get; }

        public int Did { get; }

        public int Length { get; }

        public string InternalId => Header + ":" + Did.ToString("X4");

        public string? ApplicationName => Name;

        /// <summary>The value read last (empty until read).</summary>
        [JsonIgnore]
        public byte[] Value
        {
            get => value;
            private set
            {
                this.value = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Value)));
            }
        }

        /// <summary>The value the next adaptation writes (null: nothing to write).</summary>
        [JsonIgnore]
        public byte[]? PendingValue { get; set; }

        public string ValueText => Convert.ToHexString(value);

        public void Initialize() => Value = MQBAdaptationService.ReadDid(Header, Did) is { } data && data.Length == Length ? data : [];
    }

    /// <summary>A value an adaptation can set on a channel: Service is the channel's name.</summary>
    public sealed class AdaptationOption : INotifyPropertyChanged
    {
        private bool isChecked;
        private string? password;

        public event PropertyChangedEventHandler? PropertyChanged;

        public string Service { get; set; } = "";

        public string Caption { get; set; } = "";

        /// <summary>The value the option writes (hex).</summary>
        public string Value { get; set; } = "";

        /// <summary>Values the user gives before the option runs (none for fixed values).</summary>
        public List<string> Params { get; set; } = [];

        /// <summary>Whether the option can be chosen: it shows only when unlocked.</summary>
        public bool IsUnlock { get; set; } = true;

        public bool IsEnabled { get; set; } = true;

        public bool IsChecked
        {
            get => isChecked;
            set
            {
                isChecked = value;
                Changed();
            }
        }

        public string? Password
        {
            get => password;
            set
            {
                password = value;
                Changed();
            }
        }

        /// <summary>Marks the option's value as the channel's value for the next adaptation.</summary>
        public void CloneInto(ICodingContainer container)
        {
            if (container is AdaptationChannel channel)
                channel.PendingValue = Convert.FromHexString(Value);
        }

        private void Changed([CallerMemberName] string? name = null) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }

    /// <summary>
    /// The adaptation channels of the units the coding pages know and the requests that read,
    /// unlock and write them. The instrument cluster (714) holds the service interval (2A10, km /
    /// 100) and the daytime running lights (2A11); the front camera (unit A5, 74F) its high beam
    /// assist (2A30) and lane assist in traffic jams (2A31).
    /// </summary>
    public static partial class MQBAdaptationService
    {
        public const string DashboardHeader = "714";

        public const string FrontCameraHeader = "74F";

        private static readonly List<AdaptationChannel> channels =
        [
            new(DashboardHeader, "ServiceIntervalDistance", 0x2A10, 2),
            new(DashboardHeader, "DaytimeRunningLights", 0x2A11, 1),
            new(FrontCameraHeader, "HighBeamAssist", 0x2A30, 1),
            new(FrontCameraHeader, "LaneAssistTrafficJam", 0x2A31, 1),
        ];

        private static readonly List<AdaptationOption> options =
        [
            new() { Service = "ServiceIntervalDistance", Caption = "15000 km", Value = "0096" },
            new() { Service = "ServiceIntervalDistance", Caption = "30000 km", Value = "012C" },
            new() { Service = "DaytimeRunningLights", Caption = "Off", Value = "00" },
            new() { Service = "DaytimeRunningLights", Caption = "On", Value = "01" },
            new() { Service = "HighBeamAssist", Caption = "Off", Value = "00" },
            new() { Service = "HighBeamAssist", Caption = "On", Value = "01" },
            new() { Service = "LaneAssistTrafficJam", Caption = "Off", Value = "00" },
            new() { Service = "LaneAssistTrafficJam", Caption = "On", Value = "01" },
        ];

        /// <summary>The outcome of the last adaptation: "None" after success, else the failure text.</summary>
        public static string Financial { get; set; } = "None";

        public static IReadOnlyList<AdaptationChannel> Channels => channels;

        /// <summary>The options whose channel name contains the filter ("" gives all).</summary>
        public static List<AdaptationOption> GetAdaptationOptions(string filter) =>
            [.. options.Where(o => o.Service.Contains(filter ?? "", StringComparison.OrdinalIgnoreCase))];

        /// <summary>The list model of a unit's channels (all selected in order), its options and the login code.</summary>
        public static CodingListModel GetListModel(string header, string password)
        {
            var model = new CodingListModel { Password = password };
            foreach (var channel in channels.Where(c => c.Header == header))
            {
                channel.Initialize();
                model.Containers.Add(channel);
                model.SelectedContainers.Add(channel);
            }
            model.AdaptationOptions.AddRange(options.Where(o => model.Containers.Any(c => c.Name == o.Service)));
            return model;
        }

        /// <summary>
        /// Logs in to the channel's unit with the login code (extended session, 27 03 seed, 27 04
        /// seed + code) and writes the channel's pending value. Returns "OK" or what failed.
        /// </summary>
        public static string DoAdaptation(string name, string password, string message)
        {
            var channel = channels.FirstOrDefault(c => c.Name == name) ?? throw new ArgumentException("unknown channel " + name);
            if (Login(channel.Header, password) is { } failed)
                return failed;
            if (channel.PendingValue == null)
                return "OK";
            if (WriteDid(channel.Header, channel.Did, channel.PendingValue) is { } refused)
                return refused;
            channel.PendingValue = null;
            return "OK";
        }

        /// <summary>Logs in to the unit with the login code (extended session, 27 03 seed, 27 04 seed + code); null when it took it, else what failed.</summary>
        internal static string? Login(string header, string password)
        {
            if (!int.TryParse(password, out var code))
                return "Wrong login code: " + password;
            if (Send(header, "1003") is not [0x50, ..])
                return "No answer from " + header;
            var seed = Send(header, "2703");
            if (seed is not [0x67, 0x03, _, _, _, _])
                return "Security access refused";
            uint key = (uint)(seed[2] << 24 | seed[3] << 16 | seed[4] << 8 | seed[5]) + (uint)code;
            if (Send(header, "2704" + key.ToString("X8")) is not [0x67, 0x04, ..])
                return "Login refused: " + password;
            return null;
        }

        /// <summary>The channel's current value, read again ("ServiceIntervalDistance = 0096").</summary>
        public static List<string> GetAdaptationValues(string name, string message)
        {
            var channel = channels.FirstOrDefault(c => c.Name == name);
            if (channel == null)
                return [];
            channel.Initialize();
            return [channel.Value.Length > 0 ? $"{channel.Name} = {channel.ValueText}" : $"{channel.Name}: {message}"];
        }

        internal static byte[]? ReadDid(string header, int did)
        {
            var reply = Send(header, "22" + did.ToString("X4"));
            return reply.Length >= 3 && reply[0] == 0x62 && (reply[1] << 8 | reply[2]) == did ? reply[3..] : null;
        }

        /// <summary>Writes the value to the data identifier (2E); null when the unit took it, else what failed.</summary>
        internal static string? WriteDid(string header, int did, byte[] value)
        {
            var id = did.ToString("X4");
            var reply = Send(header, "2E" + id + Convert.ToHexString(value));
            return reply.Length >= 3 && Convert.ToHexString(reply[..3]) == "6E" + id ? null
                : "Write refused" + (reply is [0x7F, _, var nrc] ? $": NRC {nrc:X2}" : "");
        }

        /// <summary>One request to a unit; waits for the reply (5 s) and returns its bytes, [] when none came.</summary>
        internal static byte[] Send(string header, string cmd)
        {
            using var cts = new CancellationTokenSource(5000);
            return new LowCommManager(header).SendForBytesAsync(cmd, cts.Token).GetAwaiter().GetResult();
        }
    }
}

namespace CarScannerMaui.Coding.MQB.Adaptations
{
    /// <summary>A row of the coding list: the channel's name and its value.</summary>
    public sealed class CodingListItem
    {
        public CodingListItem(ICodingContainer container)
        {
            Container = container;
        }

        public string Key => Container.Name ?? Container.InternalId;

        public string NewValue => Container is AdaptationChannel channel ? channel.ValueText : "";

        public ICodingContainer Container { get; }
    }
}

namespace CarScannerMaui.Coding
{
    using CarScannerMaui.Coding.MQB.Adaptations;

    /// <summary>A unit's channels and options as the coding list and the service procedure pages share them.</summary>
    public sealed class CodingListModel
    {
        public ObservableCollection<ICodingContainer> Containers { get; } = [];

        public ObservableCollection<ICodingContainer> SelectedContainers { get; } = [];

        public List<AdaptationOption> AdaptationOptions { get; } = [];

        /// <summary>The login code the adaptation uses.</summary>
        public string Password { get; set; } = "";

        /// <summary>Gets the message of a failed unlock.</summary>
        [JsonIgnore]
        public Action<string>? IsUnlock { get; set; }

        public string? MessageError { get; set; }

        public void CopyFrom(CodingListModel other)
        {
            Containers.Clear();
            foreach (var c in other.Containers)
                Containers.Add(c);
            SelectedContainers.Clear();
            foreach (var c in other.SelectedContainers)
                SelectedContainers.Add(c);
            AdaptationOptions.Clear();
            AdaptationOptions.AddRange(other.AdaptationOptions);
            Password = other.Password;
            IsUnlock = other.IsUnlock;
            MessageError = other.MessageError;
        }
    }
}
