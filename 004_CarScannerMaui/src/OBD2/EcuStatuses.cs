namespace CarScannerMaui.ELM327_Device
{
    /// <summary>The adapter-and-ECU state as the status converters read it.</summary>
    public enum ECU_STATUSES
    {
        NoHardware,
        HardwareConnecting,
        HardwareConnected,
        NoECU,
        IdentsAvailable,
        CodingAvailable,
        CommandLineMode,
    }
}
