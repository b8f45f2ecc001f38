using System.Xml.Linq;
using CarScannerMaui.Coding.MQB.Adaptations;

namespace CarScannerMaui.Coding.DB.MQB
{
    /// <summary>The vehicle generation a coding variant is for (VehicleGen: none chosen).</summary>
    public enum VagCodingTypes
    {
        VehicleGen,
        MQB,
        MQBEvo,
    }

    public enum TransmissionTypes
    {
        Manual,
        Automatic,
    }

    public enum DriveTypes
    {
        FrontWheelDrive,
        AllWheelDrive,
    }

    public enum IndividualAdaptationModeId
    {
        Off,
        Programming,
    }

    public enum ComfortModeId
    {
        Off,
        Programming,
    }

    /// <summary>A place that may hold a variant's coding bytes: the unit's request header, the data identifier and the length (the checksum byte included).</summary>
    public sealed record CodingBytesGroup(string Header, int Did, int Length);

    /// <summary>
    /// The tyre-pressure (RKDS) datasets: the instrument cluster keeps them in 2A20, 8 bytes, the
    /// last the 8-bit sum of the others; byte 0 bit 0 is the individual mode, bit 1 the comfort mode.
    /// </summary>
    public static class RKDSCodingVariants
    {
        internal const int ModesByte = 0;
        internal const byte IndividualBit = 0x01;
        internal const byte ComfortBit = 0x02;

        private static readonly CodingBytesGroup ClusterDataset = new(MQBAdaptationService.DashboardHeader, 0x2A20, 8);

        /// <summary>The places to read for a generation and transmission (the drive type does not matter); none for VehicleGen.</summary>
        public static ReadOnlyMemory<CodingBytesGroup> GetCodingBytes(int codingType, int transmissionType, int driveType) =>
            (VagCodingTypes)codingType == VagCodingTypes.VehicleGen ? ReadOnlyMemory<CodingBytesGroup>.Empty : new[] { ClusterDataset };

        /// <summary>The dataset of an ODIS parameter file: the first PARAMETER_DATA element's comma-separated bytes ("0x01,0x24,..."); empty when there is none.</summary>
        public static byte[] GetBytesFromXmlFile(string path)
        {
            var data = XDocument.Load(path).Descendants().FirstOrDefault(e => e.Name.LocalName == "PARAMETER_DATA");
            if (data == null)
                return [];
            try
            {
                return [.. data.Value.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
                    .Select(b => Convert.ToByte(b, 16))];
            }
            catch (FormatException)
            {
                return [];
            }
        }

        /// <summary>A dataset of the cluster's length whose last byte is the 8-bit sum of the others.</summary>
        public static bool IsByteArrayValid(byte[] bytes) =>
            bytes.Length == ClusterDataset.Length && bytes[^1] == HexObject.Checksum(bytes);
    }

    /// <summary>A tyre-pressure dataset being coded: its variant, the places it is read from, the PIN, its bytes and the two modes in them.</summary>
    public sealed class RKDSDatasetCoding
    {
        public TransmissionTypes TransmissionType { get; set; }

        public VagCodingTypes CodingType { get; set; }

        public ReadOnlyMemory<CodingBytesGroup> CodingGroups { get; set; }

        public string PINode { get; set; } = "";

        /// <summary>The dataset as read or loaded (empty until then).</summary>
        public ReadOnlyMemory<byte> FullBytes { get; set; }

        public IndividualAdaptationModeId IndividualTuningModeProperty
        {
            get => HasBit(RKDSCodingVariants.IndividualBit) ? IndividualAdaptationModeId.Programming : IndividualAdaptationModeId.Off;
            set => SetBit(RKDSCodingVariants.IndividualBit, value == IndividualAdaptationModeId.Programming);
        }

        public ComfortModeId ComfortModeProperty
        {
            get => HasBit(RKDSCodingVariants.ComfortBit) ? ComfortModeId.Programming : ComfortModeId.Off;
            set => SetBit(RKDSCodingVariants.ComfortBit, value == ComfortModeId.Programming);
        }

