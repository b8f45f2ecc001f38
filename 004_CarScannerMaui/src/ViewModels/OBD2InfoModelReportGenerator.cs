/*
 * Gathers a diagnostic report from the vehicle through the shared data reader. The method first
 * sends a mode-support query and tries a VIN query per standard header, then walks the
 * supported-PID ranges to learn which codes the ECU answers. It intersects those codes with the
 * active PIDs in LiveDataPIDModel, clones each match once per supported ECU header, and sends the
 * clones one by one, turning each normal answer into an InformationItem. Answers arrive through an
 * EventBus subscription and per-request callbacks that complete TaskCompletionSource objects, and
 * cancellation is checked between steps.
 */
using CarScannerMaui.Common;
using CarScannerMaui.OBD2;
using CarScannerMaui.OBD2.PIDS;
using CarScannerMaui.OBD2Commands;
using System.Runtime.CompilerServices;
using static CarScannerMaui.IssueReporting.IssueReportService;

namespace CarScannerMaui.ViewModels
{
    class OBD2InfoModelReportGenerator
    {
        /// <summary>
        /// Returns report rows keyed by each request's additionParam; the cancellation checks
        /// return the dictionary as filled so far, which is empty before the per-PID phase.
        /// </summary>
        public async Task<Dictionary<string, List<InformationItem>>> GetMode01AndMode09Data(string[] obdHeaders, CancellationTokenSource cts)
        {
            Dictionary<string, List<InformationItem>> result = new Dictionary<string, List<InformationItem>>();

            // Latest answer text per request name, written by the event handler below; the indexer
            // overwrites, so a repeated name keeps only its last answer.
            Dictionary<string, string> responseData = new Dictionary<string, string>();
            ResponseReceivedDelegate responseReceived = (OBDRequest sender, string e) =>
            {
                string data = JsonHelper.DeserializeFromJson(e)["response"];
                responseData[sender.obdRequestName] = data;
            };

            EventBus.Instance.Subscribe<ResponseReceivedEvent>(async (responseEvent) =>
            {
                responseReceived(responseEvent.Request, responseEvent.Response);
            });

            try
            {
                var dummyReq1 = OBD_PIDS.PID0100;
                dummyReq1.obdRequestName = "ModeSupport";

                await ActiveDataReader.ExecuteOBDCommandAsync(dummyReq1, cts.Token);

                if (cts.Token.IsCancellationRequested) return result;


                await Task.Delay(1500);

                // Tries a VIN query against each standard header in turn and stops at the first
                // header whose stored answer is a normal response. Headers with no stored answer
                // or another response state are skipped. Putting the header in the name keeps
                // answers from different headers under separate keys.
                foreach (var header in ECUHeader.GetStandardHeaders(EcuEnum.SaeBecm))
                {
                    var dummyReq2 = OBD_PIDS.PID0902;
                    dummyReq2.obdRequestName = $"00VIN:{header.sendHeader}";

                    await ActiveDataReader.ExecuteOBDCommandAsync(dummyReq2, cts.Token);

                    // Reads whatever the event handler stored under this name by the time the
                    // command await returns; a missing key counts as an empty answer.
                    string data = responseData.ContainsKey(dummyReq2.obdRequestName) ? responseData[dummyReq2.obdRequestName] : "";

                    if (string.IsNullOrWhiteSpace(data) || 
                        OBDResponseProcessor.DetectOBDResponseState(data, true, out string? responseVin) is not OBDStateResult.NormalResponse)
                    {
                        continue;
                    }

                    break;
                }

                if (cts.Token.IsCancellationRequested) return result;

                #region Get first PID modeSupport

                string pidNum;
                Dictionary<string, string> dictAllowedPidCodes = new Dictionary<string, string>();
                List<string> pidCodes = new List<string>();
                bool hasNextMode = false;

                // Range discovery starts at "00". The callback rewrites pidNum, and the while
                // condition sees that change because the lambda captures the local variable.
                pidNum = "00";

                while (pidNum != null && pidNum != string.Empty)
                {
                    var requestTask = new TaskCompletionSource<bool>();

                    ResponseReceivedDelegate actionSupportedPids = (sender, data) =>
                    {
                        // Reset first so the loop stops unless this answer points to a further
                        // range.
                        pidNum = string.Empty;

                        // The dictionary is cleared only on the first answer, so after the loop it
                        // holds the codes from every range decoded.
                        if (!hasNextMode) dictAllowedPidCodes.Clear();
                        
                        var decoder = OBDCommand.DecodeResult(sender.obdCommand.cmd, data);

                        if (decoder.Succeed && decoder.Result is not null)
                        {
                            PID_SupportedPids pid = (PID_SupportedPids)decoder.Result;

                            string query = OBDCommand.ParseResult(data);

                            pidCodes = OBD2CommandsService.HexConvertBitsToStringCodes(query);

                            foreach (var item in pid.Value as List<string>)
                            {
                                // Each decoded code is stored under the entry just before it in
                                // pidCodes, so the code must not be the first entry;
                                // Dictionary.Add throws if the same key comes up again in a later
                                // range.
                                dictAllowedPidCodes.Add(pidCodes[pidCodes.IndexOf(item) - 1], item);
                            }

                            // When the last listed code is "20", the next pass queries range "20",
                            // and hasNextMode keeps later answers from clearing earlier codes.
                            if (pidCodes[pidCodes.Count - 1] == "20")
                            {
                                pidNum = "20";
                                hasNextMode = true;
                            }
                        }

                        requestTask.SetResult(true);
                    };

                    // Uses obdHeaders[0] as the header, so obdHeaders needs at least one element;
                    // the 3500 ms total timeout matches the wait below.
                    var dummyRequest1 = new OBDRequest(pidNum, pidNum, 5000, 2, TypeOfData.VERYCUSTOM, priority: 10)
                    {
                        headers = obdHeaders[0],
                        supportedHeaders = obdHeaders,
                        showError = false,
                        showLongLoading = false,
                        OnSuccessOBDAction = actionSupportedPids,
                        TotalExecutionTimeout = 3500
                    };

                    await ActiveDataReader.ExecuteOBDCommandAsync(dummyRequest1, cts.Token);

                    // Waits at most 3.5 seconds for the callback; a timeout ends range discovery
                    // and keeps the codes gathered so far.
                    var completed = await Task.WhenAny(requestTask.Task, Task.Delay(3500));

                    // unsubscribe from OnOBDAction and then continue
                    dummyRequest1.OnSuccessOBDAction = null;

                    if (completed != requestTask.Task) break;

                    if (cts.Token.IsCancellationRequested) return result;
                }

                #endregion

                // ToList copies the shared active-PID list, so later changes to LiveDataPIDModel
                // do not disturb the enumerations below.
                var allPids = LiveDataPIDModel.PIDCollection.ToList();

                if (cts.Token.IsCancellationRequested) return result;

                var requestQueue = new List<OBDRequest>();

                // Add request PIDs
                var dictPIDsOBD2 = allPids.Where(x =>
                   x.OBDCommand is not null
                   && !x.IsSpecialPid
                   && !x.IsMode2
                   && !x.IsMode22
                   && !x.IsPIDSupportQuery
                   && dictAllowedPidCodes.TryGetValue(x.PID_shortname, out var supportedCode)
                   && string.Equals(x.PIDToQuery, supportedCode, StringComparison.OrdinalIgnoreCase)
                ).ToList();

                // Special PIDs are queued without the support check applied to standard PIDs
                // above. That check requires a command, excludes mode 2, mode 22 and support-query
                // PIDs, and needs the short name to be a discovered key whose code equals
                // PIDToQuery ignoring case.
                var dictPIDsSpecial = allPids.Where(x => x.IsSpecialPid).ToList();

                foreach (var item in dictPIDsOBD2.Concat(dictPIDsSpecial))
                {
                    var request = item.getOBDRequest(SharedData.maxMinType);

                    // The name prefix is a byte taken from the command's first character minus
                    // 0x40, followed by the bytes parsed from the command text after its first two
                    // characters. The callback later splits the name at ':' to recover this
                    // prefix.
                    var operationMode = (byte)(request.obdCommand.cmd[0] - 0x40);
                    var messageFirstOutputBytes = Utility.HexFormatter.ToHexString([operationMode, .. Utility.HexFormatter.ParseHex(request.obdCommand.cmd.AsSpan(2))]);

                    request.supportedHeaders = obdHeaders;

                    // One clone per supported ECU header, named prefix:sendHeader, so each ECU is
                    // queried and reported separately; only the clones are sent.
                    foreach (var header in ECUHeader.GetSupportedOBDECUHeaders(obdHeaders))
                    {
                        var newRequest = request.Clone();

                        newRequest.obdRequestName = $"{messageFirstOutputBytes}:{header.sendHeader}";

                        requestQueue.Add(newRequest);
                    }
                }

                // Requests go out one at a time; each waits up to 5 seconds for its callback, and
                // a timeout moves on without adding a row.
                foreach (var request in requestQueue)
                {
                    if (cts.Token.IsCancellationRequested) return result;

                    var requestTask = new TaskCompletionSource<bool>();
                    int timeoutMs = 5000;

                    // Rows are built only for normal responses, but SetResult runs for every
                    // response state, so the loop never waits out the full timeout once an answer
                    // arrives.
                    request.OnSuccessOBDAction = (OBDRequest dummyReq2, string dataResult) =>
                    {
                        var responseDataResult = JsonHelper.DeserializeFromJson(dataResult)["response"];

                        if (OBDResponseProcessor.DetectOBDResponseState(responseDataResult, true, out string? res) == OBDStateResult.NormalResponse)
                        {
                            // Example: "4100:7E8" gives modeName "4100" and modeSelect "00";
                            // without a colon, "0100" gives "01" and "00".
                            int headerIndex = dummyReq2.obdRequestName.IndexOf(':');
                            string modeName, modeSelect;
                            InformationItem informationData;

                            if (headerIndex >= 0)
                            {
                                modeName = dummyReq2.obdRequestName[..headerIndex];
                                modeSelect = dummyReq2.obdRequestName.Substring(2, 2);
                            }
                            else
                            {
                                modeName = dummyReq2.obdRequestName.Substring(0, 2);
                                modeSelect = dummyReq2.obdRequestName.Substring(2, 2);
                            }

                            
                            if (modeName == "00") // Mode select
                            {
                                // Shows PID = 0100, Header = Raw Data
                                informationData = new InformationItem()
                                {
                                    Title = $"Mode {modeSelect}",
                                    Value = modeSelect,
                                    RawData = dummyReq2.cmdResponseRaw,
                                    PID = dummyReq2.obdCommand.cmd.Substring(2, dummyReq2.obdCommand.cmd.Length - 2),
                                    Header = dummyReq2.sendHeader
                                };

                                informationData.Decode();
                            }
                            else // Mode 01 and Mode 09
                            {
                                // Some devices may include a mode select byte 41/49.  Omit that if present.
                                // Shows PID = value without mode select / service 01, Header = In PID name suffix, Raw Data = data without the mode select byte
                                bool dataStartsWithModeSelect = dummyReq2.cmdResponseRaw.Length >= 2 &&
                                    Utility.HexFormatter.BytesToUpperHex(dummyReq2.cmdResponseRaw.AsSpan(0, 2)) is "0041" or "0049";
                                byte[] data = dataStartsWithModeSelect ? dummyReq2.cmdResponseRaw.AsSpan(2).ToArray() : dummyReq2.cmdResponseRaw;

                                informationData = new InformationItem()
                                {
                                    Title = dummyReq2.obdRequestName + ":" + dummyReq2.obdCommand.description,
                                    Value = dummyReq2.cmdResponseFormatted,
                                    RawData = data,
                                    PID = dummyReq2.obdCommand.cmd.Length > 2
                                        ? dummyReq2.obdCommand.cmd.Substring(2, dummyReq2.obdCommand.cmd.Length - 2)
                                        : dummyReq2.obdCommand.cmd,
                                    Header = dummyReq2.sendHeader
                                };

                                informationData.Decode();

                                // record problematic message to log for Issue reporting
                                if (dummyReq2.cmdResponseFormatted.StartsWith("7FXX"))
                                {
                                    string messageFirstOutputBytes;
                                    if (dummyReq2.obdCommand.description == "Supported PIDs")
                                    {
                                        // Logged bytes are 66 for "Supported PIDs" or 65
                                        // otherwise, then the first two raw bytes read as hex text
                                        // plus 128 cut to a byte, then every raw byte.
                                        messageFirstOutputBytes = Utility.HexFormatter.ToHexString([66, (byte)(ushort.Parse(dummyReq2.cmdResponseRaw[0..2], System.Globalization.NumberStyles.HexNumber) + 128), .. dummyReq2.cmdResponseRaw.AsSpan()]);
                                    }
                                    else
                                    {
                                        messageFirstOutputBytes = Utility.HexFormatter.ToHexString([65, (byte)(ushort.Parse(dummyReq2.cmdResponseRaw[0..2], System.Globalization.NumberStyles.HexNumber) + 128), .. dummyReq2.cmdResponseRaw.AsSpan()]);
                                    }

                                    // Keyed by the last three characters of the request name, so
                                    // "…:7E8" gives "7E8", and stamped with local time as
                                    // HH:mm:ss.
                                    ResetNoResponsePIDOBD2Model.AddRecord(
                                        dummyReq2.obdRequestName.Substring(dummyReq2.obdRequestName.Length - 3, 3),
                                        TimeOnly.FromDateTime(DateTime.Now).ToString("HH:mm:ss"),
                                        messageFirstOutputBytes);
                                }
                            }

                            // The first row for a key creates its list; later rows append in send
                            // order.
                            if (result.TryGetValue(dummyReq2.additionParam, out List<InformationItem>? value))
                            {
                                value.Add(informationData);
                            }
                            else
                            {
                                result.Add(dummyReq2.additionParam, [informationData]);
                            }
                        }

                        requestTask.SetResult(true);
                    };

                    await ActiveDataReader.ExecuteOBDCommandAsync(request, cts.Token);

                    var timeoutTask = Task.Delay(timeoutMs);

                    var completed = await Task.WhenAny(requestTask.Task, timeoutTask);

                    if (cts.Token.IsCancellationRequested) return result;
                }

                return result;
            }
            finally
            {
                // Unsubscribe for ResponseReceivedEvent runs on every exit path, including the
                // cancellation returns and exceptions.
                EventBus.Instance.Unsubscribe<ResponseReceivedEvent>();
            }
        }
    }
}
