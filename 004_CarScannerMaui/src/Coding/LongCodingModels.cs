using CarScannerMaui.OBD2.Services;

namespace CarScannerMaui.Coding.Models
{
    /// <summary>A control unit as the coding pages show it: its name and request header ("7E1").</summary>
    public sealed class UnitModel
    {
        public string Name { get; set; } = "";

        public string? Header { get; set; }
    }

    /// <summary>The transmission long coding's options, each named by the bit that flags it (LongCodingPage.FlagsIndexToString).</summary>
    public static class TransmissionFirmwareType
    {
        public const string TransmissionFirmware_1 = nameof(TransmissionFirmware_1);
    }

    public static class CylinderCount
    {
        public const string CylindersCount_6 = nameof(CylindersCount_6);
        public const string CylindersCount_8 = nameof(CylindersCount_8);
    }

    public static class TransmissionTorqueType
    {
        public const string Transmission_8e2 = nameof(Transmission_8e2);
        public const string Transmission_6d1 = nameof(Transmission_6d1);
        public const string Transmission_6e3 = nameof(Transmission_6e3);
    }

    public static class FahrpedalKono_Wippe
    {
        public const string None = nameof(None);
        public const string FahrpedalKonoWippe_AWD_IVECK_DSG = nameof(FahrpedalKonoWippe_AWD_IVECK_DSG);
        public const string FahrpedalKonoWippe_WithIVECK = nameof(FahrpedalKonoWippe_WithIVECK);
    }
}

namespace CarScannerMaui.Coding.PagesV2.ViewModels
{
    /// <summary>The long coding page's model: the unit and the low-level link to it (which the scanner's service then uses too).</summary>
    public sealed class LongCodingModel
    {
        public LongCodingModel(Coding.Models.UnitModel unit)
        {
            Unit = unit;
            OBDEngine = new LowCommManager(unit.Header);
            ScannerHelper.Instance.ScanService.LowCommManager = OBDEngine;
        }

        public Coding.Models.UnitModel Unit { get; }

        public LowCommManager OBDEngine { get; }
    }
}

namespace CarScannerMaui.Coding.PagesV2.Models
{
    /// <summary>A value of several bytes (an address or a coding), shown as hex.</summary>
    public class HexStringObject
    {
        private byte[] bytes = [];

        /// <summary>Called after every change of the value.</summary>
        public Action<HexStringObject, byte[]>? BytesView { get; set; }

        public byte[] Bytes
        {
            get => bytes;
            set
            {
                bytes = value ?? [];
                BytesView?.Invoke(this, bytes);
            }
        }

        /// <summary>The bytes as hex without spaces ("0600").</summary>
        public string HexView => Convert.ToHexString(bytes);

        /// <summary>The value as a decimal number (big-endian bytes): what the custom-address entry takes.</summary>
        public string RealValue => bytes.Aggregate(0L, (v, b) => v << 8 | b).ToString();

        /// <summary>Sets the value from hex text (spaces and a 0x prefix are ignored).</summary>
        public void SetString(string hex) => Bytes = ByteObject.ParseHex(hex);

        public override string ToString() => HexView;
    }
}

namespace CarScannerMaui.Coding
{
    /// <summary>One byte of a coding, with its eight bits.</summary>
    public class ByteObject
    {
        private readonly BitObject[] bits;
        private byte value;

        protected ByteObject(byte value, bool withBits)
        {
            this.value = value;
            bits = withBits ? [.. Enumerable.Range(0, 8).Select(i => new BitObject(this, i))] : [];
        }

        /// <summary>A byte from its binary text ("10110110").</summary>
        public ByteObject(string binary) : this(Convert.ToByte((binary ?? "").Trim(), 2), true)
        {
        }

        /// <summary>The byte's position in its coding (a bit's position in its byte).</summary>
        public int Offset { get; set; }

        public byte Value
        {
            get => value;
            set
            {
                if (this.value == value)
                    return;
                this.value = value;
                ValueChanged?.Invoke(this);
                BytesView?.Invoke(this, [value]);
            }
        }

        /// <summary>Called when a bit is toggled from the view or through SetBit, with the bit and its new state.</summary>
        public Action<ByteObject, bool>? CheckedChanged { get; set; }

        /// <summary>Called after the byte's value changed.</summary>
        public Action<ByteObject, byte[]>? BytesView { get; set; }

        /// <summary>Raised for the views after the value changed.</summary>
        public event Action<ByteObject>? ValueChanged;

        /// <summary>While set, bit changes do not call CheckedChanged.</summary>
        public bool SkipBitCheckEvent { get; set; }

        public virtual string HexView => value.ToString("X2");

        public string BinView => Convert.ToString(value, 2).PadLeft(8, '0');

        public BitObject GetBitObject(int index) => bits[index];

        public void SetHexString(string hex)
        {
            var parsed = ParseHex(hex);
            if (parsed.Length > 0)
                Value = parsed[^1];
        }

        /// <summary>Sets a bit and, unless SkipBitCheckEvent, calls CheckedChanged when it changed.</summary>
        public void SetBit(int index, bool on, bool raise = true)
        {
            var bit = bits[index];
            if (bit.Checked == on)
                return;
            bit.Checked = on;
            if (raise && !SkipBitCheckEvent)
                CheckedChanged?.Invoke(bit, on);
        }

        internal static byte[] ParseHex(string? text)
        {
            var hex = new string((text ?? "").Replace("0x", "").Replace("0X", "").Where(Uri.IsHexDigit).ToArray());
            if (hex.Length % 2 == 1)
                hex = "0" + hex;
            return Convert.FromHexString(hex);
        }
    }

    /// <summary>A byte typed as hex ("B6").</summary>
    public class HexByte : ByteObject
    {
        public HexByte(string hex) : base(ParseHex(hex) is { Length: > 0 } b ? b[^1] : (byte)0, true)
        {
        }
    }

    /// <summary>One bit of a byte; Offset is its index (0 = lowest).</summary>
    public sealed class BitObject : ByteObject
    {
        internal BitObject(ByteObject owner, int index) : base(0, false)
        {
            Owner = owner;
            Offset = index;
        }

        public ByteObject Owner { get; }

        /// <summary>Sets or clears the bit in its byte (without calling CheckedChanged).</summary>
        public bool Checked
        {
            get => (Owner.Value >> Offset & 1) != 0;
            set => Owner.Value = (byte)(value ? Owner.Value | 1 << Offset : Owner.Value & ~(1 << Offset));
        }

        /// <summary>"1" or "0".</summary>
        public override string HexView => Checked ? "1" : "0";
    }
}
