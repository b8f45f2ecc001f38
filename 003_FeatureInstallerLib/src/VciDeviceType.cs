namespace FeatureInstallerLib
{
    /// <summary>
    /// The kind of vehicle communication interface that answered the discovery.
    /// </summary>
    public enum VciDeviceType
    {
        UNKNOWN,
        /// <summary>The car's gateway itself, reached over an Ethernet cable.</summary>
        ENET,
        ICOM
    }
}
