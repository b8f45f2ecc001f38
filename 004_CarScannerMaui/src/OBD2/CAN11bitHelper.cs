/*
 * Sets up an STN adapter before an 11-bit CAN request is sent and screens the replies that come
 * back. UpdateCommandsForSTN resets the receive filters and sets the header with ATSH. When no
 * manual ECU header is set, it also sends the receive command and calls SetKeysForSTN.
 * SetKeysForSTN chooses the AT settings, and sometimes the response regex, from the request's hex
 * text. Every command goes out through req.Protocol.Connector.SendData in the order written, and
 * the response check only logs before handing the data to the request's own check.
 */
using CarScannerMaui.OBD2;
using System;
using System.Linq;

namespace CarScannerMaui.OBD2
{
    internal static class CAN11bitHelper
    {
        /// <summary>
        /// Splits the reply on single spaces. Only replies with at least two tokens reach the
        /// request's own check, so an empty or one-token reply is not forwarded. The
        /// negative-response log looks at the second token only, and only when it is longer than
        /// two characters and starts with "7F". For example, "7E8 7F2278" logs, while "7E8 7F 22
        /// 78" does not.
        /// </summary>
        public static void Request_ResponseReceivedCheckForNegativeResponseAndForCancellation(OBDRequest request, string data)
        {
            string service;
            string nr78_string;
            var bytes = data.Split(' '); //<= make a split "7C 00 38 32 EA AA AA"
            
            if (bytes.Count() >= 2)
            {
                nr78_string = bytes[1]; //<= NR 78 => 00
                service = bytes[0]; //<= 7C very important it returns 7C!!!!

                if (nr78_string.Length > 2 && nr78_string.Substring(0, 2) == "7F")
                {
                    // Logging does not stop processing; the reply is still forwarded on the next
                    // step.
                    request.UI.Log("NegativeResponse");
                }

                request.ResponseReceivedCheckForNegativeResponseAndForCancellation(data);
            }
        }
        
        /// <summary>
        /// The two receive-filter commands are always sent first, in this order, even for a request
        /// without a header.
        /// </summary>
        public static void UpdateCommandsForSTN(OBDRequest req)
        {

            req.Protocol.Connector.SendData(RequestMessageGenerator.Command_SET_REC_ALL);
            req.Protocol.Connector.SendData(RequestMessageGenerator.Command_SET_REC_NONE);

            // With a null Header, only those two commands are sent. No ATSH is sent, no keys are
            // set and the regex is left as it is.
            if (req.Header != null)
            {
                string header = req.Header.ToHexString();
                // An 11-bit id is the last 3 hex digits of the header, so 4- to 7-digit headers
                // are cut to those ("6C723" becomes "723"); "7E0" and "18DA10F1" pass unchanged.
                if (header.Length > 3 && header.Length < 8)
                {
                    header = header.Substring(header.Length - 3);
                }
                req.Protocol.Connector.SendData("ATSH" + header);
                // A manual ECU header skips the receive command and SetKeysForSTN, so no timeout,
                // formatting or regex change is made for this request.
                if (req.ManualECUHeader == null)
                {
                    req.Protocol.Connector.SendData(RequestMessageGenerator.Command_SET_REC);

                    SetKeysForSTN(req);
                }
            }
        }
            