        private bool HasBit(byte bit) => !FullBytes.IsEmpty && (FullBytes.Span[RKDSCodingVariants.ModesByte] & bit) != 0;

        /// <summary>Sets or clears the bit in a copy of the bytes and recomputes the checksum.</summary>
        private void SetBit(byte bit, bool on)
        {
            var bytes = FullBytes.ToArray();
            bytes[RKDSCodingVariants.ModesByte] = (byte)(on ? bytes[RKDSCodingVariants.ModesByte] | bit : bytes[RKDSCodingVariants.ModesByte] & ~bit);
            bytes[^1] = HexObject.Checksum(bytes);
            FullBytes = bytes;
        }
    }

    /// <summary>The PIN a generation's coding pages ask for before they touch the unit: the login code of its units.</summary>
    public static class FeatureAccessPinGetter
    {
        public static string GetPIN(VagCodingTypes codingType) => codingType == VagCodingTypes.VehicleGen ? "" : "20103";
    }

    /// <summary>Reads and writes coding bytes that end in their checksum (the 8-bit sum of the others).</summary>
    public static class Script
    {
        /// <summary>
        /// Reads the places in turn and hands the first dataset of the right length with a valid
        /// checksum to data: true then; false, after telling error why, when none gave one; null
        /// when there is no place to read.
        /// </summary>
        public static async Task<bool?> FindAndLoadBytesWithChecksumData(ReadOnlyMemory<CodingBytesGroup> groups, Action<byte[]> data, Action<string> error)
        {
            if (groups.IsEmpty)
                return null;
            string message = "";
            foreach (var group in groups.ToArray())
            {
                var bytes = await Task.Run(() => MQBAdaptationService.ReadDid(group.Header, group.Did));
                if (bytes == null)
                    message = $"No answer from {group.Header} ({group.Did:X4})";
                else if (bytes.Length != group.Length || bytes[^1] != HexObject.Checksum(bytes))
                    message = $"{group.Header} ({group.Did:X4}): wrong length or checksum";
                else
                {
                    data(bytes);
                    return true;
                }
            }
            error(message);
            return false;
        }

        /// <summary>
        /// Writes the bytes, their checksum recomputed, to the first place of their length that
        /// answers, after the login with the code; true when the unit took them, else false after
        /// telling error why.
        /// </summary>
        public static async Task<bool> WriteBytesWithChecksumData(ReadOnlyMemory<CodingBytesGroup> groups, ReadOnlyMemory<byte> fullBytes, string password, Action<string> error)
        {
            var bytes = fullBytes.ToArray();
            if (bytes.Length < 2)
            {
                error("Nothing to write");
                return false;
            }
            bytes[^1] = HexObject.Checksum(bytes);
            string message = "No place for these bytes";
            foreach (var group in groups.ToArray().Where(g => g.Length == bytes.Length))
            {
                message = await Task.Run(() =>
                {
                    if (MQBAdaptationService.ReadDid(group.Header, group.Did) == null)
                        return $"No answer from {group.Header} ({group.Did:X4})";
                    if (MQBAdaptationService.Login(group.Header, password) is { } failed)
                        return failed;
                    return MQBAdaptationService.WriteDid(group.Header, group.Did, bytes);
                }) ?? "";
                if (message == "")
                    return true;
            }
            error(message);
            return false;
        }
    }
}

namespace CarScannerMaui.Controls.Custom.Popups
{
    /// <summary>The app's popups: an alert on the current page.</summary>
    public sealed class MauiPopup
    {
        public static MauiPopup Popups { get; } = new();

        public Task ShowAlertAsync(string message) =>
            Application.Current?.Windows.FirstOrDefault()?.Page?.DisplayAlertAsync("", message, Localization.GetTranslation("OK")) ?? Task.CompletedTask;
    }
}
