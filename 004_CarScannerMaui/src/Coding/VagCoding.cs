using CarScannerMaui.Coding.MQB.Adaptations;
using Microsoft.Maui.Controls;

namespace CarScannerMaui
{
    /// <summary>
    /// Imported by the universal coding page ("using static"), which calls none of its members;
    /// nothing in the project says what it would scramble, and no scrambled data is shipped.
    /// </summary>
    public static class VCDScrambling
    {
    }
}

namespace CarScannerMaui.Coding.VAG_MQB
{
    /// <summary>The MQB units' codings as the universal coding page offers them: every adaptation option of the adaptation service.</summary>
    public static class MQBCoding
    {
        /// <summary>An option the universal page shows: its caption ("DaytimeRunningLights: On") and the adaptation option it sets.</summary>
        public sealed record UniversalOption(string caption, AdaptationOption option);

        public static List<UniversalOption> GetUniversalOptions() =>
            [.. MQBAdaptationService.GetAdaptationOptions("").Select(o => new UniversalOption($"{o.Service}: {o.Caption}", o))];

        /// <summary>Each channel with options, read again: its value and the caption of the option that holds it.</summary>
        public static string ReadUniversalState(IEnumerable<UniversalOption> options) =>
            string.Join("\n", options.GroupBy(o => o.option.Service).Select(g =>
            {
                var channel = MQBAdaptationService.Channels.First(c => c.Name == g.Key);
                channel.Initialize();
                if (channel.Value.Length == 0)
                    return $"{g.Key}: {Localization.GetTranslation("coding_progress_DataRejected")}";
                var current = g.FirstOrDefault(o => o.option.Value == channel.ValueText);
                return $"{g.Key} = {channel.ValueText}" + (current != null ? $" ({current.option.Caption})" : "");
            }));

        /// <summary>Writes the option's value to its channel with the login code; "OK" or what failed.</summary>
        public static string ApplyUniversalOption(UniversalOption option, string password)
        {
            var channel = MQBAdaptationService.Channels.First(c => c.Name == option.option.Service);
            option.option.CloneInto(channel);
            return MQBAdaptationService.DoAdaptation(channel.Name!, password, "");
        }
    }
}

namespace CarScannerMaui.Coding.VAG
{
    /// <summary>An on/off option of the front camera (unit A5): its caption, the value chosen and its adaptation channel.</summary>
    public sealed class A5Option
    {
        public string caption = "";
        public bool value;
        public string channel = "";

        /// <summary>The value read from the unit last (null: not read).</summary>
        public bool? read;

        public static List<A5Option> GetOptions() =>
        [
            new() { caption = Localization.GetTranslation("coding_A5_HighBeamAssist"), channel = "HighBeamAssist" },
            new() { caption = Localization.GetTranslation("codingDB_A5TJA_Name"), channel = "LaneAssistTrafficJam" },
        ];

        /// <summary>Reads the option's channel; value and read follow it (read stays null when the unit did not answer).</summary>
        public void Read()
        {
            var c = MQBAdaptationService.Channels.First(x => x.Name == channel);
            c.Initialize();
            read = c.Value.Length == 1 ? c.Value[0] != 0 : null;
            if (read != null)
                value = read.Value;
        }

        /// <summary>Writes value to the channel with the login code when it differs from what was read; "OK" or what failed.</summary>
        public string Write(string password)
        {
            if (read == value)
                return "OK";
            var c = MQBAdaptationService.Channels.First(x => x.Name == channel);
            c.PendingValue = [value ? (byte)1 : (byte)0];
            return MQBAdaptationService.DoAdaptation(channel, password, "");
        }
    }

    /// <summary>Messages between the coding pages: a name, a value and the sender's id; a page's listeners go with the page.</summary>
    public static class CodingMessenger
    {
        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<Page, List<(string Name, Action<string, string> Handler)>> listeners = [];

        public static void Send(string name, string value, string id = "")
        {
            var handlers = listeners.SelectMany(p => p.Value).Where(l => l.Name == name).Select(l => l.Handler).ToList();
            foreach (var handler in handlers)
                handler(value, id);
        }

        /// <summary>Calls the handler with (value, id) for each message of that name while the page lives.</summary>
        public static void messengerListener(this Page page, string name, Action<string, string> handler) =>
            listeners.GetOrCreateValue(page).Add((name, handler));
    }
}
