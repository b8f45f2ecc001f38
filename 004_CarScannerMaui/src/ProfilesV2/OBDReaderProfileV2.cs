using CarScannerMaui.OBD2.PIDS;
using Newtonsoft.Json;

namespace CarScannerMaui.ProfilesV2;

/// <summary>
/// A vehicle profile as stored in JSON: its brand, the models it fits, the profile proper (model,
/// engine, gear and sensors) and the sensor roles (which sensor of the profile gives the speed,
/// the voltage...: the role key names the profile sensor's short name).
/// </summary>
public class OBDReaderProfileV2
{
    [JsonProperty("brand")]
    public string? ProfileBrandName { get; set; }

    [JsonProperty("name_ru")]
    public string? name_ru { get; set; }

    /// <summary>The text the selector shows: the localised name when one was found, else the model, engine and gear.</summary>
    [JsonIgnore]
    public string SelectorText
    {
        get => field ?? string.Join(" ", new[] { Profile?.ProfileModelName, Profile?.ProfileEngineName, Profile?.ProfileGear }.Where(s => !string.IsNullOrEmpty(s)));
        set;
    }

    [JsonProperty("fitment")]
    public ProfileFitmentV2? fitment { get; set; }

    [JsonIgnore]
    public List<string> Segments { get; } = [];

    [JsonIgnore]
    public bool IsDemoProfile { get; set; }

    /// <summary>The licence the profile needs ("" when it is free): ProfileV2Resolver checks it.</summary>
    [JsonProperty("licence")]
    public string? Licence { get; set; }

    [JsonProperty("profile")]
    public ProfileV8 Profile { get; set; } = new();

    /// <summary>The file the profile was read from.</summary>
    [JsonIgnore]
    public string? FileName { get; set; }

    public string? Ajizikicapid { get; set; }
    public string? Ajizikipid { get; set; }
    public string? Ajppid { get; set; }
    public string? Akipid { get; set; }
    public string? Akticapid { get; set; }
    public string? Cisfpid { get; set; }
    public string? Cvalvpid { get; set; }
    public string? Cvpwrpid { get; set; }
    public string? Dpfpid { get; set; }
    public string? Dsspid { get; set; }
    public string? Dstmppid { get; set; }
    public string? Egrpid { get; set; }
    public string? Emirrorpid { get; set; }
    public string? Engpid { get; set; }
    public string? Etcpid { get; set; }
    public string? Foilppid { get; set; }
    public string? Fspid { get; set; }
    public string? Gpfpid { get; set; }
    public string? Gsspid { get; set; }
    public string? Gstmppid { get; set; }
    public string? Ltrimpid { get; set; }
    public string? MAF { get; set; }
    public string? Mappid { get; set; }
    public string? Matpid { get; set; }
    public string? Nheadpid { get; set; }
    public string? Nhoppid { get; set; }
    public string? Noxafbpid { get; set; }
    public string? Noxapid { get; set; }
    public string? Permpid { get; set; }
    public string? Pkppid { get; set; }
    public string? RACK { get; set; }
    public string? Raildpid { get; set; }
    public string? Railpid { get; set; }
    public string? Raxpid { get; set; }
    public string? Raypid { get; set; }
    public string? Rnegspid { get; set; }
    public string? Rppgpid { get; set; }
    public string? Rppnpid { get; set; }
    public string? Rpppid { get; set; }
    public string? Rppspid { get; set; }
    public string? Rpsmpid { get; set; }
    public string? Rpspid { get; set; }
    public string? Rpwrgpid { get; set; }
    public string? Rpwrpid { get; set; }
    public string? Rpwrspid { get; set; }
    public string? Rrmspid { get; set; }
    public string? Rtcdpid { get; set; }
    public string? Sacpid { get; set; }
    public string? Scrpid { get; set; }
    public string? Serpid { get; set; }
    public string? Sfpowpid { get; set; }
    public string? Slbspid { get; set; }
    public string? Slcapid { get; set; }
    public string? Slmspid { get; set; }
    public string? Sopwrgpid { get; set; }
    public string? Soxagpid { get; set; }
    public string? Speed { get; set; }
    public string? Spppid { get; set; }
    public string? Sprateapid { get; set; }
    public string? Sraabpid { get; set; }
    public string? Sraapid { get; set; }
    public string? Sraapwidthpid { get; set; }
    public string? Srappid { get; set; }
    public string? Srapspid { get; set; }
    public string? Srasppid { get; set; }
    public string? Srheatloadpid { get; set; }
    public string? Srldmapid { get; set; }
    public string? Srlrlepid { get; set; }
    public string? Srpspid { get; set; }
    public string? Stampid { get; set; }
    public string? TP { get; set; }
    public string? Tacpid { get; set; }
    public string? Tipid { get; set; }
    public string? Tmppid { get; set; }
    public string? Tppcapid { get; set; }
    public string? Tppid { get; set; }
    public string? Trimpid { get; set; }
    public string? Tsspid { get; set; }
    public string? Twlatpid { get; set; }
    public string? Twlotpid { get; set; }
    public string? Twtmppid { get; set; }
    public string? Uapid { get; set; }
    public string? Udcpid { get; set; }
    public string? Utcdpid { get; set; }
    public string? Voltpid { get; set; }
    public string? Vvtcapid { get; set; }
    public string? Vvtexpid { get; set; }
    public string? Vvtpid { get; set; }
    public string? Wlatpid { get; set; }
    public string? Wlotpid { get; set; }
    public string? Wmapospidb1 { get; set; }
    public string? Wpidfpid { get; set; }
    public string? Wpowpid { get; set; }
    public string? Wpwpwpid { get; set; }
    public string? Wrateapid { get; set; }
    public string? Wtmppid { get; set; }
}

