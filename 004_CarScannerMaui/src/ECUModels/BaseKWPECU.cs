/*
 * Reads trouble codes from a unit through the ELM327 in KWP style. ReadDTCAsync first sends any
 * existence probes; on the first matching reply it marks this unit present, along with every other
 * KWP unit that has the same response header. It then sends the init sequence after ATFI while the
 * shared ADD_SLOW_INIT flag is raised. Next it queues the read requests, whose decoded 0x43
 * replies become DTCItemV2 entries in DTCCollection, and watches the bus for the read commands. It
 * can resend the init sequence and read once more.
 */
using CarScannerMaui.CSCode;
using CarScannerMaui.DTC;
using CarScannerMaui.OBD2;
using CarScannerMaui.Tool;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

namespace CarScannerMaui.ECUModels;

internal partial class BaseKWPECU : BaseECU
{
    #region OVERRIDE
    /// <summary>
    /// When not empty, this is sent after ATFI before the reads, and sent again on the single
    /// retry.
    /// </summary>
    private string? ECUInitSequence_val;
    public string? ECUInitSequence
    {
        get => ECUInitSequence_val;
        set => ECUInitSequence_val = value;
    }

    /// <summary>
    /// Write-only; when true, ReadDTCAsync resends the init sequence and repeats the read once.
    /// </summary>
    private bool AddReinitAfter_val;
    public bool AddReinitAfter
    {
        set => AddReinitAfter_val = value;
    }

    public override ELMFormat ELMFormat
    {
        get
        {
            return OBD2.ELMFormat.ELM;
        }
    }

