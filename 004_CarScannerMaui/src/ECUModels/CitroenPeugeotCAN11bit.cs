/*
 * Sets up Citroen and Peugeot engine and transmission units on 11-bit CAN. Their session commands
 * reset the adapter settings and set the request header, and they use UDS read and clear commands.
 * The read requests are extended so that a reply to the last one starts a chain of follow-up
 * requests.
 */
using CarScannerMaui.CSCode;
using CarScannerMaui.OBD2;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace CarScannerMaui.ECUModels;

internal class CitroenPeugeotCAN11bit : BaseCAN11bitECU
{
    public CitroenPeugeotCAN11bit(string name, string request, string response)
    {
        Name = name;
        RequestHeader = request;
        ResponseHeader = response;
        // The session commands set the unit's 11-bit request header.
        OpenSessionCommands = new() { "ATAR", "ATSP6", "ATCRA", $"ATSH{request}", "1001" };
        ReadDTCCommands = new() { "1902ff" };
        ClearDTCCommands = new() { "14ffff" };
    }
    public static IReadOnlyList<IECU> ECUs { get; } = [
        new CitroenPeugeotCAN11bit(ECU_ENGINE_NAME, "7E0", "7E8"),
        new CitroenPeugeotCAN11bit(ECU_TRANSMISSION_NAME, "7E1", "7E9")
        ];

    /// <summary>
    /// Builds a chain in which each step is sent only when the reply contains the next request's
    /// expected response, compared case-insensitively: last read request, then refreshMemory, then
    /// a "19 02ff" parameter, then writePostDataReq.
    /// </summary>
    protected override OBDRequest[] GetDTCReadRequests()
    {
        var res = base.GetDTCReadRequests();
        // A null or empty set is returned untouched.
        if (res?.Length > 0)
        {
            int last = res.Length - 1;
            // Its decoder does nothing, so this request adds no codes; it is only sent at the end
            // of the chain.
            OBDRequest writePostDataReq = new OBDRequest([], "2EFFFF00", "6EFDFF00",
                expectedResponse: "6EFDFF00",
                timeout: 1000,
                connectionType: ConnectionType.OBD_BLUETOOTH,
                decoder: (req, data) => { });
            OBDRequest refreshMemory = new OBDRequest(["", "F186"], "2EFFFF00", "6EFDFF00",
                expectedResponse: "26FFFF00",
                timeout: 1000,
                connectionType: ConnectionType.OBD_BLUETOOTH,
                decoder: (req, data) => { },
                userTag: writePostDataReq,
                responseReceived: delegate (OBDRequest req, string response)
                {
                    if (response?.ToLower().Contains(req.expectedResponse.ToLower()) == true)
                    {
                        Parameter param_can = new Parameter();
                        param_can.IsResponseExpected = false;
                        param_can.Pid = "19 02ff";
                        param_can.ResponseReceived=
                                delegate (OBDRequest req, string response)
                                {
                                    OBDRequest writePostDataReqTmp = writePostDataReq;
                                    if (response?.ToLower().Contains(writePostDataReqTmp.expectedResponse.ToLower()) == true)
                                    {
                                        ELM327.Instance().Request(writePostDataReqTmp, false, null, CancellationToken.None);
                                    }
                                };
                        ELM327.Instance().Request(param_can, false, null, CancellationToken.None);
                    }
                });
            // Only the last read request carries the chain, and its ResponseReceived is replaced
            // rather than added to.
            res[last].UserTag = refreshMemory;
            res[last].ResponseReceived = delegate (OBDRequest req, string response)
            {
                {
                    // Reads the follow-up request back from UserTag, so the callback does nothing
                    // if the tag is not an OBDRequest.
                    OBDRequest refreshMemoryTmp = req.UserTag as OBDRequest;
                    if (!string.IsNullOrEmpty(response) && refreshMemoryTmp != null &&
                       response.ToLower().Contains(refreshMemoryTmp.expectedResponse.ToLower()))
                    {
                        ELM327.Instance().Request(refreshMemoryTmp, false, null, CancellationToken.None);
                    }
                }
            };
        }
        return res;
    }
}
