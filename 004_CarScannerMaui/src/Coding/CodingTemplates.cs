namespace CarScannerMaui.Coding
{
    /// <summary>The ELM327 protocols by their ATSP number.</summary>
    public enum OBD2Protocols
    {
        Auto = 0, SAE_J1850_PWM = 1, SAE_J1850_VPW = 2, ISO_9141_2 = 3, ISO_14230_4_KWP_5baud = 4, ISO_14230_4_KWP_fast = 5,
        ISO_15765_11bit500K = 6, ISO_15765_29bit500K = 7, ISO_15765_11bit250K = 8, ISO_15765_29bit250K = 9,
    }

    /// <summary>How a unit is woken before coding.</summary>
    public enum OBD2InitMode { Standard, VAG_1, VAG_2, Renault_UDS }

    /// <summary>The requests a coding template names, indexing the scanner's command set.</summary>
    public enum OBD2Commands
    {
        NONE,
        MODE09_VINNumber,
        MODE1A_7E8_SOFTWARE_VERSION,
        MODE1B_POLL,
        MODE21_TRAMSMISSION_CODING,
        MODE2123_7E8_APP_SW_NUMBER,
        MODE9A_STD_DETECT_ADR_RESULT,
    }

    public enum ScannerVersion { Legacy, Maui_v5 }

    /// <summary>A request (or an expected reply) with the header it is sent to.</summary>
    public sealed class OBDCommand
    {
        public OBDCommand(string command, OBD2Commands id, bool expectsReply, string tx = "")
        {
            Command = command;
            Id = id;
            ExpectsReply = expectsReply;
            Tx = tx;
        }

        public string Command { get; }

        public OBD2Commands Id { get; }

        public bool ExpectsReply { get; }

        /// <summary>The header the request goes to (ATSH).</summary>
        public string Tx { get; }

        /// <summary>The request as sent: its hex bytes without spaces.</summary>
        public string GetCommandString() => Command.Replace(" ", "");
    }

    /// <summary>The replies a unit must give to be recognised.</summary>
    public sealed class CandidateResponse : List<OBDCommand> { }

    /// <summary>A unit's coding profile: how to reach it, recognise it and code it.</summary>
    public sealed class ScannerProfile
    {
        public string Name { get; set; } = "";
        public string Protocol { get; set; } = "";
        public string TemplateName { get; set; } = "";
        public uint ModuleRxID { get; set; }
        public uint ModuleTxID { get; set; }
        /// <summary>The ATSP number and the headers, taken from Protocol and the module IDs by ParseSettings.</summary>
        public int ProtocolNumber { get; private set; }
        public string TxHeader { get; private set; } = "";
        public string RxFilter { get; private set; } = "";
        public CandidateResponse RootIdentification { get; set; } = new();
        public CandidateResponse MyIdentification { get; set; } = new();
        public string InitProceduresSpecial { get; set; } = "";
        public bool LocateCS { get; set; }
        public bool CSAutoSetting { get; set; }
        public bool UnlockCS { get; set; }
        public bool InitCS { get; set; }
        public bool SaveCS { get; set; }
        public bool RecalcOnWrite { get; set; }
        public CodingScanner? Scanner { get; set; }
        public OBD2InitMode OBD2Mode { get; set; }
        public OBD2Commands OBD2VersionFunction { get; set; }
        public string HeaderAddressRead { get; set; } = "";
        public int HeaderIDRead { get; set; }
        public string HeaderAddressWrite { get; set; } = "";
        public int HeaderIDWrite { get; set; }

        public void ParseSettings()
        {
            ProtocolNumber = Enum.TryParse<OBD2Protocols>(Protocol, out var protocol) ? (int)protocol : 0;
            var width = ProtocolNumber is 7 or 9 ? 8 : 3;
            TxHeader = ModuleTxID.ToString("X").PadLeft(width, '0');
            RxFilter = ModuleRxID.ToString("X").PadLeft(width, '0');
        }
    }

    /// <summary>The coding profiles the custom coding editor generates.</summary>
    public static class TemplateLibrary
    {
        public static List<ScannerProfile> Templates { get; } = [];
    }

    /// <summary>The scanner as the coding templates see it: the app version, the command set and the custom coding being edited.</summary>
    public sealed class CodingScanner
    {
        public static CodingScanner Instance { get; } = new();

        public ScannerVersion GetVersion() => ScannerVersion.Maui_v5;

        /// <summary>The requests by OBD2Commands value.</summary>
        public IReadOnlyList<OBDCommand> OBDCommandSet { get; } = Enum.GetValues<OBD2Commands>().Select(id => id switch
        {
            OBD2Commands.MODE09_VINNumber => new OBDCommand("09 02", id, true, "7DF"),
            OBD2Commands.MODE1A_7E8_SOFTWARE_VERSION => new OBDCommand("1A 94", id, true, "7E0"),
            OBD2Commands.MODE1B_POLL => new OBDCommand("3E 00", id, false, "7E0"),
            _ => new OBDCommand("", id, false),
        }).ToList();

        public CustomizableCodingTemplate CustomCoding { get; private set; } = new();

        /// <summary>Makes the stored coding with this guid the one being edited (a new coding when none has it).</summary>
        public void CustomCodingSwitch(string? guid)
        {
            var coding = CustomizableCodingTemplate.Load().Result.FirstOrDefault(c => c.Guid == guid);
            if (coding == null)
            {
                coding = new CustomizableCodingTemplate { Guid = guid ?? System.Guid.NewGuid().ToString("N") };
                coding.ValidateValues();
            }
            CustomCoding = coding;
        }
    }
}
