namespace CarScannerMaui
{
    /// <summary>
    /// The current profile as the trip log reads it (TripFilter.CurrentCarFilter, the recorder's
    /// car): only its car's garage id. Partial, for the profiles area to complete.
    /// </summary>
    public partial class Profile
    {
        public static Profile? CurrentProfile { get; set; }

        public ProfileCar? Car { get; set; }
    }

    public partial class ProfileCar
    {
        public long? Id { get; set; }
    }
}
