/*
 * Builds a node manager health report by sending a fixed series of diagnostic requests and writing
 * colour-coded text into a rich text box proxy, with short error notes going to a separate log
 * text box. ExecuteReport runs the sections in a fixed order, and the first section's result
 * decides whether limiting policy IDs or total power budgets come next. Sections reach the device
 * in two ways: typed requests sent on MeDiag.Channel, or MeDiag.SMBusCommand_* helpers that return
 * integer result codes and fill ref parameters. Most failures are written inline and end only
 * their own section. A ReportsException ends the whole report, and ExecuteReport writes its
 * message to the log.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Common;
using Common.Communication;
using Common.Communication.Diagnostic;

namespace BELBERIA.Reports
{
    /// <summary>
    /// Report that gathers node manager state, power, throttling, PSU, PECI and PTU data into one
    /// colour-coded text view; it keeps no state between calls except the identity set in the
    /// constructor.
    /// </summary>
    class NMStateCheck : Report
    {
        /// <summary>
        /// Sets the identifying values for this report: an id taken from ReportsId, a display name
        /// and a short name.
        /// </summary>
        public NMStateCheck()
        {
            Id = ReportsId.NM_STATE_CHECK;
            Name = "Node Manager State Check";
            ShortName = "Nm";
        }

        /// <summary>
        /// Runs every section against the same two text boxes in a fixed order. The boolean from
        /// GetNmStatePart picks limiting policies when NM is enabled and power budgets otherwise.
        /// Every return path inside the try yields an empty byte array. Only ReportsException is
        /// caught here. Other exceptions thrown by the sections, such as the MeDiagException in
        /// GetThrottleDetails, leave this method.
        /// </summary>
        public override byte[] ExecuteReport(RichTextBoxProxy richTextBox, TextBox txtLog)
        {
            try
            {
                // Resets the colour so the first appended line does not inherit whatever colour
                // the proxy was left with.
                richTextBox.SelectionColor = Color.Black;
                // GetNmStatePart throws ReportsException when the state request fails or returns a
                // non-success status, so none of the later sections run in that case.
                bool nmEnabled = GetNmStatePart(richTextBox, txtLog);
                if (nmEnabled)
                {
                    LimitingPolicyIdPart(richTextBox, txtLog);
                }
                else
                {
                    TotalPowerBudget(richTextBox, txtLog);
                }
                // The sections from here on run whatever the NM state. Each one sets its own
                // colours before appending, so their order only changes where their text appears
                // in the report.
                PtStatePart(richTextBox, txtLog);
                GetThrottleDetails(richTextBox, txtLog);
                CheckActivePolicies(richTextBox, txtLog);
                PowerStatistics(richTextBox, txtLog);
                GetNmStatusMonitorPart(richTextBox, txtLog);
                GetMsPmbusExtPluginDataPart(richTextBox, txtLog);
                HostCommunicationPart(richTextBox, txtLog);
                // GetSMARTCLSTStatsnPart throws ReportsException on a -1 result code. That skips
                // the PECI plugin, PTU, CPU compatibility and performance limit sections below it,
                // as well as the highlighting.
                GetSMARTCLSTStatsnPart(richTextBox, txtLog);
                GetMsPeciPluginDataPart(richTextBox, txtLog);
                PartReportPtuStats(richTextBox, txtLog);
                CheckCpuCompatibilityWithNm(richTextBox, txtLog);
                GetPerformanceLimitingReasons(richTextBox, txtLog);
                // Runs after every section has appended its text, so it works on the complete
                // report.
                HighlightReportLines(richTextBox);
                return new byte[0];
            }
            catch (ReportsException ex)
            {
                // The exception message goes only to the log box; whatever the sections wrote to
                // the report before the throw stays in place.
                txtLog.AppendText(ex.Message);
                txtLog.ScrollToCaret();
                return new byte[0];
            }
        }

        /// <summary>
        /// Sends the same raw PECI frame to up to eight CPU IDs and collects the successful
        /// replies. Only after the loop ends does it decode bit 3 of each reply's fifth data byte,
        /// printing a red line for each CPU where that bit is set. CPUs whose bit is clear produce
        /// no output at all.
        /// </summary>
        private void CheckCpuCompatibilityWithNm(RichTextBoxProxy richTextBox, TextBox txtLog)
        {
            // Loop counter and target ID at once; the loop covers IDs 48 through 55, which is at
            // most eight requests.
            byte cpuId = 48;
            List<SendRAWPECIResponse> sendRawPeciResponses = new List<SendRAWPECIResponse>();
            while (cpuId < 56)
            {
                // Every request carries an identical five-byte frame and expects a five-byte
                // reply; only CpuID changes between iterations.
                SendRAWPECIRequest request = new SendRAWPECIRequest()
                {
                    CpuID = cpuId,
                    Interface = 0,
                    WriteLength = 5,
                    ReadLength = 5,
                    FrameData = new byte[] {0xE1, 0x00, 0x94, 0x30, 0x1F}
                };
                SendRAWPECIResponse response = (SendRAWPECIResponse)MeDiag.Channel.SendRequest(request);
                // A failed status either ends collection quietly or abandons the whole check; a
                // successful one is stored for decoding.
                if (response.Status != DiagnosticResponseStatus.Success)
                {
                    // InvalidModuleSubModule is taken as the end of the CPU list: the loop stops,
                    // and the replies collected so far are still decoded below.
                    if (response.Status == DiagnosticResponseStatus.InvalidModuleSubModule)
                    {
                        break;
                    }

                    // Any other failure prints the status name in red and returns at once, so no
                    // compatibility lines are printed, even for CPUs that replied before it.
                    string error = string.Format("\nCouldn't get Send Raw PECI response, status: {0}\n", Enum.GetName(typeof(DiagnosticResponseStatus), response.Status));
                    richTextBox.SelectionColor = Color.Red;
                    richTextBox.AppendText(error);
                    txtLog.AppendText("Error with sending Diagnostic command.\r\n");
                    return;
                }

                sendRawPeciResponses.Add(response);
                cpuId++;
            }

            // Counts replies in the order they were collected, so CPU0 in the output is the reply
            // for ID 48, CPU1 the reply for ID 49, and so on.
            int index = 0;
            foreach (SendRAWPECIResponse cpuResponse in sendRawPeciResponses)
            {
                // Isolates bit 3 of the fifth byte. With FrameData[4] = 0x08, (0x08 >> 3) & 1 = 1
                // and the CPU is reported. With 0x17 (binary 10111), 0x17 >> 3 = 2 and 2 & 1 = 0,
                // so nothing is printed.
                int nmCapability = ((cpuResponse.FrameData[4] >> 3) & 1);
                if (nmCapability == 1)
                {
                    string error = string.Format("\nCPU{0} is not compatible with Node Manager!", index);
                    richTextBox.SelectionColor = Color.Red;
                    richTextBox.AppendText(error);
                }

                index++;
            }
        }

        /// <summary>
        /// Reads per-source throttling details and prints the sticky bit, timestamp, maximum
        /// throttling, decoded source and duration for each source. It runs only on the four server
        /// segments listed and returns silently on any other segment. Whether the Fast NM Limiting
        /// source is queried depends on an FMM statistics request made first.
        /// </summary>
        private void GetThrottleDetails(RichTextBoxProxy richTextBox, TextBox txtLog)
        {
            if (!(MeDiag.Platform.PlatformType.ServerSegment == ServerSegment.ML_PLATFORM ||
                  MeDiag.Platform.PlatformType.ServerSegment == ServerSegment.ML_PLATFORM_2U ||
                  MeDiag.Platform.PlatformType.ServerSegment == ServerSegment.MC_PLATFORM ||
                  MeDiag.Platform.PlatformType.ServerSegment == ServerSegment.HW_ACCELERATOR_PLATFORM))
            {
                return;
            }

            // Pairs each throttling source with its printed label. The key is sent as the
            // request's source byte and also picks the Source decoding in the switch below.
            Dictionary<GetThrottlingDetailsDataRequest.ThrottlingSource, string> throttlingSources =
                new Dictionary<GetThrottlingDetailsDataRequest.ThrottlingSource, string>
                {
                    {GetThrottlingDetailsDataRequest.ThrottlingSource.EntirePlatformDomain, "Entire Platform Domain"},
                    {GetThrottlingDetailsDataRequest.ThrottlingSource.CpuSubsystemDomain, "CPU subsystem Domain"},
                    {GetThrottlingDetailsDataRequest.ThrottlingSource.MemorySubsystemDomain, "Memory subsystem Domain"},
                    {GetThrottlingDetailsDataRequest.ThrottlingSource.HwProtectionDomain, "HW Protection Domain"},
                    {GetThrottlingDetailsDataRequest.ThrottlingSource.HighPowerIOSubsystemDomain, "High Power I/O subsystem  Domain"},
                    {GetThrottlingDetailsDataRequest.ThrottlingSource.SmartAndClst, "SMART & CLST"},
                    {GetThrottlingDetailsDataRequest.ThrottlingSource.FailureAction, "Failure Action"},
                    {GetThrottlingDetailsDataRequest.ThrottlingSource.FastNmLimiting, "Fast NM Limiting"},
                };

            // Both start as null. A null response later means either the FMM statistics request
            // could not be built or it was never sent.
            FmmGetStatistics request = null;
            FmmGetStatisticsResponse response = null;
            try
            {
                // The constructor itself can throw MeDiagException. The catch then prints a note
                // with no trailing newline and leaves request null, so no FMM request is sent.
                request = new FmmGetStatistics();
            }
            catch (MeDiagException)
            {
                richTextBox.SelectionColor = Color.Black;
                var stringToPrint = "FMM is not supported";
                richTextBox.AppendText(stringToPrint);
            }

            if (request != null)
            {
                // Sent only when construction succeeded. Its status is never printed; it only
                // gates the Fast NM Limiting query and its source decoding.
                response = (FmmGetStatisticsResponse)MeDiag.Channel.SendRequest(request);
            }

            foreach (KeyValuePair<GetThrottlingDetailsDataRequest.ThrottlingSource, string> kvp in  throttlingSources)
            {
                // && binds tighter than ||, so this reads (FMM response present and successful) ||
                // (source is not FastNmLimiting). Every other source is always queried;
                // FastNmLimiting is queried only after a successful FMM statistics response.
                if (response != null && response.Status == DiagnosticResponseStatus.Success ||
                    kvp.Key != GetThrottlingDetailsDataRequest.ThrottlingSource.FastNmLimiting)
                {
                    // Flags stays 0 for every source; only the source selector byte changes from
                    // one request to the next.
                    GetThrottlingDetailsDataRequest throttlingDetailsRequest = new GetThrottlingDetailsDataRequest()
                    {
                        ThrottlingSourceSelection = (byte)kvp.Key,
                        Flags = 0,
                    };
                    var throttlingResponse =
                    (GetThrottlingDetailsDataResponse)MeDiag.Channel.SendRequest(throttlingDetailsRequest);
                    // A failed source is reported in both outputs with its enum name and status.
                    // The loop then continues with the next source instead of returning.
                    if (throttlingResponse.Status != DiagnosticResponseStatus.Success)
                    {
                        richTextBox.SelectionColor = Color.Black;
                        string error = string.Format("\nCouldn’t get throttling data for source ‘{0}’ by {1} with response status: {2}",
                            kvp.Key, throttlingResponse.Name, Enum.GetName(typeof(DiagnosticResponseStatus), throttlingResponse.Status));
                        richTextBox.AppendText(error);
                        txtLog.AppendText(error);
                    }
                    else
                    {

                        // The sticky activation line is independent of the timestamp check, so a
                        // source can show this line alone.
                        if (throttlingResponse.StickyActivationBit)
                        {
                            richTextBox.SelectionColor = Color.Green;
                            richTextBox.AppendText(string.Format("\nThrottling source [{0}]: sticky activation bit is set\n", kvp.Value));
                        }

                        // A zero timestamp suppresses every detail line for the source, including
                        // the source decoding and the duration.
                        if (throttlingResponse.TimeStamp > 0)
                        {
                            richTextBox.SelectionColor = Color.Green;
                            richTextBox.AppendText(string.Format("\nThrottling source [{0}]:\n", kvp.Value));
                            richTextBox.SelectionColor = Color.Green;
                            // TimeStamp is a count of seconds added to a fixed base instant. A
                            // value of 86400 shows exactly one day after that base. The DateTime
                            // is created without a Kind, so no time zone conversion happens.
                            richTextBox.AppendText(string.Format("Timestamp: {0}\n",
                            (new DateTime(1970, 1, 1, 0, 0, 0).AddSeconds(throttlingResponse.TimeStamp))));
                            richTextBox.SelectionColor = Color.Green;
                            richTextBox.AppendText(string.Format("Max Throttling: {0}%\n", throttlingResponse.MaxThrottling));

                            // Decodes the numeric Source differently for each throttling source
                            // kind. Every key in the dictionary above has a case here.
                            switch (kvp.Key)
                            {
                                case GetThrottlingDetailsDataRequest.ThrottlingSource.EntirePlatformDomain:
                                case GetThrottlingDetailsDataRequest.ThrottlingSource.CpuSubsystemDomain:
                                case GetThrottlingDetailsDataRequest.ThrottlingSource.MemorySubsystemDomain:
                                case GetThrottlingDetailsDataRequest.ThrottlingSource.HwProtectionDomain:
                                case GetThrottlingDetailsDataRequest.ThrottlingSource.HighPowerIOSubsystemDomain:
                                    richTextBox.SelectionColor = Color.Green;
                                    // The five domain sources show Source as a two-digit
                                    // upper-case hex policy ID: Source 10 prints "Policy ID = 0A".
                                    richTextBox.AppendText(string.Format("Source: [{0}]\n", "Policy ID = " + String.Format("{0:X2}", throttlingResponse.Source)));
                                    break;
                                case GetThrottlingDetailsDataRequest.ThrottlingSource.FastNmLimiting:
                                    richTextBox.SelectionColor = Color.Green;
                                    // For FastNmLimiting, Source is read as a mode: 0 and 1 have
                                    // names, and any other value is shown in red as Unknown with
                                    // its decimal value.
                                    if (response != null && response.Status == DiagnosticResponseStatus.Success)
                                    {
                                        switch (throttlingResponse.Source)
                                        {
                                            case 0:
                                                richTextBox.AppendText(string.Format("Source: [{0}]\n", "Go-to mode"));
                                                break;
                                            case 1:
                                                richTextBox.AppendText(string.Format("Source: [{0}]\n", "Interrupt mode"));
                                                break;
                                            default:
                                                richTextBox.SelectionColor = Color.Red;
                                                richTextBox.AppendText(string.Format("Source: [{0}]\n", "Unknown = " + throttlingResponse.Source));
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        richTextBox.AppendText(string.Format("Source: [{0}]\n", "Policy ID = " + String.Format("{0:X2}", throttlingResponse.Source)));
                                    }

                                    break;
                                case GetThrottlingDetailsDataRequest.ThrottlingSource.SmartAndClst:
                                    // SMART & CLST sources decode 0, 1 and 2 into warning or fault
                                    // names; any other value prints red with the raw number.
                                    switch (throttlingResponse.Source)
                                    {
                                        case 0:
                                            richTextBox.SelectionColor = Color.Green;
                                            richTextBox.AppendText(string.Format("Source: [{0}]\n", "OC Warning"));
                                            break;
                                        case 1:
                                            richTextBox.SelectionColor = Color.Green;
                                            richTextBox.AppendText(string.Format("Source: [{0}]\n", "OT Warning"));
                                            break;
                                        case 2:
                                            richTextBox.SelectionColor = Color.Green;
                                            richTextBox.AppendText(string.Format("Source: [{0}]\n", "UV Fault"));
                                            break;
                                        default:
                                            richTextBox.SelectionColor = Color.Red;
                                            richTextBox.AppendText(string.Format("Source: [{0}]\n", "Unknown = " + throttlingResponse.Source));
                                            break;
                                    }
                                    break;
                                case GetThrottlingDetailsDataRequest.ThrottlingSource.FailureAction:
                                    // Failure Action sources decode 0, 1 and 2 into failure
                                    // reasons; any other value prints red with the raw number.
                                    switch (throttlingResponse.Source)
                                    {
                                        case 0:
                                            richTextBox.SelectionColor = Color.Green;
                                            richTextBox.AppendText(string.Format("Source: [{0}]\n",
                                                "PECI over DMI failure"));
                                            break;
                                        case 1:
                                            richTextBox.SelectionColor = Color.Green;
                                            richTextBox.AppendText(string.Format("Source: [{0}]\n",
                                                "Missing reading policy trigger"));
                                            break;
                                        case 2:
                                            richTextBox.SelectionColor = Color.Green;
                                            richTextBox.AppendText(string.Format("Source: [{0}]\n",
                                                "Policy Shutdown"));
                                            break;
                                        default:
                                            richTextBox.SelectionColor = Color.Red;
                                            richTextBox.AppendText(string.Format("Source: [{0}]\n",
                                                "Unknown = " + throttlingResponse.Source));
                                            break;
                                    }

                                    break;
                                default:
                                    throw new MeDiagException("Invalid throttling source");
                            }


                            richTextBox.SelectionColor = Color.Green;
                            // Duration comes in tenths of a second and is divided as a float: a
                            // Duration of 25 prints "2.5s" and 30 prints "3s".
                            richTextBox.AppendText(string.Format("Duration: {0}s\n", (throttlingResponse.Duration / 10f)));
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Collects the activated policy IDs across every policy range and prints them on one green
        /// line, in both the report and the log. It uses the same platform segment filter as
        /// GetThrottleDetails. Nothing is printed when no policy bit is set.
        /// </summary>
        private void CheckActivePolicies(RichTextBoxProxy richTextBox, TextBox txtLog)
        {
            if (!(MeDiag.Platform.PlatformType.ServerSegment == ServerSegment.ML_PLATFORM ||
                  MeDiag.Platform.PlatformType.ServerSegment == ServerSegment.ML_PLATFORM_2U ||
                  MeDiag.Platform.PlatformType.ServerSegment == ServerSegment.MC_PLATFORM ||
                  MeDiag.Platform.PlatformType.ServerSegment == ServerSegment.HW_ACCELERATOR_PLATFORM))
            {
                return;
            }

            List<int> activePolicies = new List<int>();

            string message = "\nActivated policy ID(s): ";
            // Takes every value of PoliciesRanges in enum order. Each range carries a 32-bit map,
            // so IDs are offset by the range value times 32.
            Array ranges = Enum.GetValues(typeof(GetActivatedPolciesMapRequest.PoliciesRanges));
            foreach (GetActivatedPolciesMapRequest.PoliciesRanges range in ranges)
            {
                GetActivatedPolciesMapRequest request = new GetActivatedPolciesMapRequest
                {
                    PoliceRange = range
                };
                GetActivatedPoliciesMapResponse response =
                    (GetActivatedPoliciesMapResponse) MeDiag.Channel.SendRequest(request);

                if (response.Status == DiagnosticResponseStatus.UnsupportedCommand)
                {
                    // only one feature version of this request supported - break the check
                    break;
                }

                // A failure prints a red line naming the response and its status, then stops
                // querying further ranges. IDs gathered from earlier ranges are still printed
                // below.
                if (response.Status != DiagnosticResponseStatus.Success)
                {
                    message = string.Format("\nFailed to check activated policies, {0} response status: {1}\n", response.Name, Enum.GetName(typeof(DiagnosticResponseStatus), response.Status));
                    richTextBox.SelectionColor = Color.Red;
                    richTextBox.AppendText(message);
                    break;
                }

                // BitArray over a single int has exactly 32 bits, with bit i matching the
                // lowest-order bit i of the map.
                BitArray activatedPolicies = new BitArray(new[] {(int) response.ActivatedPoliciesMap});
                for (int i = 0; i < activatedPolicies.Count; i++)
                {
                    if (activatedPolicies.Get(i))
                    {
                        // Converts a bit position into a global policy ID. With a range value of 1
                        // and bit 3 set, the ID is 3 + 1*32 = 35.
                        activePolicies.Add((i + ((int) range*32)));
                    }
                }
            }

            // Two newlines end the list so the next section starts after a blank line.
            if (activePolicies.Any())
            {
                message = message + string.Join(", ", activePolicies.Select<int, string>(i => i.ToString())) +
                             Environment.NewLine + Environment.NewLine;
                richTextBox.SelectionColor = Color.Green;
                richTextBox.AppendText(message);
                txtLog.AppendText(message);
            }
        }

        /// <summary>
        /// Prints the PTU launch ability state with its MROMSPIBAR address, then every field of the
        /// PTU statistics response. All values are padded to the width of the longest statistics
        /// field name. Either request returning no response of the expected type throws
        /// ReportsException, which ends the whole report. The returned empty array is not used by
        /// ExecuteReport.
        /// </summary>
        private byte[] PartReportPtuStats(RichTextBoxProxy richTextBox, TextBox txtLog)
        {
            richTextBox.SelectionColor = Color.Blue;
            richTextBox.AppendText(Environment.NewLine + "PTU Statistics:" + Environment.NewLine);

            // The as-cast gives null when the channel returns nothing or a different response
            // type, and that case is treated as a send failure.
            NmPtuLaunchAbilityStateResponse ptuState =
                MeDiag.Channel.SendRequest(new NmPtuLaunchAbilityStateRequest()) as NmPtuLaunchAbilityStateResponse;
            if (ptuState == null)
            {
                throw new ReportsException("Error with sending NmPtuLaunchAbilityState command.\r\n");
            }

            // Both requests are sent before anything is printed, so the statistics response is
            // available for working out the column width.
            GetPtuStatisticsResponse stats =
                MeDiag.Channel.SendRequest(new GetPtuStatisticsRequest()) as GetPtuStatisticsResponse;
            if (stats == null)
            {
                throw new ReportsException("Error with sending GetPtuStatistics command.\r\n");
            }

            // the responses contains ValueFields with lengths that vary for some reason,
            // this part is to dynamically adjust for ValueFields with longer field names
            // we count the response fields and select the longest one, +1 extra character for whitespacing
            // so the other field names have padding corresponding to the longest one
            // if response has no fields, such as when command query completely fails, use the default values
            int currentMaxFieldChars = GetLongestNameCharCount(stats.ValueFields) + 1;

            // this is the output format base for dealing with PTU diagnostic command output,
            // it will differ depending on padding determined above
            string consoleOutputFormat = "{0,-" + currentMaxFieldChars + "}0x{1:X8}";

            // Example: if the longest statistics field name has 20 characters, the width is 21 and
            // the format becomes "{0,-21}0x{1:X8}", a left-aligned label followed by the value.
            if (ptuState.Status == DiagnosticResponseStatus.Success)
            {
                string ptuStateDesc = String.Empty;
                // PTU states 0 to 7 map to fixed descriptions, and any other value prints
                // "Unknown". The description is only printed when the request succeeded.
                switch (ptuState.PtuState)
                {
                    case 0:
                        ptuStateDesc = "Manufacture Opt-in";
                        break;
                    case 1:
                        ptuStateDesc = "BIOS Opt-in";
                        break;
                    case 2:
                        ptuStateDesc = "BMC Activate (Both NM and BMC phases)";
                        break;
                    case 3:
                        ptuStateDesc = "BIOS Activate";
                        break;
                    case 4:
                        ptuStateDesc = "OEM Empty Run";
                        break;
                    case 5:
                        ptuStateDesc = "ROM Launched";
                        break;
                    case 6:
                        ptuStateDesc = "Reserved";
                        break;
                    case 7:
                        ptuStateDesc = "BMC Activate (BMC phase only)";
                        break;
                    default:
                        ptuStateDesc = "Unknown";
                        break;
                }

                richTextBox.SelectionColor = Color.Green;

                // output for PTU state is formated differently first
                string ptuStateOutputFormat = "PTU State: {0," + currentMaxFieldChars + "}";
                // A positive width right-aligns the description within the same column width that
                // the labels below use.
                richTextBox.AppendText(string.Format(ptuStateOutputFormat, ptuStateDesc));
                richTextBox.AppendText(Environment.NewLine);

                richTextBox.SelectionColor = Color.Green;
                // The address is turned into hex text before formatting. Format strings have no
                // effect on string arguments, so the X8 in the format does nothing here and the
                // eight hex digits come from ToString("X8").
                richTextBox.AppendText(string.Format(consoleOutputFormat, "MROMSPIBAR:", ptuState.MROMSPIBARAddress.ToString("X8")));
                richTextBox.AppendText(Environment.NewLine);
            }
            else
            {
                richTextBox.SelectionColor = Color.Red;
                richTextBox.AppendText("Failed to retrieve PTU State" + Environment.NewLine);
                txtLog.AppendText("Error while sending NM PTU Launch ability State diagnostic command." + Environment.NewLine);
            }

            // Statistics are printed only on success. A failed PTU state does not stop them, and a
            // failed statistics request does not hide the PTU state.
            if (stats.Status == DiagnosticResponseStatus.Success)
            {
                foreach (Common.Communication.Frame.ValueField entry in stats.ValueFields)
                {
                    richTextBox.SelectionColor = Color.Green;
                    // The ValueField object itself is passed as the value, so the text after "0x"
                    // depends on how ValueField formats itself.
                    richTextBox.AppendText(string.Format(consoleOutputFormat, entry.Name + ":", entry));
                    richTextBox.AppendText(Environment.NewLine);
                }
            }
            else
            {
                richTextBox.SelectionColor = Color.Red;
                richTextBox.AppendText("Failed to retrieve PTU Statistics." + Environment.NewLine);
                txtLog.AppendText("Error while sending Get PTU Stats diagnostic command." + Environment.NewLine);
            }
            
            return new byte[0];
        }

        /// <summary>
        /// Returns the largest Name length among the fields, or 40 when there are none. Names
        /// "Count" and "LastError" give 9, and the caller adds 1 to get a width of 10.
        /// </summary>
        int GetLongestNameCharCount(IEnumerable<Common.Communication.Frame.ValueField> valueFields)
        {
            // returns the length of longest fieldname
            // so other results are aligned in console output
            return valueFields.Any()
            ? valueFields.Select(vf => vf.Name.Count()).Max()
            : 40;
        }

        /// <summary>
        /// Reads the PTAM state and turns it into the enabled flag that ExecuteReport uses to
        /// choose between the limiting policy and power budget sections. A missing response or any
        /// non-success status throws ReportsException. A successful response returns true unless
        /// PTAMState is zero.
        /// </summary>
        private bool GetNmStatePart(RichTextBoxProxy richTextBox, TextBox txtLog)
        {
            //Node Manager State       
            NMGetPTAMStateRequest request0 = new NMGetPTAMStateRequest();
            // The as-cast yields null for a missing or differently typed response, and that case
            // throws with the request's name in the message.
            NMGetPTAMStateResponse response0 = MeDiag.Channel.SendRequest(request0) as NMGetPTAMStateResponse;
            if (response0 == null)
            {
                throw new ReportsException(String.Format("Cannot get response for {0}.\r\n", request0.Name));
            }

            bool oldResponse = true;
            // CommandNotSupported is noted in the log first. Because it is not Success, the check
            // below still writes the status and throws.
            if (response0.Status == DiagnosticResponseStatus.CommandNotSupported)
            {
                txtLog.AppendText("Not supported Get PtamState diagnostic command.\r\n");
                oldResponse = false;
            }

            // Any status other than Success writes the status into the report without a trailing
            // newline and ends the report through ReportsException.
            if (response0.Status != DiagnosticResponseStatus.Success)
            {
                richTextBox.AppendText(string.Format("Collecting NM data failed. Diagnostic command response status: {0}", response0.Status));
                throw new ReportsException("Error with sending Diagnostic command.\r\n");
            }
            // Only a successful response reaches this point. A PTAMState of 0 prints the red
            // disabled line and returns false; any other value prints "NM Enabled" and returns
            // true.
            if (oldResponse && (response0.PTAMState == 0) ||
                !oldResponse)
            {
                richTextBox.SelectionColor = Color.Red;
                richTextBox.AppendText("Global NM Policy Control Disabled\n");
                return false;
            }
            else
            {
                richTextBox.SelectionColor = Color.Green;
                richTextBox.AppendText("NM Enabled\n");
                return true;
            }
        }

        private void LimitingPolicyIdPart(RichTextBoxProxy richTextBox, TextBox txtLog)
        {
            //Active Limiting Policy
            for (byte domainId = 0; domainId <= 4; domainId++)
            {
                // Domains 0 through 4 are queried in turn; id receives the limiting policy ID when
                // the helper returns 0.
                byte id = 0;
                StringBuilder limitingPolicyIdString = new StringBuilder("Limiting Policy: ");
                // Result codes: -1 ends the whole section after one red line, -2 means the domain
                // has no limiting policy, and 0 supplies the ID. Any other code prints just the
                // "Limiting Policy: " label in whatever colour was last set.
                int getLimitingPolicyIdResult = MeDiag.SMBusCommand_GetLimitingPolicyId(domainId, ref id);
                if (getLimitingPolicyIdResult == -1)
                {
                    richTextBox.SelectionColor = Color.Red;
                    richTextBox.AppendText(limitingPolicyIdString.ToString() + "Not supported diagnostic command GetLimitingPolicyId\n");
                    richTextBox.SelectionColor = Color.Red;
                    txtLog.AppendText("Error with sending Diagnostic command.\r\n");
                    txtLog.ScrollToCaret();
                    // Returning here skips every higher domain, so an unsupported command gives
                    // one error line rather than five.
                    return;
                }
                if (getLimitingPolicyIdResult == -2)
                {
                    richTextBox.SelectionColor = Color.Black;
                    // Example of the resulting line: "Limiting Policy: None, Domain: 3".
                    limitingPolicyIdString.Append("None, Domain: " + domainId);
                }
                else if (getLimitingPolicyIdResult == 0)
                {
                    richTextBox.SelectionColor = Color.Black;
                    limitingPolicyIdString.Append(id + ", Domain: " + domainId);
                }
                limitingPolicyIdString.AppendLine();
                richTextBox.AppendText(limitingPolicyIdString.ToString());
            }
        }

        private void TotalPowerBudget(RichTextBoxProxy richTextBox, TextBox txtLog)
        {
            //Total Power Budget
            for (byte domainId = 0; domainId <= 4; domainId++)
            {
                // The budget for each of domains 0 through 4 is written into this value when the
                // helper returns 0.
                ushort budget = 0;
                StringBuilder powerBudgetString = new StringBuilder("Power Budget ");
                // Result codes: -2 prints an unknown-budget line and stops, -1 logs a send error
                // and stops without touching the report, and 0 gives a budget. Any other code
                // prints only "Power Budget ".
                int getTotalPowerBudgetResult = MeDiag.SMBusCommand_GetTotalPowerBudget(domainId, ref budget);
                if (getTotalPowerBudgetResult == -2)
                {
                    powerBudgetString.Append(
                        "for Domains: Unknown. Not supported diagnostic command GetLimitingPolicyId\n");
                    richTextBox.SelectionColor = Color.Red;
                    richTextBox.AppendText(powerBudgetString.ToString());
                    txtLog.AppendText("Not supported GetTotalPowerBudget diagnostic command.\r\n");
                    txtLog.ScrollToCaret();
                    return;
                }
                if (getTotalPowerBudgetResult == -1)
                {
                    txtLog.AppendText("Error with sending Diagnostic command.\r\n");
                    txtLog.ScrollToCaret();
                    return;
                }
                if (getTotalPowerBudgetResult == 0)
                {
                    // A budget of 0 is shown as not set; otherwise the value follows the domain,
                    // as in "Power Budget for Domain: 2 = 350".
                    if (budget == 0)
                    {
                        richTextBox.SelectionColor = Color.Black;
                        powerBudgetString.Append("Not Set for Domain: " + domainId);
                    }
                    else
                    {
                        richTextBox.SelectionColor = Color.Black;
                        powerBudgetString.Append("for Domain: " + domainId + " = " + budget);
                    }
                }
                powerBudgetString.AppendLine();
                richTextBox.AppendText(powerBudgetString.ToString());
            }
        }


        private void PtStatePart(RichTextBoxProxy richTextBox, TextBox txtLog)
        {
            //Max p-state and t-state
            Byte maxPState = 0;
            // Filled by the first helper call, which passes 0 and selector 1 and returns the
            // maximum P-state and T-state.
            Byte maxTState = 0;
            int result = MeDiag.SMBusCommand_GetMaxPTState(0, 1, ref maxPState, ref maxTState);
            // Each of the two calls is checked on its own, and a failure of the first does not
            // skip the second. Any result other than -1 or -2, positive codes included, prints the
            // returned values.
            if (result == -2)
            {
                richTextBox.SelectionColor = Color.Red;
                richTextBox.AppendText("Not supported GetMaxPTState diagnostic command.\r\n");
                txtLog.AppendText("Not supported GetMaxPTState diagnostic command.\r\n");
                txtLog.ScrollToCaret();
            }
            if (result == -1)
            {
                richTextBox.SelectionColor = Color.Red;
                richTextBox.AppendText("Error with sending GetMaxPTState diagnostic command.\r\n");
                txtLog.AppendText("Error with sending Diagnostic command.\r\n");
                txtLog.ScrollToCaret();
            }
            if (result != -2 && result != -1)
            {
                richTextBox.SelectionColor = Color.Black;
                richTextBox.AppendText("PState = " + maxPState + "\n");
                richTextBox.AppendText("TState = " + maxTState + "\n");
            }
            byte enabledCores = 0;
            byte ignored = 0;
            // The same helper with selector 2 returns the enabled core count in its first ref
            // argument; the second ref argument is not printed.
            result = MeDiag.SMBusCommand_GetMaxPTState(0, 2, ref enabledCores, ref ignored);
            if (result == -2)
            {
                richTextBox.SelectionColor = Color.Red;
                richTextBox.AppendText("Not supported GetMaxPTState diagnostic command.\r\n");
                txtLog.AppendText("Not supported GetMaxPTState diagnostic command.\r\n");
                txtLog.ScrollToCaret();
            }
            if (result == -1)
            {
                richTextBox.SelectionColor = Color.Red;
                richTextBox.AppendText("Error with sending GetMaxPTState diagnostic command.\r\n");
                txtLog.AppendText("Error with sending Diagnostic command.\r\n");
                txtLog.ScrollToCaret();
            }
            if (result != -2 && result != -1)
            {
                richTextBox.SelectionColor = Color.Black;
                richTextBox.AppendText("Enabled Cores = " + enabledCores + "\n");
            }
        }

        private void PowerStatistics(RichTextBoxProxy richTextBox, TextBox txtLog)
        {
            // Collects input power statistics for domains 0 through 4 through GetNMStats with mode
            // 1 and prints minimum, maximum and average for each one. The locals are shared by all
            // five calls.
            byte reportingState = 0;
            ushort min = 0;
            ushort max = 0;
            ushort avg = 0;
            ushort current = 0;
            uint time4count = 0;
            uint time4reset = 0;
            richTextBox.AppendText("\n");
            //Average Power Stats
            for (byte domainId = 0; domainId <= 4; domainId++)
            {
                // Result codes -3, -2 and -1 each print one red line and end the whole section, so
                // later domains are skipped. Any other code goes on to the reporting state check.
                int result = MeDiag.SMBusCommand_GetNMStats(1, domainId, 0x00, ref current, ref min, ref max, ref avg, ref time4count, ref time4reset, ref reportingState);
                if (result == -3)
                {
                    richTextBox.SelectionColor = Color.Red;
                    richTextBox.AppendText("POWER STATS: Unknown. Diagnostic command Get NM Statistics returned error status: out of resources\r\n");
                    txtLog.AppendText("Error response after sending Get NM Statistics diagnostic command.\r\n");
                    txtLog.ScrollToCaret();
                    return;
                }
                if (result == -2)
                {
                    richTextBox.SelectionColor = Color.Red;
                    richTextBox.AppendText("POWER STATS: Unknown. Error sending Get NM Statistics diagnostic command.\r\n");
                    txtLog.AppendText("Error sending GetNMStats diagnostic command.\r\n");
                    txtLog.ScrollToCaret();
                    return;
                }
                if (result == -1)
                {
                    richTextBox.SelectionColor = Color.Red;
                    richTextBox.AppendText("POWER STATS: Unknown. Error sending Get NM Statistics diagnostic command.\r\n");
                    txtLog.AppendText("Error with sending Diagnostic command.\r\n");
                    txtLog.ScrollToCaret();
                    return;
                }
                // Bit 0x40 of reportingState decides whether measurements are running. A state of
                // 0x60 contains 0x40 and prints the three values; 0x20 does not and prints
                // "Measurements Suspended".
                if ((reportingState & 0x40) != 0)
                {
                    richTextBox.SelectionColor = Color.Green;
                    richTextBox.AppendText("POWER STATS: Input Power Domain " + domainId + " Minimum = " + min + "\n");
                    richTextBox.SelectionColor = Color.Green;
                    richTextBox.AppendText("POWER STATS: Input Power Domain " + domainId + " Maximum = " + max + "\n");
                    richTextBox.SelectionColor = Color.Green;
                    richTextBox.AppendText("POWER STATS: Input Power Domain " + domainId + " Average = " + avg + "\n");
                }
                else
                {
                    richTextBox.SelectionColor = Color.Red;
                    richTextBox.AppendText("POWER STATS: Measurements Suspended for Domain " + domainId + "\n");
                }
            }
        }

        private void GetNmStatusMonitorPart(RichTextBoxProxy richTextBox, TextBox txtLog)
        {
            //NM Capabilties
            ushort suppCap = 0;
            // Filled together with suppCap by the status monitor call; only suppCap is examined.
            byte supVer = 0;
            int result = MeDiag.SMBusCommand_GetNMStatusMonitor(0, 0, ref suppCap, ref supVer);
            // Only result 0 is decoded. Bits 0x02, 0x04 and 0x08 of the capability word stand for
            // policy interface, monitoring and power limiting.
            if (result == 0)
            {
                ushort caps = suppCap;
                // All three bits set gives a single green line. caps = 0x0E passes; caps = 0x0A
                // lacks 0x04, so only the monitoring line is printed below.
                if ((caps & 0x02) != 0 &&
                    (caps & 0x04) != 0 &&
                    (caps & 0x08) != 0)
                {
                    richTextBox.SelectionColor = Color.Green;
                    richTextBox.AppendText("NM Capabilities: ALL AVAILABLE\n");
                }
                else
                {
                    if ((caps & 0x02) == 0)
                    {
                        richTextBox.SelectionColor = Color.Red;
                        richTextBox.AppendText("NM Capabilities: Capability Policy Interface Not Availiable\n");
                    }
                    if ((caps & 0x04) == 0)
                    {
                        richTextBox.SelectionColor = Color.Red;
                        richTextBox.AppendText("NM Capabilities: Capability Monitoring Not Availiable\n");
                    }
                    if ((caps & 0x08) == 0)
                    {
                        richTextBox.SelectionColor = Color.Red;
                        richTextBox.AppendText("NM Capabilities: Capability Power Limiting Not Availiable\n");
                    }
                }
            }
            else
            {
                richTextBox.SelectionColor = Color.Red;
                richTextBox.AppendText("NM Capabilities: Unknown. Error sending GetNMStatusMonitor diagnostic command.\r\n");
                txtLog.AppendText("Error with sending Diagnostic command.\r\n");
                txtLog.ScrollToCaret();
            }
        }

        private void GetMsPmbusExtPluginDataPart(RichTextBoxProxy richTextBox, TextBox txtLog)
        {
            //PSU Status
            byte[] response = new byte[4];
            // Selector 0 returns the available-PSU bitmask in four bytes. Any non-zero result
            // prints an error, and the res == 0 block below is then skipped, ending the section.
            int res = MeDiag.SMBusCommand_GetMsPmbusExtPluginData(0, 0, ref response);
            if (res != 0)
                {
                    richTextBox.SelectionColor = Color.Red;
                    richTextBox.AppendText("PSU: Status Unknown. Error sending GetMsPmbusPluginData diagnostic command.\r\n");
                    txtLog.AppendText("Error with sending Diagnostic command.\r\n");
                    txtLog.ScrollToCaret();
                }
            if (res == 0)
            {
                // Assembles the four bytes little-endian: bytes {0x05, 0x00, 0x00, 0x00} give 5,
                // meaning PSUs 0 and 2 are available.
                uint availablePsus = (uint)response[0] | ((uint)response[1] << 8) | ((uint)response[2] << 16) | ((uint)response[3] << 24);
                // Selector 1 returns the online-PSU bitmask into the same buffer, overwriting the
                // availability bytes, which were already decoded above.
                res = MeDiag.SMBusCommand_GetMsPmbusExtPluginData(1, 0, ref response);
                // Code 133 and any other non-zero code both print an error and end the section,
                // since nothing can be checked without the online mask.
                if (res == 133)
                {
                    richTextBox.SelectionColor = Color.Red;
                    richTextBox.AppendText("PSU: Status Unknown. Error with Diagnostic Command GetMsPmbusPluginData: param is out of range.\r\n");
                    txtLog.AppendText("Error: Diagnostic command param is out of range.\r\n");
                    txtLog.ScrollToCaret();
                        return;
                }
                if (res != 0)
                {
                    richTextBox.SelectionColor = Color.Red;
                    richTextBox.AppendText("PSU: Status Unknown. Error sending GetMsPmbusPluginData diagnostic command.\r\n");
                    txtLog.AppendText("Error: sending GetMsPmbusPluginData diagnostic command.\r\n");
                    txtLog.ScrollToCaret();
                        return;
                }
                if (res == 0)
                {
                    uint onlinePsus = (uint)response[0] | ((uint)response[1] << 8) | ((uint)response[2] << 16) | ((uint)response[3] << 24);
                    // Only PSU IDs 0 to 7 are checked, so bits above bit 7 in either mask are
                    // ignored.
                    for (byte psuId = 0; psuId < 8; psuId++)
                    {
                        // PSUs whose availability bit is clear produce no line at all.
                        if ((availablePsus & ((long)1 << psuId)) == 0)
                        {
                            continue;
                        }
                        StringBuilder yellowWarnings = new StringBuilder();
                        StringBuilder redFailures = new StringBuilder();
                        // Only online PSUs have their status registers read. An available PSU that
                        // is not online keeps both builders empty and is printed as "Status: OK"
                        // below.
                        if ((onlinePsus & ((long)1 << psuId)) != 0)
                        {
                            // Each status read uses the PSU ID as its second argument. Code 133
                            // skips just this PSU without printing its status line; any other
                            // failure ends the whole section.
                            res = MeDiag.SMBusCommand_GetMsPmbusExtPluginData(2, psuId, ref response);
                            if (res == 133)
                            {
                                richTextBox.SelectionColor = Color.Red;
                                richTextBox.AppendText("PSU: Status Unknown. Error with Diagnostic Command GetMsPmbusPluginData: param is out of range.\r\n");
                                txtLog.AppendText("Error: Diagnostic command param is out of range.\r\n");
                                txtLog.ScrollToCaret();
                                continue;
                            }
                            if (res != 0)
                            {
                                richTextBox.SelectionColor = Color.Red;
                                richTextBox.AppendText("PSU: Status Unknown. Error sending GetMsPmbusPluginData diagnostic command.\r\n");
                                txtLog.AppendText("Error with sending Diagnostic command.\r\n");
                                txtLog.ScrollToCaret();
                                return;
                            }
                            byte statusInput = response[0];
                            // Input status bits 0x20, 0x02 and 0x01 are warnings, and 0x08 is a
                            // failure. A byte of 0x28 gives the VIN_UV warning and the
                            // unit-off-for-low-input-voltage failure.
                            if ((statusInput & 0x20) != 0)
                            {
                                yellowWarnings.Append("STATUS_INPUT_REG_VIN_UV_WARNING_BIT; ");
                            }
                            if ((statusInput & 0x02) != 0)
                            {
                                yellowWarnings.Append("STATUS_INPUT_REG_IIN_OC_WARNING_BIT; ");
                            }
                            if ((statusInput & 0x01) != 0)
                            {
                                yellowWarnings.Append("STATUS_INPUT_REG_PIN_OP_WARNING_BIT; ");
                            }
                            if ((statusInput & 0x08) != 0)
                            {
                                redFailures.Append("STATUS_INPUT_REG_UNIT_OFF_FOR_LOW_INPUT_VOLTAGE; ");
                            }

                            // Selector 3 reads the output status register. Its bits 0x20 and 0x01
                            // are warnings, and 0x80 and 0x02 are faults.
                            res = MeDiag.SMBusCommand_GetMsPmbusExtPluginData(3, psuId, ref response);
                            if (res == 133)
                            {
                                richTextBox.SelectionColor = Color.Red;
                                richTextBox.AppendText("PSU: Status Unknown. Error with Diagnostic Command GetMsPmbusPluginData: param is out of range.\r\n");
                                txtLog.AppendText("Error: Diagnostic command param is out of range.\r\n");
                                txtLog.ScrollToCaret();
                                continue;
                            }
                            if (res != 0)
                            {
                                richTextBox.SelectionColor = Color.Red;
                                richTextBox.AppendText("PSU: Status Unknown. Error sending GetMsPmbusPluginData diagnostic command.\r\n");
                                txtLog.AppendText("Error with sending Diagnostic command.\r\n");
                                txtLog.ScrollToCaret();
                                return;
                            }
                            byte statusOutput = response[0];
                            if ((statusOutput & 0x20) != 0)
                            {
                                yellowWarnings.Append("STATUS_IOUT_REG_IOUT_OC_WARNING; ");
                            }
                            if ((statusOutput & 0x01) != 0)
                            {
                                yellowWarnings.Append("STATUS_IOUT_REG_POUT_OP_WARNING; ");
                            }
                            if ((statusOutput & 0x80) != 0)
                            {
                                redFailures.Append("STATUS_IOUT_REG_IOUT_OC_FAULT; ");
                            }
                            if ((statusOutput & 0x02) != 0)
                            {
                                redFailures.Append("STATUS_IOUT_REG_POUT_OP_FAULT; ");
                            }

                            // Selector 5 is read before selector 4. The fan byte uses 0x20 and
                            // 0x10 for warnings and 0x80 and 0x40 for fan faults.
                            res = MeDiag.SMBusCommand_GetMsPmbusExtPluginData(5, psuId, ref response);
                            if (res == 133)
                            {
                                richTextBox.SelectionColor = Color.Red;
                                richTextBox.AppendText("PSU: Status Unknown. Error with Diagnostic Command GetMsPmbusPluginData: param is out of range.\r\n");
                                txtLog.AppendText("Error: Diagnostic command param is out of range.\r\n");
                                txtLog.ScrollToCaret();
                                continue;
                            }
                            if (res != 0)
                            {
                                richTextBox.SelectionColor = Color.Red;
                                richTextBox.AppendText("PSU: Status Unknown. Error sending GetMsPmbusPluginData diagnostic command.\r\n");
                                txtLog.AppendText("Error with sending Diagnostic command.\r\n");
                                txtLog.ScrollToCaret();
                                return;
                            }
                            byte statusFans = response[0];
                            if ((statusFans & 0x20) != 0)
                            {
                                yellowWarnings.Append("STATUS_FANS_1_2_REG_FAN_1_WARNING; ");
                            }
                            if ((statusFans & 0x10) != 0)
                            {
                                yellowWarnings.Append("STATUS_FANS_1_2_REG_FAN_2_WARNING; ");
                            }
                            if ((statusFans & 0x80) != 0)
                            {
                                redFailures.Append("STATUS_FANS_1_2_REG_FAN_1; ");
                            }
                            if ((statusFans & 0x40) != 0)
                            {
                                redFailures.Append("STATUS_FANS_1_2_REG_FAN_2; ");
                            }

                            // Selector 4 reads the temperature register, where 0x80 is the
                            // over-temperature fault and 0x40 the warning.
                            res = MeDiag.SMBusCommand_GetMsPmbusExtPluginData(4, psuId, ref response);
                            if (res == 133)
                            {
                                richTextBox.SelectionColor = Color.Red;
                                richTextBox.AppendText("PSU: Status Unknown. Error with Diagnostic Command GetMsPmbusPluginData: param is out of range.\r\n");
                                txtLog.AppendText("Error: Diagnostic command param is out of range.\r\n");
                                txtLog.ScrollToCaret();
                                continue;
                            }
                            if (res != 0)
                            {
                                richTextBox.SelectionColor = Color.Red;
                                richTextBox.AppendText("PSU: Status Unknown. Error sending GetMsPmbusPluginData diagnostic command.\r\n");
                                txtLog.AppendText("Error with sending Diagnostic command.\r\n");
                                txtLog.ScrollToCaret();
                                return;
                            }
                            byte statusTemperature = response[0];
                            if ((statusTemperature & 0x80) != 0)
                            {
                                redFailures.Append("STATUS_TEMPERATURE_REG_OT_FAULT; ");
                            }
                            if ((statusTemperature & 0x40) != 0)
                            {
                                yellowWarnings.Append("STATUS_TEMPERATURE_REG_OT_WARNING; ");
                            }
                        }
                        // A PSU with no warnings and no failures gets a single green OK line.
                        if (yellowWarnings.Length == 0 && redFailures.Length == 0)
                        {
                            richTextBox.SelectionColor = Color.Green;
                            richTextBox.AppendText("PSU " + psuId + " Status: OK\n");
                        }
                        else
                        {
                            // Warnings and failures go on separate bracketed lines, each listing
                            // its flag names separated by semicolons.
                            if (yellowWarnings.Length != 0)
                            {
                                richTextBox.SelectionColor = Color.Yellow;
                                richTextBox.AppendText("PSU " + psuId + " Status: [\n" + yellowWarnings.ToString() + "]\n");
                            }
                            if (redFailures.Length != 0)
                            {
                                richTextBox.SelectionColor = Color.Yellow;
                                richTextBox.AppendText("PSU " + psuId + " Status: [\n" + redFailures.ToString() + "]\n");
                            }
                        }
                    }
                }
            }
        }

        private void HostCommunicationPart(RichTextBoxProxy richTextBox, TextBox txtLog)
        {
            //Host Communication Status
            byte reportingStatus = 0;
            // These locals receive the GetNMStats outputs; only min is examined below.
            ushort min = 0;
            ushort max = 0;
            ushort avg = 0;
            ushort current = 0;
            uint time4count = 0;
            uint time4reset = 0;
            // Mode 0x1F, domain 0, and the returned min are used as a host communication failure
            // indicator.
            int result = MeDiag.SMBusCommand_GetNMStats(0x1F, 0, 0x00, ref current, ref min, ref max, ref avg, ref time4count, ref time4reset, ref reportingStatus);
            // Codes -4 to -1 each print their own red line, and -3 to -1 also log. Any code other
            // than these and 0 prints nothing.
            if (result == -4)
            {
                richTextBox.SelectionColor = Color.Red;
                richTextBox.AppendText("Host Communication: Unknown. Diagnostic command Get NM Statistics returned error status: not ready\r\n");
            }
            if (result == -3)
            {
                richTextBox.SelectionColor = Color.Red;
                richTextBox.AppendText("Host Communication: Unknown. Diagnostic command Get NM Statistics returned error status: out of resources\r\n");
                txtLog.AppendText("Error response after sending Get NM Statistics diagnostic command.\r\n");
                txtLog.ScrollToCaret();
            }
            if (result == -2)
            {
                richTextBox.SelectionColor = Color.Red;
                richTextBox.AppendText("Host Communication: Unknown. Error sending Get NM Statistics diagnostic command.\r\n");
                txtLog.AppendText("Not supported GetNMStats diagnostic command.\r\n");
                txtLog.ScrollToCaret();
            }
            if (result == -1)
            {
                richTextBox.SelectionColor = Color.Red;
                richTextBox.AppendText("Host Communication: Status Unknown. Error sending Get NM Statistics diagnostic command.\r\n");
                txtLog.AppendText("Error with sending Diagnostic command.\r\n");
                txtLog.ScrollToCaret();
            }
            if (result == 0)
            {
                // Success with min = 0 means no failure was detected; any non-zero min, such as 3,
                // prints a red failure line.
                if (min == 0)
                {
                    richTextBox.SelectionColor = Color.Green;
                    richTextBox.AppendText("Host Communication: Failure Not Detected\n");
                }
                else
                {
                    richTextBox.SelectionColor = Color.Red;
                    richTextBox.AppendText("Host Communication: Failure Detected\n");
                }
            }
        }

        private void GetSMARTCLSTStatsnPart(RichTextBoxProxy richTextBox, TextBox txtLog)
        {
            //SMART&CLST
            PsuOptimStatisticsResp response = new PsuOptimStatisticsResp();
            // Selector 0 fills the first response, which is checked with mask 0x09 and labelled
            // over current. Code -2 prints an out-of-range note and carries on; -1 throws
            // ReportsException and ends the report.
            int result = MeDiag.SMBusCommand_GetSMARTCLSTStats(0, ref response);
            if (result == -2)
            {
                richTextBox.SelectionColor = Color.Red;
                richTextBox.AppendText("SMART/CLST: Status Unknown. Parameter of GetSMARTCLSTStats diagnostic command is out of range.\r\n");
                txtLog.AppendText("Error: Diagnostic command param is out of range.\r\n");
                txtLog.ScrollToCaret();
            }
            if (result == -1)
            {
                richTextBox.SelectionColor = Color.Red;
                richTextBox.AppendText("SMART/CLST: Status Unknown. Error sending GetSMARTCLSTStats diagnostic command.\r\n");
                throw new ReportsException("Error with sending Diagnostic command.\r\n");
            }

            PsuOptimStatisticsResp response2 = new PsuOptimStatisticsResp();
            // Selector 1 fills the second response (mask 0x12, over temperature). The third read
            // and the evaluation happen only when this call returns 0.
            result = MeDiag.SMBusCommand_GetSMARTCLSTStats(1, ref response2);
            if (result == -2)
            {
                richTextBox.SelectionColor = Color.Red;
                richTextBox.AppendText("SMART/CLST: Status Unknown. Parameter of GetSMARTCLSTStats diagnostic command is out of range.\r\n");
                txtLog.AppendText("Error: Diagnostic command param is out of range.\r\n");
                txtLog.ScrollToCaret();
            }
            if (result == -1)
            {
                richTextBox.SelectionColor = Color.Red;
                richTextBox.AppendText("SMART/CLST: Status Unknown. Error sending GetSMARTCLSTStats diagnostic command.\r\n");
                throw new ReportsException("Error with sending Diagnostic command.\r\n");
            }
            if (result == 0)
            {
                PsuOptimStatisticsResp response3 = new PsuOptimStatisticsResp();
                // Selector 2 fills the third response (mask 0x24, under voltage). A -2 here still
                // lets the evaluation below run on whatever the response holds.
                result = MeDiag.SMBusCommand_GetSMARTCLSTStats(2, ref response3);
                if (result == -2)
                {
                    richTextBox.SelectionColor = Color.Red;
                    richTextBox.AppendText("SMART/CLST: Status Unknown. Parameter of GetSMARTCLSTStats diagnostic command is out of range.\r\n");
                    txtLog.AppendText("Error: Diagnostic command param is out of range.\r\n");
                    txtLog.ScrollToCaret();
                }
                if (result == -1)
                {
                    richTextBox.SelectionColor = Color.Red;
                    richTextBox.AppendText("SMART/CLST: Status Unknown. Error sending GetSMARTCLSTStats diagnostic command.\r\n");
                    throw new ReportsException("Error with sending Diagnostic command.\r\n");
                }
                // Each response is checked only against its own two bits. Example: response.Status
                // = 0x08 hits mask 0x09, so the triggered branch runs and shows the over-current
                // warnings counter.
                if ((response.Status & 0x09) == 0 &&
                    (response2.Status & 0x12) == 0 &&
                    (response3.Status & 0x24) == 0)
                {
                    richTextBox.SelectionColor = Color.Green;
                    richTextBox.AppendText("SMART/CLST not triggered\n");
                }
                else
                {
                    String smartClstMessage = "SMART/CLST triggered [";
                    // A response's heading is added whenever its Status is non-zero, even if no
                    // bit in its own mask is set. In that case the heading appears with no counter
                    // after it.
                    if (response.Status != 0)
                    {
                        smartClstMessage += "PSU Over Current: ";
                        if ((response.Status & 0x01) != 0)
                        {
                            smartClstMessage += "Global Warnings Counter: " + response.GlobalWarningCnt + "; ";
                        }
                        if ((response.Status & 0x08) != 0)
                        {
                            smartClstMessage += "Warnings Counter: " + response.WarningCnt + "; ";
                        }
                    }
                    if (response2.Status != 0)
                    {
                        smartClstMessage += "PSU Over Temperature: ";
                        if ((response2.Status & 0x02) != 0)
                        {
                            smartClstMessage += "Global Warnings Counter: " + response2.GlobalWarningCnt + "; ";
                        }
                        if ((response2.Status & 0x10) != 0)
                        {
                            smartClstMessage += "Warnings Counter: " + response2.WarningCnt + "; ";
                        }
                    }
                    if (response3.Status != 0)
                    {
                        smartClstMessage += "PSU Under Voltage: ";
                        if ((response3.Status & 0x04) != 0)
                        {
                            smartClstMessage += "Global Warnings Counter: " + response3.GlobalWarningCnt + "; ";
                        }
                        if ((response3.Status & 0x20) != 0)
                        {
                            smartClstMessage += "Warnings Counter: " + response3.WarningCnt + "; ";
                        }
                    }
                    richTextBox.AppendText(smartClstMessage + "]\n");
                    richTextBox.SelectionColor = Color.Red;
                }
            }
        }


        private void GetMsPeciPluginDataPart(RichTextBoxProxy richTextBox, TextBox txtLog)
        {
            // Reused first for the per-CPU thermal status reads and then for the throttling level
            // read.
            int result = 0;
            for (byte cpuId = 0; cpuId < 8; cpuId++)
            {
                StringBuilder thermalStatus = new StringBuilder();
                byte[] data = new byte[1];
                // Selector 0 reads one thermal status byte for the CPU. Code 133 skips just that
                // CPU and moves on to the next ID.
                result = MeDiag.SMBusCommand_GetMsPeciPluginData(0, cpuId, ref data);
                if (result == 133)
                {
                    continue;
                }
                if (result != 0)
                {
                    // Any other failure stops the loop. Only when CPU 0 fails is an error printed;
                    // a failure on a later CPU ends the loop silently.
                    if (cpuId >= 1)
                    {
                        break;
                    }
                    richTextBox.SelectionColor = Color.Red;
                    richTextBox.AppendText("Host Communication: Unknown. Error sending GetMsPeciPluginData diagnostic command.\r\n");
                    txtLog.AppendText("Error with sending Diagnostic command.\r\n");
                    txtLog.ScrollToCaret();
                    break;
                }

                // A zero byte is OK. Otherwise bits 0x01, 0x02 and 0x04 name the causes: 0x03
                // lists critical temperature and PROCHOT# assertions.
                if (data[0] == 0)
                {
                    richTextBox.SelectionColor = Color.Green;
                    richTextBox.AppendText("CPU " + cpuId + " Thermal Status: OK\n");
                }
                else
                {
                    thermalStatus.Append("CPU " + cpuId + " Thermal Status: [");
                    if ((data[0] & 0x01) != 0)
                    {
                        thermalStatus.Append("CPU Critical Temperature; ");
                    }
                    if ((data[0] & 0x02) != 0)
                    {
                        thermalStatus.Append("PROCHOT# Assertions; ");
                    }
                    if ((data[0] & 0x04) != 0)
                    {
                        thermalStatus.Append("TCC Activation");
                    }
                    richTextBox.SelectionColor = Color.Red;
                    richTextBox.AppendText(thermalStatus + "]\n");
                }
            }
            ulong throttlingStatus = 0;
            // Read once after the CPU loop, whatever the loop's outcome. A non-zero result prints
            // an error and returns without a level line.
            result = MeDiag.SMBusCommand_GetPsuOptimData(0x22, 0, ref throttlingStatus);
            if (result != 0)
            {
                richTextBox.SelectionColor = Color.Red;
                richTextBox.AppendText("Throttling Level: Unknown. Error sending GetPsuOptimData diagnostic command.\r\n");
                txtLog.AppendText("Error with sending Diagnostic command.\r\n");
                txtLog.ScrollToCaret();
                return;
            }
            richTextBox.AppendText(string.Format("Current Throttling Level: {0}. \r\n", throttlingStatus));
        }

        /// <summary>
        /// Sends two raw PECI frames, each wrapped in an aggregated request, and prints the four
        /// reply bytes of each as hex next to an aligned label. A reply that is too short, has a
        /// failed status or has an unexpected payload shape prints "unable to obtain" instead.
        /// </summary>
        private void GetPerformanceLimitingReasons(RichTextBoxProxy richTextBox, TextBox txtLog)
        {
            try
            {
                // The two frames differ only in their fourth byte, and each one is sent exactly
                // once in list order.
                byte[] ia_perf_limit_reasons = new byte[5] {0xA1, 0x00, 0x41, 0x00, 0x00};
                byte[] ia_clm_perf_limit_reasons = new byte[5] {0xA1, 0x00, 0x41, 0x01, 0x00};
                List<byte[]> limitsRequests = new List<byte[]> {ia_perf_limit_reasons, ia_clm_perf_limit_reasons};

                // Labels line up with the frames by index: index 0 is the first frame and index 1
                // the second.
                List<string> valueFieldNames = new List<string>
                {
                    "IA_PERF_LIMIT_REASONS raw value:", "IA_CLM_PERF_LIMIT_REASONS raw value:"
                };
                // The longest label, "IA_CLM_PERF_LIMIT_REASONS raw value:", has 36 characters, so
                // the labels are left-aligned in a 36-character column.
                int currentMaxFieldChars = valueFieldNames.OrderByDescending(s => s.Length).First().Length;

                // this is the output format base for dealing with output,
                // it will differ depending on padding determined above
                string consoleOutputFormat = "{0,-" + currentMaxFieldChars + "}" + " 0x{1:X8}" + Environment.NewLine;
                string consoleOutputFormatUnknownResult = "{0,-" + currentMaxFieldChars + "}" + " {1}" + Environment.NewLine;

                richTextBox.SelectionColor = Color.Blue;
                richTextBox.AppendText(string.Format("{0}PECI Statistics{0}", Environment.NewLine));
                // Runs once for each entry in limitsRequests; both loops rely on the two lists
                // having two entries each.
                for (int i = 0; i < 2; i++)
                {
                    PECIProxyPayload payload = new PECIProxyPayload
                    {
                        cpuAddr = 0x30,
                        ifce = 0,
                        writeLen = 0x5,
                        readLen = 0x5,
                        data = limitsRequests.ElementAt(i)
                    };

                    string resultOfPeciStats = string.Empty;
                    AggregatedRawPECIRequest request = new AggregatedRawPECIRequest(new List<PECIProxyPayload> {payload});
                    DiagnosticResponse response = (DiagnosticResponse) MeDiag.Channel.SendRequest(request);
                    // The length is checked before the status, so any reply with fewer than 4 data
                    // bytes is reported as unobtainable whatever its status.
                    if (response.Data.Length < 4)
                    {
                        resultOfPeciStats = "unable to obtain";
                    }
                    else
                    {
                        // Keeps what follows the first four bytes of response.Data; only this
                        // remainder is checked as the PECI reply.
                        byte[] payloadData = Utils.GetSubArray(response.Data, 4, response.Data.Length - 4);

                        // A usable reply needs a successful status, exactly five payload bytes,
                        // and a first payload byte equal to 0x40.
                        if (response.Status == DiagnosticResponseStatus.Success && payloadData.Length == 5 &&
                            payloadData[0] == 0x40)
                        {
                            byte[] unknownResultsBytes = Utils.GetSubArray(payloadData, 1, 4);

                            // Appends the four bytes as two-digit hex in the order received: bytes
                            // 12 34 56 78 become "12345678", printed as 0x12345678.
                            resultOfPeciStats = unknownResultsBytes.Aggregate(resultOfPeciStats,
                                (current, b) => current + b.ToString("X2"));
                        }
                        else
                        {
                            resultOfPeciStats = "unable to obtain";
                        }
                    }

                    richTextBox.SelectionColor = Color.Green;
                    // The marker text chooses the format: the unknown format has no "0x" prefix,
                    // and the normal one prints the hex digits after "0x".
                    richTextBox.AppendText(resultOfPeciStats.Equals("unable to obtain")
                        ? string.Format(consoleOutputFormatUnknownResult, valueFieldNames[i], resultOfPeciStats)
                        : string.Format(consoleOutputFormat, valueFieldNames[i], resultOfPeciStats));
                }
            }
            catch (PeciStatistics.PeciFailedException ex)
            {
                // A PeciFailedException stops the remaining requests. Its message is printed in
                // red between newlines and is also written to the log.
                richTextBox.SelectionColor = Color.Red;
                richTextBox.AppendText(string.Format("{1}{0}{1}", ex.Message, Environment.NewLine));
                txtLog.AppendText(ex.Message);
            }
        }
    }
}
