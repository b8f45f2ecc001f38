using System.Collections.ObjectModel;
using System.Text;
using CarScannerMaui.Common;
using Microsoft.Maui.Storage;
using Newtonsoft.Json;

namespace CarScannerMaui.Coding.MQB.Adaptations
{
    public enum PlatformType
    {
        MQB,
        MLB,
    }

    public sealed class UnitInfo
    {
        public string Name { get; set; } = "";

        public string Serial { get; set; } = "";
    }

    /// <summary>The kind of unit a group is, and the channels the coding pages adapt on it.</summary>
    public sealed class SupportedGroup
    {
        public string Name { get; set; } = "";

        public string Header { get; set; } = "";
    }

    /// <summary>A network group: a unit (gateway or dashboard) found on the car, with what the coding pages support of it.</summary>
    public class GroupWithAdaptVers
    {
        public string Header { get; set; } = "";

        public UnitInfo? Info { get; set; }

        public SupportedGroup? SupportedGroup { get; set; }

        public bool Supported => SupportedGroup != null;

        /// <summary>The groups found: SA the gateway (with its installation list), SV the dashboard.</summary>
        public sealed class GroupsWithAdaptVers
        {
            public GroupWithAdaptVers? SA { get; set; }

            public GroupWithAdaptVers? SV { get; set; }
        }
    }

    public sealed class ModuleEntry
    {
        public int Address { get; set; }

        public string ExpectedToBeFitted { get; set; } = "";

        public string FittedAndCommunicating { get; set; } = "";

        public string CodingCheck { get; set; } = "";

        public string IdentificationString { get; set; } = "";

        public string HardwareAndSoftwareVersion { get; set; } = "";
    }

    public sealed class ModuleList
    {
        /// <summary>The unit the list belongs to ("GATEWAY ...").</summary>
        public string? To { get; set; }

        public List<ModuleEntry>? Modules { get; set; }
    }

    /// <summary>The gateway's group with its installation list.</summary>
    public sealed class ModuleListInfo : GroupWithAdaptVers
    {
        public ModuleList? ModuleList { get; set; }
    }

    /// <summary>One group's rows in the coding entry's list; Source is the group or module it shows.</summary>
    public sealed class GroupedMQBAdaptationOptionModel : ObservableCollection<ValueItemWithTranslation>
    {
        public GroupedMQBAdaptationOptionModel(object source)
        {
            Source = source;
        }

        public object Source { get; }

        public string Name => Source switch
        {
            GroupWithAdaptVers g => g.Info?.Name ?? g.Header,
            ModuleEntry m => $"0x{m.Address:X2} {m.IdentificationString}",
            _ => Source.ToString() ?? "",
        };

        public override string ToString() => Name;
    }

    public static partial class MQBAdaptationService
    {
        public const string GatewayHeader = "710";
        public const int InstallationListDid = 0x0F01;

        /// <summary>Unit addresses of the installation list and the request headers they answer on.</summary>
        private static readonly Dictionary<int, string> addressHeaders = new()
        {
            [0x01] = "7E0", [0x02] = "7E1", [0x09] = "70E", [0x17] = DashboardHeader, [0x19] = GatewayHeader, [0x44] = "712", [0x65] = "750",
        };

        /// <summary>The request header of an installation list address (null when the app knows none).</summary>
        public static string? HeaderOf(int address) => addressHeaders.GetValueOrDefault(address);

        /// <summary>Finds the gateway (with its installation list) and the dashboard.</summary>
        public static GroupWithAdaptVers.GroupsWithAdaptVers GetGroups() => new()
        {
            SA = ReadGateway(),
            SV = ReadUnit(DashboardHeader, new ModuleListInfo()) is { } dashboard
                ? Supports(dashboard, channels.Any(c => c.Header == DashboardHeader))
                : null,
        };

        public static GroupWithAdaptVers? GetGateway(GroupWithAdaptVers.GroupsWithAdaptVers groups) => groups.SA;

        public static GroupWithAdaptVers? GetDashboard(GroupWithAdaptVers.GroupsWithAdaptVers groups) => groups.SV;

        /// <summary>A unit is paired when the gateway lists it as fitted and it answers; the gateway is paired with itself.</summary>
        public static bool IsPaired(GroupWithAdaptVers group) => group.Header == GatewayHeader || IsListedAsPaired(group, ReadInstallationList());

        /// <summary>The same, from the installation list the gateway group of the groups found already holds.</summary>
        public static bool IsPaired(GroupWithAdaptVers group, GroupWithAdaptVers.GroupsWithAdaptVers groups) =>
            group.Header == GatewayHeader || IsListedAsPaired(group, (groups.SA as ModuleListInfo)?.ModuleList?.Modules);

        private static bool IsListedAsPaired(GroupWithAdaptVers group, List<ModuleEntry>? list)
        {
            var address = addressHeaders.FirstOrDefault(p => p.Value == group.Header).Key;
            return list != null && list.Any(m => m.Address == address && m.ExpectedToBeFitted == Fitted && m.FittedAndCommunicating == "YES");
        }

