using CarScannerMaui.OBD2.Services;
using Microsoft.Maui.Controls;

namespace CarScannerMaui.Coding.VAG
{
    /// <summary>A status line that fades in over the given milliseconds (the TPMS page stacks them, newest first).</summary>
    public sealed class ActivityLabel : Label
    {
        private readonly uint duration;

        public ActivityLabel(int durationMs)
        {
            duration = (uint)Math.Max(0, durationMs);
            Opacity = 0;
        }

        public void Show()
        {
            Opacity = 1;
            if (Handler != null)
            {
                Opacity = 0;
                this.FadeToAsync(1, duration);
            }
        }
    }

    /// <summary>
    /// The tyre-pressure receiver as the coding pages talk to it (request header 750): the four
    /// wheel sensors' IDs, 4 bytes each, as UDS DIDs 2A01-2A04 (front left, front right, rear
    /// left, rear right), or all four in a KWP local identifier (Toyota).
    /// </summary>
    public static class TyrePressureUnit
    {
        public const string Header = "750";
        public const int FirstWheelDid = 0x2A01;

        /// <summary>Sends one request to the unit and returns the reply's bytes ([] when none came in time).</summary>
        public static Task<byte[]> SendAsync(string cmd, CancellationToken token) => new LowCommManager(Header).SendForBytesAsync(cmd, token);

        /// <summary>An ID typed as 8 hex digits (spaces allowed); null otherwise.</summary>
        public static byte[]? ParseId(string? text)
        {
            var hex = (text ?? "").Replace(" ", "");
            return hex.Length == 8 && hex.All(Uri.IsHexDigit) ? Convert.FromHexString(hex) : null;
        }
    }
}

namespace CarScannerMaui.Coding.DB.Toyota
{
    /// <summary>Toyota's tyre-pressure data: the receiver's local identifier holding the four wheels' IDs.</summary>
    public static class ToyotaTPMS
    {
        public const byte LocalId = 0x2A;
    }
}
