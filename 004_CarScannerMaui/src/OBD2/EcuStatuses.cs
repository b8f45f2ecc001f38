using CarScannerMaui.OBD2;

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

    public static class EcuStatusMapping
    {
        /// <summary>
        /// The reader's status as an ECU status: no link, connecting, adapter only (waiting for the
        /// car), or the car's units answering (with or without units found).
        /// </summary>
        public static ECU_STATUSES ToEcuStatus(this OBDDataReaderStatus status) => status switch
        {
            OBDDataReaderStatus.Connecting => ECU_STATUSES.HardwareConnecting,
            OBDDataReaderStatus.WAITING => ECU_STATUSES.HardwareConnected,
            OBDDataReaderStatus.Connected or OBDDataReaderStatus.Reading or OBDDataReaderStatus.Working or OBDDataReaderStatus.DataUpdateComplete
                => OBDDataReader.Instance.ECUHeaders.Count > 0 ? ECU_STATUSES.IdentsAvailable : ECU_STATUSES.NoECU,
            _ => ECU_STATUSES.NoHardware,
        };
    }
}
