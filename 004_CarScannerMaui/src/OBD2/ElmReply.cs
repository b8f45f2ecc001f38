using System.Globalization;

namespace CarScannerMaui.OBD2
{
    /// <summary>One ECU's message in a reply: the header it came with ("" when headers are off) and its bytes.</summary>
    public sealed record EcuMessage(string Header, byte[] Data)
    {
        /// <summary>7F sid 78: the ECU asks for more time; its real answer follows.</summary>
        public bool IsResponsePending => Data.Length >= 3 && Data[0] == 0x7F && Data[2] == 0x78;

        /// <summary>The negative response code of a 7F sid nrc message (not 78), else null.</summary>
        public byte? NegativeResponseCode => Data.Length >= 3 && Data[0] == 0x7F && Data[2] != 0x78 ? Data[2] : null;
    }

    /// <summary>
    /// Reads an ELM327 reply (the text up to the '>' prompt): its lines, the adapter's error, and the
    /// ISO-TP messages of each ECU (single frames, first + consecutive frames, with headers on or off).
    /// </summary>
    public static class ElmReply
    {
        /// <summary>The reply's lines without the echoed command, "SEARCHING...", blanks and the prompt.</summary>
        public static List<string> Lines(string raw, string? cmd)
        {
            var echo = cmd?.Replace(" ", "").ToUpperInvariant();
            return raw.Replace(">", "").Replace("\n", "\r")
                .Split('\r', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
                .Where(l => l.Length > 0 && l != ErrorDescription.SEARCHING && l.Replace(" ", "").ToUpperInvariant() != echo)
                .ToList();
        }

        /// <summary>The adapter's error a reply is ("NO DATA", "CAN ERROR", "?", ...), or null.</summary>
        public static string? FindError(string raw)
        {
            foreach (var line in Lines(raw, null))
            {
                if (line == ErrorDescription.UNKNOWN_COMMAND)
                    return ErrorDescription.UNKNOWN_COMMAND;
                var upper = line.ToUpperInvariant();
                foreach (var error in ErrorDescription.All)
                {
                    if (upper.Contains(error))
                        return error;
                }
                if (upper.Contains("BUS INIT") && upper.Contains("ERROR"))
                    return ErrorDescription.BUS_INIT_ERROR;
            }
            return null;
        }

        /// <summary>
        /// The messages of a reply, in the order they completed. With headers on, each line is
        /// header + frame: 3 hex digits (11-bit CAN), 8 (29-bit CAN) or 3 bytes (K-line, its checksum
        /// last); CAN frames are ISO-TP (PCI 0L single, 1L LL first, 2N consecutive) and kept per
        /// header, so interleaved ECUs reassemble apart. With headers off, a CAN reply is the data
        /// itself, or a length line ("014") followed by "0: ..", "1: .." lines.
        /// </summary>
        public static List<EcuMessage> Assemble(IEnumerable<string> lines, bool headers, bool isCan, bool is29bit)
        {
            var result = new List<EcuMessage>();
            var pending = new Dictionary<string, (int Length, List<byte> Data)>();
            int declaredLength = -1;
            List<byte>? unheaded = null;

            foreach (var line in lines)
            {
                var compact = line.Replace(" ", "").ToUpperInvariant();
                if (!headers && isCan && compact.Length == 3 && IsHex(compact))
                {
                    declaredLength = int.Parse(compact, NumberStyles.HexNumber);
                    unheaded = [];
                    continue;
                }
                if (!headers && unheaded != null && compact.Length > 2 && compact[1] == ':' && IsHex(compact[..1]))
                {
                    var part = Bytes(compact[2..]);
                    if (part == null)
                        continue;
                    unheaded.AddRange(part);
                    if (unheaded.Count >= declaredLength)
                    {
                        result.Add(new EcuMessage("", unheaded.Take(declaredLength).ToArray()));
                        unheaded = null;
                    }
                    continue;
                }
                if (!headers)
                {
                    if (Bytes(compact) is { Length: > 0 } data)
                        result.Add(new EcuMessage("", data));
                    continue;
                }

                int headerLength = isCan ? (is29bit ? 8 : 3) : 6;
                if (compact.Length <= headerLength || !IsHex(compact))
                    continue;
                var header = compact[..headerLength];
                var frame = Bytes(compact[headerLength..]);
                if (frame == null || frame.Length == 0)
                    continue;
                if (!isCan)
                {
                    // K-line: the last byte is the checksum.
                    result.Add(new EcuMessage(header, frame[..^1]));
                    continue;
                }
                int pci = frame[0] >> 4;
                if (pci == 0)
                {
                    int length = Math.Min(frame[0] & 0x0F, frame.Length - 1);
                    result.Add(new EcuMessage(header, frame.Skip(1).Take(length).ToArray()));
                }
                else if (pci == 1 && frame.Length >= 2)
                {
                    int length = (frame[0] & 0x0F) << 8 | frame[1];
                    pending[header] = (length, frame.Skip(2).ToList());
                }
                else if (pci == 2 && pending.TryGetValue(header, out var message))
                {
                    message.Data.AddRange(frame.Skip(1));
                    if (message.Data.Count >= message.Length)
                    {
                        result.Add(new EcuMessage(header, message.Data.Take(message.Length).ToArray()));
                        pending.Remove(header);
                    }
                }
            }
            return result;
        }

        /// <summary>Bytes as the ELM shows them with spaces on: "41 0C 1A F8".</summary>
        public static string Hex(IEnumerable<byte> data) => string.Join(" ", data.Select(b => b.ToString("X2")));

        private static byte[]? Bytes(string compactHex)
        {
            if (compactHex.Length % 2 != 0 || !IsHex(compactHex))
                return null;
            return Convert.FromHexString(compactHex);
        }

        private static bool IsHex(string text) => text.Length > 0 && text.All(Uri.IsHexDigit);
    }
}
