using System.ComponentModel;
using System.Runtime.CompilerServices;
using CarScannerMaui.OBD2;
using CarScannerMaui.OBD2.Services;
using Microsoft.Maui.Controls;
using Newtonsoft.Json;

namespace CarScannerMaui.Coding
{
    public static class Json
    {
        /// <summary>The object from JSON text; null when the text is not valid JSON of that shape.</summary>
        public static T? Deserialize<T>(string text) where T : class
        {
            try
            {
                return JsonConvert.DeserializeObject<T>(text);
            }
            catch (JsonException)
            {
                return null;
            }
        }
    }

    /// <summary>A memory address (24-bit for SSM), written as hex text ("0F1A00") or taken from a number.</summary>
    [JsonConverter(typeof(HexAddressJsonConverter))]
    public sealed class HexAddress
    {
        public HexAddress(int value) => Value = value;

        public int Value { get; }

        /// <summary>Six hex digits ("0F1A00").</summary>
        public string String => Value.ToString("X6");

        public static implicit operator HexAddress(int value) => new(value);

        /// <summary>Hex text with or without "0x"; null when it is not hex.</summary>
        public static HexAddress? Parse(string? text)
        {
            var hex = (text ?? "").Trim();
            if (hex.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                hex = hex[2..];
            return int.TryParse(hex, System.Globalization.NumberStyles.HexNumber, null, out var value) ? new HexAddress(value) : null;
        }

        public override string ToString() => String;
    }

    internal sealed class HexAddressJsonConverter : JsonConverter<HexAddress>
    {
        public override HexAddress? ReadJson(JsonReader reader, Type objectType, HexAddress? existingValue, bool hasExistingValue, JsonSerializer serializer) =>
            reader.TokenType switch
            {
                JsonToken.Integer => new HexAddress(Convert.ToInt32(reader.Value)),
                JsonToken.String => HexAddress.Parse((string?)reader.Value) ?? throw new JsonSerializationException("not a hex address: " + reader.Value),
                _ => null,
            };

        public override void WriteJson(JsonWriter writer, HexAddress? value, JsonSerializer serializer) => writer.WriteValue(value?.String);
    }

    /// <summary>
    /// A hex coding item: the block read at ReadAddress (Length bytes, the last one the 8-bit sum
    /// of the others) and written to WriteAddress.
    /// </summary>
    public sealed class HexBasedStudCoding
    {
        public string Name { get; set; } = "";

        public HexAddress ReadAddress { get; set; } = 0;

        public HexAddress WriteAddress { get; set; } = 0;

        public int TargetAddress { get; set; }

        public int Length { get; set; } = 2;

        public bool UseCustomAddress { get; set; }

        /// <summary>The value written last (hex, no spaces).</summary>
        public string LastValue { get; set; } = "";

        /// <summary>The item from its JSON text; null when it does not parse.</summary>
        public static HexBasedStudCoding? ParseFromJson(string json)
        {
            var item = Json.Deserialize<HexBasedStudCoding>(json);
            if (item == null || item.Length < 2)
                return null;
            if (!item.UseCustomAddress || item.WriteAddress.Value == 0)
                item.WriteAddress = item.ReadAddress.Value;
            return item;
        }
    }

    /// <summary>The unit a hex coding is read from: its name and request header ("7E0").</summary>
    public sealed class HexStudEntry
    {
        public string Name { get; set; } = "";

        public string Header { get; set; } = "7E0";
    }

    /// <summary>A hex coding value: its bytes (the last one the checksum) and where it was read.</summary>
    public sealed class HexObject
    {
        public HexObject(HexAddress readAddress, byte[] bytes)
        {
            ReadAddress = readAddress;
            Bytes = bytes;
        }

        public HexAddress ReadAddress { get; }

        public byte[] Bytes { get; }

        /// <summary>The bytes as hex with spaces ("05 2C 01 32").</summary>
        public string String => ElmReply.Hex(Bytes);

        /// <summary>The 8-bit sum of all bytes but the last.</summary>
        public static byte Checksum(ReadOnlySpan<byte> data)
        {
            int sum = 0;
            foreach (var b in data[..^1])
                sum += b;
            return (byte)sum;
        }

        public bool IsChecksumValid => Bytes.Length >= 2 && Bytes[^1] == Checksum(Bytes);

        /// <summary>A copy with the checksum recomputed.</summary>
        public HexObject WithChecksum()
        {
            var copy = (byte[])Bytes.Clone();
            copy[^1] = Checksum(copy);
            return new HexObject(ReadAddress, copy);
        }
    }

    /// <summary>
    /// The hex coding page's model: the value read (CurrentValue) and the edited one (NewValue).
    /// The binary and hex entries edit the first byte and recompute the checksum; a value typed in
    /// full must carry a valid checksum.
    /// </summary>
    public sealed class HexCodingModel : INotifyPropertyChanged
    {
        private HexObject? currentValue;
        private HexObject? newValue;