    /// <summary>
    /// Expects 0x43 followed by two-byte codes, and skips any all-zero pair. Example: 43 01 33
    /// 00 00 yields one code from 01 33. An odd trailing byte leaves the second token byte 0.
    /// </summary>
    void DtcReadRequest_ResponseDecoded1(OBDRequest request, byte[] data, bool decodeResult, string responseHeader)
    {
        DTCItemV2 dtcObject = request.UserTag as DTCItemV2;

        if (data != null)
        {
            if (decodeResult && data[0] == 0x43)
            {
                // Starts after the 0x43 service byte and steps two bytes at a time, one code per
                // pair.
                for (int i = 1; i < data.Length; i += 2)
                {
                    if (data[i] != 0 || (i + 1 < data.Length && data[i + 1] != 0))
                    {
                        byte[] token = new byte[2];

                        token[0] = data[i];

                        if (i + 1 < data.Length)
                            token[1] = data[i + 1];

                        int csProtocol = 0;

                        // Each code gets a new item tagged with ECUInfo. The engine flag is true
                        // only when ECUInfo starts with the engine prefix, and the protocol passed
                        // is always 0.
                        dtcObject = new DTCItemV2(ECUInfo, false);
                        dtcObject.SetDtcInfo(token, ECUInfo!.StartsWith(PendingResultsPage.ECU_ENGINE_PREFIX) == true, csProtocol, 0);
                        DTCCollection.Add(dtcObject);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Counts replies against the request's positive-response counter. A NO reply with an
    /// unable-to-connect or CAN error decrements it even at zero; any other non-empty reply
    /// decrements it only while it is positive. Example: with the counter at 2, the reply "43 01
    /// 33" leaves 1.
    /// </summary>
    void DtcReadRequest_ResponseReceived(OBDRequest request, string data)
    {
        if (!string.IsNullOrEmpty(data))
        {
            var response = data.Trim().ToUpper();
            if (response.StartsWith("NO") &&
                    (response.Contains(ErrorDescription.UNABLE_TO_CONNECT)
                        || response.Contains(ErrorDescription.CAN_ERROR)
                        || response.StartsWith(ErrorDescription.CAN_ERROR)))
            {
                request.ResponseDecodingDTCPositiveResponseCounter--;
            }
            else if (request.ResponseDecodingDTCPositiveResponseCounter > 0)
            {
                request.ResponseDecodingDTCPositiveResponseCounter--;
            }
        }
    }

    private bool TestIfEcuExists_val;
    public bool TestIfEcuExists
    {
        set => TestIfEcuExists_val = value;
    }
    #endregion OVERRIDE


    #region END

    #region FIAT_ISO_STD

    protected override void AddKWP2000Idents()
    {
    }

    /// <summary>
    /// Dictionary.Add throws on a duplicate key, so running this twice on the same dictionary
    /// fails. The three-argument calls also pass a condition on the selected theme index.
    /// </summary>
    protected override void AddUDSIdents()
    {
        IdentsASCII.Add("1904", "Reported by mask; DTC Status mask");
        IdentsASCII.Add("19040C", "Reported by mask; DTC Status mask", Theme.SelectedThemeIndex != 2);
        IdentsASCII.Add("19040D", "Reported by mask; DTC Status mask", Theme.SelectedThemeIndex != 2);

        IdentsASCII.Add("62F180", "Reported by mask; DTC Status mask", Theme.SelectedThemeIndex != 2);
        IdentsASCII.Add("62F181", "Reported by mask; DTC Status mask", Theme.SelectedThemeIndex != 2);
        IdentsASCII.Add("22F181", "Reported by mask; DTC Status mask", Theme.SelectedThemeIndex != 2);

        IdentsASCII.Add("STOPPED", "RX CAN_BUS STOPPED ajusted by SW.KEY position UDS UN54EVCAN070608-0629");
    }

    #endregion FIAT_ISO_STD
    #endregion END

    OBDRequest[] TestECUExistsRequest;
    /// <summary>
    /// Returns the stored array as it is; ReadDTCAsync skips the probe when it is null or empty.
    /// </summary>
    protected override OBDRequest[] GetTestECUExistsRequest()
    {
        return TestECUExistsRequest;
    }

    /// <summary>
    /// Packs this unit's protocol, headers, tester address and read commands into an ELM
    /// configuration, and OBDRequest builds the request set from it.
    /// </summary>
    protected override OBDRequest[] GetDTCReadRequests()
    {
        OBDRequest[] requests = OBDRequest.ParseReadDTCRequests(
            new ELM_configuration
            {
                Protocol = Protocol,

                RequestHeader = RequestHeader,
                ResponseHeader = ResponseHeader,

                TesterAddress = TesterAddress,

                ReadDTCCommands = ReadDTCCommands
            }, null);

        return requests;
    }

    public override async Task ReadDTCAsync(IEnumerable<IECU> otherECUs, Action badELMDetectedCallback, CancellationToken token)
    {
        // Clears the bad-device flag and runs the Reset hook so that state from an earlier read
        // does not carry over.
        this.BadELMDetected = false;

        Reset();

        bool success = false;
        var requests = GetTestECUExistsRequest();
        if (requests != null && requests.Length > 0)
        {
            // Every other KWP ECU with the same response header is marked absent before probing. A
            // positive reply then re-marks them.
            ECUExists = false;
            foreach (var otherECU in otherECUs)
            {
                if (otherECU is BaseKWPECU && otherECU != this &&
                    (otherECU as BaseKWPECU).ResponseHeader == ResponseHeader)
                {
                    BaseKWPECU _ecu = (otherECU as BaseKWPECU);
                    _ecu.ECUExists = false;
                }
            }
            foreach (var r in requests)
            {
                {
                    // Only the first matching reply counts, because later replies find ECUExists
                    // already true. The reply is upper-cased and stripped of spaces first, so "50
                    // 81" is tested as "5081".
                    ResponseReceivedDelegate respRecv = (request, response) =>
                    {
                        if (!ECUExists)
                        {
                            if (!string.IsNullOrEmpty(response) &&
                                response.Trim().ToUpper().Replace(" ", "").Contains(request.expectedResponseFirstByte))
                            {
                                ECUExists = true;
                                success = true;
                                foreach (var otherECU in otherECUs)
                                {
                                    if (otherECU is BaseKWPECU && otherECU != this && 
                                    (otherECU as BaseKWPECU).ResponseHeader == ResponseHeader)
                                    {
                                        BaseKWPECU _ecu = (otherECU as BaseKWPECU);
                                        _ecu.ECUExists = true;
                                    }
                                }
                            }
                        }
                    };
                    ELM327.Instance().Request(r,
                        false, respRecv, CancellationToken.None);
                }
            }
        }

        if (string.IsNullOrEmpty(ECUInitSequence) == false)
        {
            // Static flag shared by every ECU; it is raised only around the ATFI and init requests
            // and lowered right after them.
            BaseCAN11bitECU.ADD_SLOW_INIT = true;

            ELM327.Instance().Request("ATFI", false, null, CancellationToken.None);

                ELM327.Instance().Request(ECUInitSequence,
                    false, null, CancellationToken.None);

            BaseCAN11bitECU.ADD_SLOW_INIT = false;
        }

        // Allows one retry: the test below sees 1 on the first pass (leaving 0) and 0 on the
        // second, which breaks out of the loop.
        int maxAttempts = 1;
        Debug.WriteLine($"Test addReinitAfter {AddReinitAfter_val}");

        while (true)
        {
            var requests_read = GetDTCReadRequests();
            foreach (var r in requests_read)
            {
                ResponseReceivedDelegate responseReceived = (request, data) =>
                {
                    if (data.Trim().ToUpper().StartsWith("NO"))
                    {
                        request.ResponseDecodingDTCPositiveResponseCounter--;
                    }
                };

                // always expect many responses for GetDTC
                r.IsResponseExpected = false;
                // Decoded replies feed DTCCollection and raw replies adjust the positive-response
                // counter, in addition to the callback passed to Request.
                r.ResponseDecoded += DtcReadRequest_ResponseDecoded1;
                r.ResponseReceived += this.DtcReadRequest_ResponseReceived;
                ELM327.Instance().Request(r, false, responseReceived, CancellationToken.None);
            }

            // Cleared before monitoring, so a positive probe does not stand in for a read result
            // in the retry test below.
            success = false;
            // Local delegate for the bus monitor: it logs each reply and decrements the counter
            // only for NO replies that carry an unable-to-connect or CAN error.
            ResponseReceivedDelegate DtcReadRequest_ResponseReceived =
                delegate (OBDRequest request, string data)
                {
                    ELM327.Instance().Logger_($"response {data}");
                    if (!string.IsNullOrEmpty(data))
                    {
                        var response = data.Trim().ToUpper();
                        if (response.StartsWith("NO") &&
                                (response.Contains(ErrorDescription.UNABLE_TO_CONNECT)
                                    || response.Contains(ErrorDescription.CAN_ERROR)
                                    || response.StartsWith(ErrorDescription.CAN_ERROR)))
                        {
                            request.ResponseDecodingDTCPositiveResponseCounter--;
                        }
                    }
                };
            if (cancellationToken.IsCancellationRequested == false)
            {
                // The pattern is the read commands joined with no separator, followed by CR LF.
                // For example, ["19 02 ff"] gives "19 02 ff\r\n", and null gives just "\r\n".
                ELM327.Instance().MonitorCANForPattern(string.Concat(ReadDTCCommands ?? []) + '\r' + '\n',
                    false, DtcReadRequest_ResponseReceived, cancellationToken);
            }

            // Retries only when AddReinitAfter is set and success is still false. Success is set
            // to true first, and the second pass ends at the else.
            if (!success && AddReinitAfter_val && maxAttempts-- == 1)
            {
                success = true;

                    ELM327.Instance().Request($"{ECUInitSequence}",
                        false, null, CancellationToken.None);
            }
            else
                break;
        }
    }
    public BaseKWPECU() { }
}
