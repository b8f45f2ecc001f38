/*
 * Keeps two public static string arrays of device names that any code can replace or edit.
 */
namespace CarScannerMaui.Bluetooth2
{
    public static class WrongDeviceChecker
    {
        public static string[] valid_names = new[] { "OBDII", "V-LINK", "IOBD2"};

        /// <summary>
        /// Holds a single entry; C# permits the trailing comma.
        /// </summary>
        public static string[] BAD_ELM327_NAMES = new[]
        {
            "Q0NM0JH3GMF",

        };


    }
}