/// <summary>The models a profile fits; "seg:name" entries tag its segments.</summary>
public class ProfileFitmentV2
{
    [JsonProperty("models")]
    public List<string> Models { get; set; } = [];
}

/// <summary>The profile proper: model, engine, gear and the sensors it reads.</summary>
public class ProfileV8
{
    [JsonProperty("model")]
    public string ProfileModelName { get; set; } = "";

    [JsonProperty("engine")]
    public string ProfileEngineName { get; set; } = "";

    [JsonProperty("gear")]
    public string ProfileGear { get; set; } = "";

    [JsonProperty("pids")]
    public List<ProfilePidV8> Pids { get; set; } = [];

    private List<CustomPID>? sensors;

    /// <summary>The profile's sensors as custom sensors of the app (made once per profile, so the test and the sensor lists share them).</summary>
    public List<CustomPID> GetSupportedPIDs() => sensors ??= Pids.Where(p => !string.IsNullOrEmpty(p.Mode)).Select(p => p.ToCustomPID()).ToList();
}

/// <summary>One sensor of a profile: ECU header, request (service + PID bytes), formula over the reply bytes, units, range.</summary>
public class ProfilePidV8
{
    [JsonProperty("name")] public string Name { get; set; } = "";
    [JsonProperty("short")] public string ShortName { get; set; } = "";
    [JsonProperty("header")] public string? Header { get; set; }
    [JsonProperty("mode")] public string Mode { get; set; } = "";
    [JsonProperty("pid")] public string Pid { get; set; } = "";
    [JsonProperty("formula")] public string Formula { get; set; } = "A";
    [JsonProperty("units")] public string Units { get; set; } = "";

    public CustomPID ToCustomPID() => new()
    {
        Name = Name,
        ShortName = string.IsNullOrEmpty(ShortName) ? Name : ShortName,
        RequestHeader = Header,
        Mode = Mode,
        Pid = Pid,
        Formula = Formula,
        Units = Units,
    };
}
