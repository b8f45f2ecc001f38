namespace CarScannerMaui.Common.Services.Platforming;

/// <summary>The platform's services the editor's views call directly.</summary>
public static class PlatformServices
{
    /// <summary>The device's haptic feedback.</summary>
    public static class Haptics
    {
        /// <summary>A short click, where the device can give one.</summary>
        public static void Vibrate()
        {
            if (HapticFeedback.Default.IsSupported)
                HapticFeedback.Default.Perform(HapticFeedbackType.Click);
        }
    }
}
