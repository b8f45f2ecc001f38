/*
 * Chooses the STN adapter settings for a 29-bit CAN request by matching the request's hex text
 * with spaces removed. The first matching case wins. The groups differ from the 11-bit helper: the
 * first group gets formatting off and the 29-bit regex without a timeout command, and it matches a
 * plain "1003" and "10FE" with no exclusion.
 */
using CarScannerMaui.OBD2;
using CarScannerMaui.OBD2.PIDS;
using System;
using System.Linq;

namespace CarScannerMaui.OBD2
{
    internal static class CAN29bitHelper
    {

        internal static void SetKeysForSTN(OBDRequest req)
        {
            string request_string = req.ToString().Replace(" ", "");

            switch (request_string)
            {
                // Contains matches anywhere, so "10011003" lands here as well. StartsWith limits
                // "28" to the request's first byte.
                case string s when
                    s.StartsWith("28") ||
                    s.Contains("1005") ||
                    s.Contains("1027") ||
                    s.Contains("1047") ||
                    s.Contains("1067") ||
                    s.Contains("10A7") ||
                    s.Contains("10C7") ||
                    s.Contains("10E7") ||
                    s.Contains("10B7") ||
                    s.Contains("10FE") ||
                    s.Contains("1003"):

                    req.Protocol.Connector.SendData(RequestMessageGenerator.Command_AT_AL_ALLOW_LONG_RESPONSES_PROTOCOL);
                    req.Protocol.Connector.SendData(RequestMessageGenerator.Command_AT_CAF_0_PROTOCOL);
                    req.regexForReceivedData = RequestMessageGenerator.regexSTN29bit_2;
                    break;

                // UDS Tester Present (3E) and ECU Reset with subfunction 02 (1102) get auto
                // formatting on, and their current regex stays as it is.
                case string s when s.StartsWith("3E") || s.StartsWith("1102"):
                    req.Protocol.Connector.SendData(RequestMessageGenerator.Command_AT_AL_ALLOW_LONG_RESPONSES_PROTOCOL);
                    req.Protocol.Connector.SendData(RequestMessageGenerator.Command_AT_CAF_1_PROTOCOL);


                    break;
                // Adaptive timing and auto formatting are turned on, and no regex is assigned.
                case string s when s.Contains("F8012203E814") || s.Contains("F8012203EC14"):
                    req.Protocol.Connector.SendData(RequestMessageGenerator.Command_AT_AL_ALLOW_LONG_RESPONSES_PROTOCOL);
                    req.Protocol.Connector.SendData(RequestMessageGenerator.Command_AT_AT1_PROTOCOL);
                    req.Protocol.Connector.SendData(RequestMessageGenerator.Command_AT_CAF_1_PROTOCOL);
                    break;

                // Unmatched requests get long responses with formatting off, and the regex is left
                // as it is.
                default:
                    req.Protocol.Connector.SendData(RequestMessageGenerator.Command_AT_AL_ALLOW_LONG_RESPONSES_PROTOCOL);
                    req.Protocol.Connector.SendData(RequestMessageGenerator.Command_AT_CAF_0_PROTOCOL);
                    break;

            }
        }
    }
}