        /// <summary>The login code the adaptations use (kept in the preferences).</summary>
        public static string LoginCode
        {
            get => Preferences.Default.Get("Coding.LoginCode", "");
            set => Preferences.Default.Set("Coding.LoginCode", value ?? "");
        }

        /// <summary>Writes every channel's current value to a JSON file in the coding backup folder; returns its path.</summary>
        public static async Task<string> CreateBackupAsync()
        {
            var values = await Task.Run(() => channels.Select(c =>
            {
                c.Initialize();
                return new { c.Header, c.Name, Did = c.Did.ToString("X4"), Value = c.ValueText };
            }).ToList());
            if (values.All(v => v.Value.Length == 0))
                throw new InvalidOperationException("No adaptation value could be read.");
            Directory.CreateDirectory(BackupFolder);
            var path = Path.Combine(BackupFolder, $"adaptations_{DateTime.Now:yyyyMMdd_HHmmss}.json");
            await File.WriteAllTextAsync(path, JsonConvert.SerializeObject(values, Formatting.Indented), Encoding.UTF8);
            return path;
        }

        public static string BackupFolder => Path.Combine(FileSystem.AppDataDirectory, "CodingBackup");

        private const string Fitted = "FULLY_EQUIPPED";

        private static GroupWithAdaptVers? ReadGateway()
        {
            var gateway = ReadUnit(GatewayHeader, new ModuleListInfo());
            if (gateway is not ModuleListInfo info)
                return null;
            info.ModuleList = new ModuleList { To = "GATEWAY " + info.Info?.Name, Modules = ReadInstallationList() };
            return Supports(info, info.ModuleList.Modules != null);
        }

        private static GroupWithAdaptVers Supports(GroupWithAdaptVers group, bool supported)
        {
            if (supported)
                group.SupportedGroup = new SupportedGroup { Name = nameof(PlatformType.MQB), Header = group.Header };
            return group;
        }

        private static GroupWithAdaptVers? ReadUnit(string header, GroupWithAdaptVers group)
        {
            var name = ReadDid(header, 0xF197);
            if (name == null)
                return null;
            group.Header = header;
            group.Info = new UnitInfo { Name = Ascii(name), Serial = Ascii(ReadDid(header, 0xF18C)) };
            return group;
        }

        /// <summary>The gateway's installation list, each expected unit asked for its part number and software version.</summary>
        private static List<ModuleEntry>? ReadInstallationList()
        {
            var list = ReadDid(GatewayHeader, InstallationListDid);
            if (list == null)
                return null;
            var modules = new List<ModuleEntry>();
            for (int i = 0; i + 1 < list.Length; i += 2)
            {
                var entry = new ModuleEntry { Address = list[i], ExpectedToBeFitted = list[i + 1] == 1 ? Fitted : "NOT_EQUIPPED" };
                var part = addressHeaders.TryGetValue(entry.Address, out var header) ? ReadDid(header, 0xF187) : null;
                entry.FittedAndCommunicating = part != null ? "YES" : "NO";
                entry.IdentificationString = Ascii(part);
                entry.HardwareAndSoftwareVersion = part != null ? Ascii(ReadDid(header!, 0xF189)) : "";
                entry.CodingCheck = part == null ? "" : ReadDid(header!, 0x0600) is { } coding ? Convert.ToHexString(coding) : "-";
                modules.Add(entry);
            }
            return modules;
        }

        private static string Ascii(byte[]? data) => data == null ? "" : Encoding.ASCII.GetString(data).TrimEnd('\0', ' ');
    }
}

namespace CarScannerMaui.Coding.MQB.Adaptations
{
    public static partial class MQBAdaptationService
    {
        /// <summary>The backup files, newest first.</summary>
        public static List<string> GetBackups() =>
            Directory.Exists(BackupFolder) ? [.. Directory.GetFiles(BackupFolder, "adaptations_*.json").OrderDescending()] : [];

        /// <summary>Writes every channel value of a backup back with the login code; one line per channel ("name: OK" or what failed).</summary>
        public static List<string> RestoreBackup(string path, string password)
        {
            var entries = JsonConvert.DeserializeObject<List<BackupEntry>>(File.ReadAllText(path)) ?? [];
            var results = new List<string>();
            foreach (var entry in entries.Where(e => !string.IsNullOrEmpty(e.Value)))
            {
                var channel = channels.FirstOrDefault(c => c.Header == entry.Header && c.Name == entry.Name);
                if (channel == null)
                {
                    results.Add($"{entry.Name}: unknown channel");
                    continue;
                }
                channel.PendingValue = Convert.FromHexString(entry.Value!);
                var result = DoAdaptation(channel.Name!, password, "");
                channel.PendingValue = null;
                channel.Initialize();
                results.Add($"{channel.Name}: {result}");
            }
            return results;
        }

        private sealed class BackupEntry
        {
            public string? Header { get; set; }

            public string? Name { get; set; }

            public string? Value { get; set; }
        }
    }
}
