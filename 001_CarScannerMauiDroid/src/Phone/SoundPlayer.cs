using System.Reflection;

namespace CarScannerMaui.Droid.Phone
{
    /// <summary>
    /// Plays one of the app's raw sound resources by name. The Android host this build runs on
    /// offers no media player and the app packages no sounds, so a name is looked up and, when it
    /// is not a packaged sound, nothing plays; either way the text screen prints what it would play.
    /// </summary>
    public sealed class SoundPlayer
    {
        /// <summary>The raw resource id of soundName; null when the app has no such sound.</summary>
        public static int? FindSound(string soundName)
        {
            if (string.IsNullOrEmpty(soundName))
                return null;
            var field = typeof(_Microsoft.Android.Resource.Designer.ResourceConstant.Raw)
                .GetField(soundName, BindingFlags.Public | BindingFlags.Static);
            return field?.GetValue(null) as int?;
        }

        public void Play(string soundName)
        {
            if (FindSound(soundName) is not int id)
            {
                Console.WriteLine($"[sound] no packaged sound \"{soundName}\"");
                return;
            }
            Console.WriteLine($"[sound] {soundName} ({id})");
        }
    }
}