        public HexCodingModel(HexAddress readAddress, HexStudEntry? ecu, HexBasedStudCoding item)
        {
            MyCodingItem = item;
            MyECU = ecu ?? new HexStudEntry();
            item.ReadAddress = readAddress;
        }

        public event PropertyChangedEventHandler? PropertyChanged;

        public HexBasedStudCoding MyCodingItem { get; }

        public HexStudEntry MyECU { get; }

        public HexObject? CurrentValue
        {
            get => currentValue;
            set
            {
                currentValue = value;
                newValue = null;
                Changed();
                Changed(nameof(NewValueText));
            }
        }

        /// <summary>The edited value, shown with spaces.</summary>
        public string NewValueText => newValue?.String ?? "";

        public bool SetNewBinValue(ByteObject value) => SetFirstByte(value);

        public bool SetNewHexValue(ByteObject value) => SetFirstByte(value);

        /// <summary>Takes a full value typed as hex; refused unless it has the coding's length and a valid checksum.</summary>
        public bool SetNewHexFullValue(string? text)
        {
            if (currentValue == null || string.IsNullOrWhiteSpace(text))
                return false;
            byte[] bytes;
            try
            {
                bytes = ByteObject.ParseHex(text);
            }
            catch (FormatException)
            {
                return false;
            }
            var value = new HexObject(currentValue.ReadAddress, bytes);
            if (bytes.Length != currentValue.Bytes.Length || !value.IsChecksumValid)
                return false;
            SetNew(value);
            return true;
        }

        /// <summary>The value to write: the edited one, or the value read when nothing was edited.</summary>
        public HexObject GetNewValue() =>
            newValue ?? currentValue ?? throw new InvalidOperationException("Read the value first.");

        /// <summary>Takes a custom address typed in the read or write address entry; false when it is not hex.</summary>
        public bool ReadValue(Entry? entry)
        {
            var address = HexAddress.Parse(entry?.Text);
            if (address == null)
                return false;
            if (entry!.StyleId == "entryCustomWriteAddress")
                MyCodingItem.WriteAddress = address;
            else
                MyCodingItem.ReadAddress = address;
            return true;
        }

        private bool SetFirstByte(ByteObject value)
        {
            if (currentValue == null)
                return false;
            var bytes = (byte[])GetNewValue().Bytes.Clone();
            bytes[0] = value.Value;
            SetNew(new HexObject(currentValue.ReadAddress, bytes).WithChecksum());
            return true;
        }

        private void SetNew(HexObject value)
        {
            newValue = value;
            Changed(nameof(NewValueText));
        }

        private void Changed([CallerMemberName] string? name = null) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }

    /// <summary>
    /// The SSM link to a unit: memory reads (A0) and writes (B0) with 3-byte addresses, through the
    /// unit's low-level link. A read or write the unit does not confirm throws.
    /// </summary>
    public sealed class SSMP
    {
        private LowCommManager? link;

        public static SSMP? Instance { get; private set; }

        public static void CreateNew() => Instance = new SSMP();

        public Task OpenConnection(HexStudEntry ecu)
        {
            if (link?.Header != ecu.Header)
                link = new LowCommManager(ecu.Header);
            return Task.CompletedTask;
        }

        /// <summary>Reads the item's block into the model's CurrentValue.</summary>
        public async Task ReadCurrentValue(HexCodingModel model, HexStudEntry ecu)
        {
            var item = model.MyCodingItem;
            var reply = await Send($"A000{item.ReadAddress.String}{item.Length - 1:X2}");
            if (reply.Length != item.Length + 1 || reply[0] != 0xE0)
                throw new InvalidOperationException($"{ecu.Name}: no value at 0x{item.ReadAddress.String}");
            model.CurrentValue = new HexObject(item.ReadAddress, reply[1..]);
        }

        /// <summary>Writes the value to the item's write address; returns the reply's code (0xF0).</summary>
        public async Task<int> WriteCurrentValue(HexObject data, HexStudEntry ecu, HexBasedStudCoding item)
        {
            var reply = await Send($"B0{item.WriteAddress.String}{Convert.ToHexString(data.Bytes)}");
            if (reply.Length == 0 || reply[0] != 0xF0 || !reply.AsSpan(1).SequenceEqual(data.Bytes))
                throw new InvalidOperationException($"{ecu.Name}: the write to 0x{item.WriteAddress.String} was not confirmed");
            return reply[0];
        }

        private async Task<byte[]> Send(string cmd)
        {
            if (link == null)
                throw new InvalidOperationException("The connection is not open.");
            using var cts = new CancellationTokenSource(5000);
            return await link.SendForBytesAsync(cmd, cts.Token);
        }
    }
}
