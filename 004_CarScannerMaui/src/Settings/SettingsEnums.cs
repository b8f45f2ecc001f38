namespace CarScannerMaui.Settings
{
    /// <summary>How the app reaches the adapter. BLE and BTLE are two names for Bluetooth Low Energy.</summary>
    [Flags]
    public enum ConnectionTypes
    {
        None = 0,
        BT = 1,
        Bluetooth = BT,
        BLE = 2,
        BTLE = BLE,
        TCPIP = 4,
        TCPIP_BC6HR = 8,
        MFI = 16,
        OB2 = 32,
        UsbHID = 64,
        UsbSerialPort = 128,
    }

    public enum DroidGpsServiceTypes { Auto, XamarinAndroid, XamarinAndroidOreo }

    public enum Themes { Classic, Light, Dark }

    public enum DistanceUnits { KM, MI }

    public enum SpeedUnits { KMH, MPH }

    public enum TemperatureUnits { Celsius, Fahrenheit }

    public enum PressureUnits { KPa, Bar, PSI }

    public enum VolumeUnitTypes { Liter, Gallon, ImperialGallon }

    public enum FuelConsumptionUnits { LPer100Km, KmPerL, MpgUS, MpgUK }

    /// <summary>The pressure unit the first-start units page set for the boost warning; NotSet until then.</summary>
    public enum DeviceKPAtrigger { NotSet, KPa, PSI }

    /// <summary>How the fuel flow is calculated; OBD2Standard: the engine's fuel rate (01 5E), else from the air mass (PID_InstantFuelRate).</summary>
    public enum FuelFlowCalculationSchemes { OBD2Standard }
}
