using System.Diagnostics;

namespace CarScannerMaui.OBD2
{
    /// <summary>A blocking pause for the reader's loop (it runs on its own task, never on the UI thread).</summary>
    public static class SimpleTimer
    {
        public static void Delay(int milliseconds) => Thread.Sleep(milliseconds);
    }

    /// <summary>Sorts the reader's exceptions: link failures are expected (the loop reconnects), anything else is logged.</summary>
    public static class ExceptionsDictionary
    {
        /// <summary>True when the exception is a lost or refused link.</summary>
        public static bool CheckException(Exception exception)
        {
            bool linkFailure = exception is IOException or System.Net.Sockets.SocketException or ObjectDisposedException or TimeoutException;
            Debug.WriteLine((linkFailure ? "Link failure: " : "Reader error: ") + exception);
            PCLDebugStream.CurrentInstance?.WriteLineAsync("[Exception] " + exception.GetType().Name + ": " + exception.Message);
            return linkFailure;
        }
    }

    public static class HexUtil
    {
        /// <summary>True for a non-empty string of hex digits (spaces allowed between them).</summary>
        public static bool IsHexString(string text)
        {
            var compact = (text ?? "").Replace(" ", "");
            return compact.Length > 0 && compact.All(Uri.IsHexDigit);
        }

        /// <summary>A header or command as hex without spaces, upper case.</summary>
        public static string ToHexString(this string text) => (text ?? "").Replace(" ", "").ToUpperInvariant();
    }

    /// <summary>One CAN frame as the adapter's monitor shows it: id and data bytes.</summary>
    public sealed class CANFrame
    {
        public CANFrame(string id, byte[] data)
        {
            Id = id;
            Data = data;
        }

        public string Id { get; }

        public byte[] Data { get; }
    }

    public static class CANMsgDecoding
    {
        /// <summary>A monitor line "7E8 06 41 00 .." or "18DAF110 06 41 .." as a frame (11-bit id when the first part has 3 digits).</summary>
        public static CANFrame DecodeCANFrame(string line)
        {
            var compact = line.Replace(" ", "").ToUpperInvariant();
            int idLength = line.TrimStart().IndexOf(' ') == 3 || compact.Length % 2 == 1 ? 3 : 8;
            idLength = Math.Min(idLength, compact.Length);
            var rest = compact[idLength..];
            if (rest.Length % 2 == 1)
                rest = rest[..^1];
            return new CANFrame(compact[..idLength], HexUtil.IsHexString(rest) ? Convert.FromHexString(rest) : []);
        }
    }

    /// <summary>What the reader learnt of the car in this session (VIN, protocol); reset at each start.</summary>
    public sealed class CarData
    {
        public string? VIN { get; set; }

        public string? ProtocolDescription { get; set; }

        public void Reset()
        {
            VIN = null;
            ProtocolDescription = null;
        }
    }
}

namespace CarScannerMaui.OBD2.VWTP20
{
    /// <summary>VW TP 2.0 (KWP over CAN for older VAG units); the reader only resolves it.</summary>
    public interface IVWTPManager
    {
    }
}

namespace CarScannerMaui.DataModels.CarInfo
{
    /// <summary>The car session the reader serves: closed by the user's disconnect, which stops auto-reconnect.</summary>
    public class CarInfoViewModel
    {
        public bool IsSessionClosed { get; set; }
    }
}

namespace CarScannerMaui
{
    public static partial class MauiProgram
    {
        /// <summary>A service from the app's container, or null when it is not registered (or the app not built).</summary>
        public static T? Get<T>() where T : class =>
            App.ServiceProvider?.GetService(typeof(T)) as T;
    }
}
