namespace CarScannerMaui.CSCode;

/// <summary>The display names of the brand tables' units.</summary>
public static class PendingResultsPage
{
    /// <summary>
    /// These are plain constants, not keys read through Localization, so they do not change with
    /// the language.
    /// </summary>
    public const string ECU_ENGINE_PREFIX = "Engine";
    public const string ECU_MONITORING = "Engine (monitoring)";
    public const string ECU_TRANSMISSION = "Transmission";
    /// <summary>
    /// This has its own text, so it never shows under the same name as ECU_TRANSMISSION.
    /// </summary>
    public const string ECU_TRANSMISSION_MERCEDES = "Transmission (Mercedes)";
    public const string ECU_CLUSTER = "Instrument cluster";
    public const string ECU_INFOTAIN = "Infotainment";
    public const string ECU_INSTRUMENT = "Instrument panel";
    public const string ECU_STEERING_CONTROLLER = "Steering controller";
    public const string ECU_HEAD_UP_DISPLAY = "Head-up display";
    public const string ECU_NETWORKING_GATEWAY = "Gateway";
    public const string ECU_FRONT_LEFT_DOOR_CONTROLLER = "Front left door";
    public const string ECU_FRONT_RIGHT_DOOR_CONTROLLER = "Front right door";
    public const string ECU_REAR_LEFT_DOOR_CONTROLLER = "Rear left door";
    public const string ECU_REAR_RIGHT_DOOR_CONTROLLER = "Rear right door";
    public const string ECU_TRUNK_DOOR_CONTROLLER = "Trunk door";
    /// <summary>
    /// The "(34)" and "(K)" suffixes are part of the names. They keep units that would otherwise
    /// share a name apart.
    /// </summary>
    public const string ECU_BODY_CONTROLLER_FRONT_34 = "Body controller front (34)";
    public const string ECU_BODY_CONTROLLER_FRONT_K = "Body controller front (K)";
    public const string ECU_BODY_CONTROLLER_REAR_34 = "Body controller rear (34)";
    public const string ECU_SEAT_CONTROLLER_34 = "Seat controller (34)";
    public const string ECU_SEAT_CONTROLLER_FRONT_LEFT_34 = "Seat controller front left (34)";
    public const string ECU_SEAT_CONTROLLER_FRONT_RIGHT_34 = "Seat controller front right (34)";
    public const string ECU_AIR_BAG_CONTROLLER_34 = "Air bag controller (34)";
    public const string ECU_AIR_BAG_CONTROLLER_K = "Air bag controller (K)";
    public const string ECU_BODY_ELECTRIC_CONTROLLER_FRONT_K = "Body electric controller front (K)";
    public const string ECU_BODY_ELECTRIC_CONTROLLER_REAR_K = "Body electric controller rear (K)";
    public const string ECU_ELECTRIC_CONTROLLER_4x4_K = "4x4 controller (K)";
}
