namespace CarScannerMaui
{
    public static partial class AppResources
    {
        /// <summary>
        /// Read anew on each access, so the text follows the current culture.
        /// </summary>
        public static string AllSensors => T(nameof(AllSensors));
    }
}