        /// <summary>
        /// Matches the request with its spaces removed. The first matching case wins, so case
        /// order decides the result; the service patterns ("28", "19", "1902") match the request's
        /// first bytes only, so a "19" or "28" inside the data (22F190) does not pick them.
        /// </summary>
        internal static void SetKeysForSTN(OBDRequest req)
        {
            string request_string = req.ToString().Replace(" ", "");

            switch (request_string)
            {
                // Contains matches anywhere in the string, so "221005" lands here through "1005".
                // The "1003" clause excludes "10011003", which would otherwise match here and
                // never reach the next case. ATST64 sets the ELM327 reply timeout to 0x64 (100) ×
                // 4 ms = 400 ms.
                case string s when
                    s.StartsWith("28") ||
                    s.Contains("1005") ||
                    s.Contains("1027") ||
                    s.Contains("1027") ||
                    s.Contains("1047") ||
                    s.Contains("1067") ||
                    s.Contains("1087") ||
                    s.Contains("10A7") ||
                    s.Contains("10C7") ||
                    s.Contains("10E7") ||
                    s.Contains("10B7") ||
                    (s.Contains("1003") && !s.Contains("10011003")):

                    req.Protocol.Connector.SendData("ATST64");
                    req.Protocol.Connector.SendData(RequestMessageGenerator.Command_AT_AL_ALLOW_LONG_RESPONSES_PROTOCOL);
                    break;

                // Gets the same timeout and long-response setting as the case above. It also turns
                // on auto formatting, sets the receive address to 607 and switches to the second
                // 11-bit regex.
                case string s when s.Contains("10011003"):
                    req.Protocol.Connector.SendData("ATST64");
                    req.Protocol.Connector.SendData(RequestMessageGenerator.Command_AT_AL_ALLOW_LONG_RESPONSES_PROTOCOL);
                    req.Protocol.Connector.SendData(RequestMessageGenerator.Command_AT_CAF_1_PROTOCOL);
                    req.Protocol.Connector.SendData(RequestMessageGenerator.Command_AT_CRA_PROTOCOL + "607");
                    req.regexForReceivedData = RequestMessageGenerator.regexSTN11bit_2;
                    break;
                
                // "1902" has to come before the plain "19" case. Here it gets auto formatting and
                // the regex, but not the CRA filter the next case sends.
                case string s when s.StartsWith("1902"):
                  req.Protocol.Connector.SendData(RequestMessageGenerator.Command_AT_CAF_1_PROTOCOL);
                  req.regexForReceivedData = RequestMessageGenerator.regexSTN11bit_2;
                    break;

                case string s when s.StartsWith("19"):
                    req.Protocol.Connector.SendData(RequestMessageGenerator.Command_AT_CAF_1_PROTOCOL);
                    req.regexForReceivedData = RequestMessageGenerator.regexSTN11bit_2;
                    req.Protocol.Connector.SendData(RequestMessageGenerator.Command_AT_CRA_PROTOCOL + "6+");
                    
                    break;
                // "22F790" is tested before "2242", so a request containing both takes this
                // branch.
                case string s when s.Contains("22F790"):
                    req.Protocol.Connector.SendData(RequestMessageGenerator.Command_AT_CAF_1_PROTOCOL);
                    req.regexForReceivedData = RequestMessageGenerator.regexSTN11bit_2;
                    break;

                // Auto formatting is off and adaptive timing is set, but the regex is still the
                // 11-bit one.
                case string s when s.Contains("2242"):
                    req.Protocol.Connector.SendData(RequestMessageGenerator.Command_AT_CAF_0_PROTOCOL);
                    req.Protocol.Connector.SendData(RequestMessageGenerator.Command_AT_AT1_PROTOCOL);
                    req.regexForReceivedData = RequestMessageGenerator.regexSTN11bit_2;
                    break;

                // These requests get ATCP95, which sets the CAN priority bits to 95. They are also
                // given the 29-bit regex, although this helper is for 11-bit requests.
                case string s when
                    s.Contains("F8010D") ||
                    s.Contains("F8011300") ||
                    s.Contains("F801130C") ||
                    s.Contains("F801130E") ||
                    s.Contains("F8011440") ||
                    s.Contains("F8011452") ||
                    s.Contains("F8011454") ||
                    s.Contains("F8011806") ||
                    s.Contains("F8011A02") ||
                    s.Contains("F8011A06") ||
                    s.Contains("F8011A06") ||
                    s.Contains("F8011C01") ||
                    s.Contains("F8011C07") ||
                    s.Contains("F8011F8000") ||
                    s.Contains("F8011F0D36"):

                    req.Protocol.Connector.SendData(RequestMessageGenerator.Command_AT_AL_ALLOW_LONG_RESPONSES_PROTOCOL);
                    req.Protocol.Connector.SendData("ATCP95");
                    req.Protocol.Connector.SendData(RequestMessageGenerator.Command_AT_AT1_PROTOCOL);
                    req.Protocol.Connector.SendData(RequestMessageGenerator.Command_AT_CAF_0_PROTOCOL);
                    req.regexForReceivedData = RequestMessageGenerator.regexSTN29bit_2;
                    break;

                // No regex is assigned here, so regexForReceivedData keeps whatever value it
                // already had.
                case string s when s.Contains("F8012203E814") || s.Contains("F8012203EC14"):
                    req.Protocol.Connector.SendData(RequestMessageGenerator.Command_AT_AL_ALLOW_LONG_RESPONSES_PROTOCOL);
                    req.Protocol.Connector.SendData(RequestMessageGenerator.Command_AT_AT1_PROTOCOL);
                    req.Protocol.Connector.SendData(RequestMessageGenerator.Command_AT_CAF_1_PROTOCOL);
                    break;
                // Any request not matched above gets long responses with auto formatting off, and
                // its regex is left unchanged.
                default:
                    req.Protocol.Connector.SendData(RequestMessageGenerator.Command_AT_AL_ALLOW_LONG_RESPONSES_PROTOCOL);
                    req.Protocol.Connector.SendData(RequestMessageGenerator.Command_AT_CAF_0_PROTOCOL);
                    break;
            }
        }
    }
}
