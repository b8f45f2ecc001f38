// Stand-in for Mono.Android's Android.Provider: the settings actions and Settings.Secure, whose
// ANDROID_ID is made once per data folder (random, kept in a file) as Android makes it per install.
using Android.Content;

namespace Android.Provider
{
    public static class Settings
    {
        public const string ActionApplicationDetailsSettings = "android.settings.APPLICATION_DETAILS_SETTINGS";
        public const string ActionLocationSourceSettings = "android.settings.LOCATION_SOURCE_SETTINGS";
        public const string ActionIgnoreBatteryOptimizationSettings = "android.settings.IGNORE_BATTERY_OPTIMIZATION_SETTINGS";

        public static class Secure
        {
            public const string AndroidId = "android_id";

            private static readonly object Gate = new();

            public static string GetString(ContentResolver resolver, string name)
            {
                if (name != AndroidId)
                    return null;
                lock (Gate)
                {
                    var file = Path.Combine(Microsoft.Maui.Storage.FileSystem.Current.AppDataDirectory, "android_id");
                    if (File.Exists(file))
                        return File.ReadAllText(file).Trim();
                    var id = Convert.ToHexString(System.Security.Cryptography.RandomNumberGenerator.GetBytes(8)).ToLowerInvariant();
                    File.WriteAllText(file, id);
                    return id;
                }
            }
        }
    }

    /// <summary>Only the target of a using static in the callers.</summary>
    public static class UserDictionary
    {
    }
}
