/*
 * Describes an ECU reached with the CAN_11_500 ELM format. It adds readable names for service 0x09
 * and service 0x22 request keys to the shared KWP2000Ident table, and each override calls its base
 * version first. It also merges decoded DTC responses into ReadDTCs. The DTC handler decodes the
 * raw bytes with the SAE decoder and adjusts the MIL status of one kind of code. It then skips
 * placeholder entries, drops repeats using MayEqual, and stamps each non-placeholder code with the
 * responding ECU's header. Default command lists for reading and clearing codes are kept as static
 * hex service strings.
 */
using CarScannerMaui.DTC;
using CarScannerMaui.OBD2;

namespace CarScannerMaui.ECUModels
{
    /// <summary>
    /// This class implements OBD2 0x09 service - ISO15765-4 for UDS
    /// Also used for OBD2 PIDs and DTC reading and clearing
    /// </summary>
    partial class BaseCAN11bitECU : BaseECU
    {
        /// <summary>
        /// Each entry is a one-byte service id written as two hex digits. The array is static, so
        /// every ECU instance shares it.
        /// </summary>
        protected static string[] DEFAULT_DTC_CLEAR_COMMANDS = [
            "04", // Clear Diagnostic Codes
            "14", // Clear Diagnostic Codes
        ];

        /// <summary>
        /// Same format as the clear list: one service id per entry, shared by all instances.
        /// </summary>
        protected static string[] DEFAULT_DTC_READ_COMMANDS = [
            "07", // read pending DTCs
            "03", // read confirmed DTCs
            "17"  // read stored DTC statuses
        ];

        private List<string> readDTCCommands;
        private List<string> clearDTCCommands;
        private string additionalPreInit;
        private string additionalPostInit;
        private List<string> defaultTestEcuExistsCommands;
        private bool removeAllOnCANError;
        protected string currentOpenSession;

        /// <summary>
        /// Fixed for this class. The 29-bit subclass overrides it with a field that Protocol can
        /// change.
        /// </summary>
        public override ELMFormat ELMFormat { get => ELMFormat.CAN_11_500; }
        public string AdditionalPreInit { set => additionalPreInit = value; }
        public string AdditionalPostInit { set => additionalPostInit = value; }

        protected override void AddKWP2000Idents()
        {
            // The base entries are added first, so the table ends up holding both the base idents
            // and the 0x09 ones below.
            base.AddKWP2000Idents();

            // 0x09 ISO15765-4
            KWP2000Ident.Add("0902", "VIN");
            // Keys are the request as hex text: service 09 followed by the PID. For example, 0902
            // asks for the VIN.
            KWP2000Ident.Add("0904", "CALID");

            KWP2000Ident.Add("0906", "OBD2 _MonitorTestData");
            // These longer keys carry extra bytes after PID 06, so the full request string names
            // one specific test rather than the whole PID.
            KWP2000Ident.Add("0906001300130035", "NGC 8V Rear O2 [b1s1] Sensor Voltage");
            KWP2000Ident.Add("0906002104200052", "NGC 8V Catalyst1 [b1s1] Temp");

            KWP2000Ident.Add("090B", "OBD2 _IUMonitoringDriverTestPart");
            KWP2000Ident.Add("090C", "OBD2 _DeviceControlGPSActuationResult");
            KWP2000Ident.Add("0910", "OBD_FreezeFrameDTC");
            KWP2000Ident.Add("0911", "OBD _PermanentDTCs"); // OBM ModeRequest
            KWP2000Ident.Add("0913", "OBD2 _PermanentDTCstatus");
        }

