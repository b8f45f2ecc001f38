namespace _Microsoft.Android.Resource.Designer
{
    /// <summary>
    /// The app's Android resource ids, which the Android build generates from the app's resources.
    /// The app packages no sound files (Resources/raw), so Raw has no fields.
    /// </summary>
    public static class ResourceConstant
    {
        public static class Raw
        {
        }
    }
}