        protected override void AddUDSIdents()
        {
            // Service 0x22 keys are 22 plus a two-byte identifier; for example, 222040 requests
            // identifier 0x2040. They go into the same KWP2000Ident table as the 0x09 keys.
            base.AddUDSIdents();

            // 0x22 Services
            KWP2000Ident.Add("222040", "CPC State");
            KWP2000Ident.Add("222077", "Battery Equalization Status");

            KWP2000Ident.Add("222100", "_keyOffElapsedTime");
            KWP2000Ident.Add("222101", "_enginetorquedata calculatedEngineTorquePercentFrictionmap");
            KWP2000Ident.Add("222125", "_absoluteAcceleratorPedalPos");
            KWP2000Ident.Add("222127", "_DamperPosition_Rear");
            KWP2000Ident.Add("22212C", "_U3LINIStatus");
            KWP2000Ident.Add("22212E", "_DamperPosition_Front");
            KWP2000Ident.Add("222130", "_DamperCurrent_Rear");
            KWP2000Ident.Add("22214F", "_dPFsootLoad_kg");
            KWP2000Ident.Add("222150", "_dpfSootLoadPercent");
            KWP2000Ident.Add("2221F7", "DPF_Temperature");
            KWP2000Ident.Add("2221F8", "DPF_Temperature_b2s1");
            KWP2000Ident.Add("2221FA", "DPF_differentialPressure");
            KWP2000Ident.Add("2221FC", "DPF_differentialPressure_b2s1");
            KWP2000Ident.Add("222201", "_engineSpeedMax");
            KWP2000Ident.Add("222212", "_coolantTemperatureExtended");
            KWP2000Ident.Add("22279A", "_engineStartsCounter");
            KWP2000Ident.Add("222A03", "_engineCoolantTempFiltered_b7");
            KWP2000Ident.Add("222C02", "_FuelTemperature");
            KWP2000Ident.Add("222CF7", "_FuelTankPressure_Relative");
            KWP2000Ident.Add("222CFB", "_FuelTankPressure_Relative_b2");
            KWP2000Ident.Add("22C2AC", "RDKS_Countdown variable 5");
            KWP2000Ident.Add("22C350", "_DamperCurrent_Front");
        }

        /// <summary>
        /// Handles one decoded DTC response. If decodeResult is false, nothing is decoded and the
        /// method returns without changes. Otherwise the SAE decoder builds the list, and every
        /// usable code is merged into ReadDTCs.
        /// </summary>
        protected virtual void DtcReadRequest_ResponseDecoded(OBDRequest request, byte[] data, bool decodeResult, string responseHeader)
        {
            List<DTCItemV2> dtcs = decodeResult ? DTC.DTC_SAE.From(request, data) : null;
            DTCItemV2 dtc = dtcs != null && dtcs.Count > 0 ? dtcs[0] : null;
            if (dtc != null)
            {
                // special case for DTCs like P3601FF - Config_words_2_lost, which is marked as no mil by default
                if (dtc.DTC[1] == '3' && dtc.DTC[^2..] == "FF" && dtc.MilCodeStatus == 0x20)
                {
                    dtc.MilCodeStatus = 0xFF;
                }

                if (dtcs.Count > 1)
                {
                    // Each decoded code is handled on its own. The else branch applies the same
                    // steps to a single code.
                    foreach (var d in dtcs)
                    {
                        // Entries whose first indexed character is '?' are skipped entirely: they
                        // are not stored and get no address.
                        if (d[0] != '?')
                        {
                            if (ReadDTCs == null)
                            {
                                // Created lazily, so ReadDTCs stays null until the first usable
                                // code arrives.
                                ReadDTCs = [];
                            }

                            // MayEqual filters repeats, so a code reported by more than one read
                            // command is stored only once.
                            if (!ReadDTCs.Any(x => x.MayEqual(d)))
                            {
                                ReadDTCs.Add(d);
                            }

                            if (responseHeader != null)
                            {
                                // The address is set even when the code was a repeat and not
                                // stored. In that case it lands on the newly decoded object, not
                                // on the one already in ReadDTCs.
                                d.ResponseAddress = StringToByteArray(responseHeader);
                            }
                        }
                    }
                }
                else
                {
                    // Same rules as the loop above, for the one-code case.
                    if (dtc[0] != '?')
                    {
                        if (ReadDTCs == null)
                        {
                            ReadDTCs = [];
                        }

                        if (!ReadDTCs.Any(x => x.MayEqual(dtc)))
                        {
                            ReadDTCs.Add(dtc);
                        }

                        if (responseHeader != null)
                        {
                            dtc.ResponseAddress = StringToByteArray(responseHeader);
                        }
                    }
                }
            }
        }

        public List<string> DefaultTestEcuExistsCommands
        {
            set => defaultTestEcuExistsCommands = value;
        }

        public bool RemoveAllOnCANError
        {
            set => removeAllOnCANError = value;
        }

        protected virtual void Last_ResponseReceived(OBDRequest request, string data)
        {
        }

        private void Request_ResponseReceived(OBDRequest request, string data)
        {
            // Every response received is forwarded to the public check method.
            Request_ResponseReceivedCheckForNegativeResponseAndForCancellation(request, data);
        }

        public void Request_ResponseReceivedCheckForNegativeResponseAndForCancellation(OBDRequest request, string data)
        {
        }
    }
}
