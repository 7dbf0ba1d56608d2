/*
 * Builds a firmware health report by sending a fixed sequence of diagnostic requests through
 * MeDiag and writing coloured text into a rich text box: green for healthy results, red for
 * errors, orange for unresponsive power devices and black for neutral data. ExecuteReport fetches
 * the UMA state first because both the version check and the UMA section read it. It then runs the
 * version, self-test, reset-cause, UMA, page-fault, PECI and telemetry-hub sections in that order,
 * so their text appears in that order. Each section sets SelectionColor just before AppendText, so
 * colour is state shared between sections. Only a ReportsException ends the report early and is
 * logged; other exceptions leave ExecuteReport to the caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Windows.Forms;
using Common;
using Common.Communication.Diagnostic;
using BELBERIA.FwStatusParsing;

namespace BELBERIA.Reports
{
    /// <summary>
    /// Holds no fields of its own and relies on MeDiag for both the platform segment and the
    /// diagnostic channel used by every section.
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    internal class MeFwHealthCheck : Report
    {
        /// <summary>
        /// Sets the identity members inherited from Report; Id ties this report to its ReportsId
        /// entry.
        /// </summary>
        public MeFwHealthCheck()
        {
            Id = ReportsId.ME_FW_HEALTH_CHECK;
            Name = "ME FW Health Check";
            ShortName = "MeFwHealth";
        }

        /// <summary>
        /// Runs every section against the same rich text box and log box and returns an empty byte
        /// array both on success and after a caught ReportsException. A ReportsException from any
        /// section, such as a failed basic-info read in GetVersionPart, skips all later sections
        /// and HighlightReportLines, and its message goes to the log only.
        /// </summary>
        public override byte[] ExecuteReport(RichTextBoxProxy richTextBox, TextBox txtLog)
        {
            try
            {
                // Fetched once up front and passed to two sections: GetVersionPart uses its Size
                // in the operational-state check and PrintUmaState prints it. A response of the
                // wrong type raises NullReferenceException, which the catch below does not handle.
                GetUmaStateResponse umaState = GetUmaState();

                GetVersionPart(richTextBox, umaState);

                GetSelfTestResultPart(richTextBox, txtLog);

                ReadPMCXRAMpart(richTextBox, txtLog);

                PrintUmaState(richTextBox, txtLog, umaState);

                GetPageFaultStatistics(richTextBox, txtLog);

                GetPeciInbandStatistics(richTextBox, txtLog);

                GetTelemetryHubStatistics(richTextBox, txtLog);

                // The report produces no binary payload; callers receive a zero-length array.
                byte[] ret = new byte[0];
                // Runs only after every section has appended its text, so it sees the whole
                // report.
                HighlightReportLines(richTextBox);
                return ret;
            }
            catch (ReportsException ex)
            {
                // The message is appended without a newline, so a following log entry continues on
                // the same line.
                txtLog.AppendText(ex.Message);
                txtLog.ScrollToCaret();
                return new byte[0];
            }
        }

        /// <summary>
        /// Only SPS_50 platforms query the telemetry hub; every other segment adds nothing. Each
        /// parameter sub-ID from 0 through MaxIndex inclusive is requested in turn, and one line
        /// per sub-ID reports the formula status decoded from that response. Example: with MaxIndex
        /// 3 and all formulas OK, four green lines from "TH Formula 0 Formula OK" to "TH Formula 3
        /// Formula OK" appear, each preceded by a newline.
        /// </summary>
        private void GetTelemetryHubStatistics(RichTextBoxProxy richTextBox, TextBox txtLog)
        {
            if (MeDiag.Platform.PlatformType.ServerSegment != ServerSegment.SPS_50)
            {
                return;
            }

            // Saved so the caller's colour comes back after the loop; both early returns leave
            // before any colour has been changed, so they need no restore.
            var selectionColor = richTextBox.SelectionColor;

            // The bound is inclusive, so MaxIndex + 1 requests are sent.
            for (uint i = 0; i <= GetTelemetryHubStatus.MaxIndex; i++)
            {
                GetTelemetryHubStatus request = new GetTelemetryHubStatus { ParameterSubId = i };
                var response = MeDiag.Channel.SendRequest(request);

                // "Formula not enabled" on sub-ID 0 ends the section with no output; on any later
                // sub-ID the same status falls through to the warning below.
                if (response.Status == DiagnosticResponseStatus.TH_STATS_S3C_FORMULA_NOT_ENABLED && i == 0)
                {
                    return;
                }

                // The warning is written only for sub-IDs after 0, and the response is still
                // parsed afterwards, so the formula line follows the warning on the next line.
                if (response.Status != DiagnosticResponseStatus.DR_SUCCESS && i != 0)
                {
                    richTextBox.SelectionColor = System.Drawing.Color.Red;
                    richTextBox.AppendText($"Unexpected response for Parameter SubID: {i} STATUS: {response.Status}");
                }
                // Every formula line starts on a new line through this call, including the first
                // one after the previous section's text.
                richTextBox.AppendText(Environment.NewLine);

                // The status byte from the parsed response is cast directly to FormulaStatus, so a
                // value with no named member reaches the default branch.
                GetTelemetryHubStatusResponse formulaResponse = new GetTelemetryHubStatusResponse(response.Definition, response.ResponseData);
                ReportsData.FormulaStatus status = (ReportsData.FormulaStatus)formulaResponse.StatusOfTheFormula;

                switch (status)
                {
                    case ReportsData.FormulaStatus.OK:
                        {
                            richTextBox.SelectionColor = System.Drawing.Color.Green;
                            richTextBox.AppendText($"TH Formula {i} Formula OK");
                            break;
                        }
                    case ReportsData.FormulaStatus.NOT_CFG_OR_DISABLED:
                        {
                            richTextBox.SelectionColor = System.Drawing.Color.Black;
                            richTextBox.AppendText($"TH Formula {i} Not Configured or Disabled");
                            break;
                        }
                    // These two statuses print the message from FormulaStatusesMessage without a
                    // token index.
                    case ReportsData.FormulaStatus.NOT_SUPPORTED_RESULT_VALUE_FORMAT:
                    case ReportsData.FormulaStatus.FAILED_TO_PROCESS_RVS_POLISH:
                    {
                            richTextBox.SelectionColor = System.Drawing.Color.Red;
                            richTextBox.AppendText($"TH Formula {i} Error Detected: {ReportsData.FormulaStatusesMessage[status]}");
                            break;
                    }
                    // Any other status, including values outside the named members, prints its
                    // message plus the TokenIndex from the response.
                    default:
                    {
                            richTextBox.SelectionColor = System.Drawing.Color.Red;
                            richTextBox.AppendText($"TH Formula {i} Error Detected: {ReportsData.FormulaStatusesMessage[status]}, Token Index = {formulaResponse.TokenIndex}");
                            break;
                    }
                }
            }
            // Restores the colour saved at the start so later text is not tinted by the last
            // formula line.
            richTextBox.SelectionColor = selectionColor;
        }
        /// <summary>
        /// Probes in-band PECI by sending one raw PECI payload wrapped in an aggregated request and
        /// judging only the response status. NOT_SUPPORTED prints "not available", any other
        /// non-success prints the status, and success prints "available". The two exceptions are
        /// thrown and caught here only to route both failures to the same output shape; other
        /// exceptions from SendRequest leave the method. txtLog is written only on the general
        /// failure path.
        /// </summary>
        private void GetPeciInbandStatistics(RichTextBoxProxy richTextBox, TextBox txtLog)
        {
            // Labels are padded to 20 characters so values line up in one column; "In-Band PECI:"
            // is 13 characters, so 7 spaces follow it.
            const int padWidth = 20;

            // Five bytes to match writeLen; only the first byte is set and the rest stay zero.
            var data = new byte[5];
            data[0] = 0xA1;

            try
            {
                // The address, interface, lengths and first data byte are sent as given; no
                // response data is read back.
                PECIProxyPayload payload = new PECIProxyPayload { cpuAddr = 0x30, ifce = 0x20, writeLen = 0x05, readLen = 0x05, data = data };
                List<PECIProxyPayload> payloads = new List<PECIProxyPayload> { payload };
                AggregatedRawPECIRequest request = new AggregatedRawPECIRequest(payloads);
                var response = MeDiag.Channel.SendRequest(request);

                // NOT_SUPPORTED is kept apart from other failures so it prints "In-Band PECI Not
                // Available" instead of a status value.
                if (response.Status == DiagnosticResponseStatus.NOT_SUPPORTED)
                {
                    throw new PeciStatistics.PeciNotSupportedException("In-Band PECI Not Available");
                }

                if (response.Status != DiagnosticResponseStatus.DR_SUCCESS)
                {
                    throw new PeciStatistics.PeciFailedException($"Unable to verify In-Band PECI availability (status = {response.Status})");
                }

                richTextBox.SelectionColor = System.Drawing.Color.Green;
                // Wrapped in newlines like the failure lines, so the PECI line stands apart from
                // the page-fault text before it.
                richTextBox.AppendText($"{Environment.NewLine}{"In-Band PECI:".PadRight(padWidth)}{"In-Band PECI Available"}{Environment.NewLine}");
            }
            catch (PeciStatistics.PeciNotSupportedException peciStatsEx)
            {
                // A not-supported result goes to the report only, not to the log.
                richTextBox.SelectionColor = System.Drawing.Color.Red;
                richTextBox.AppendText($"{Environment.NewLine}{"In-Band PECI:".PadRight(padWidth)}{peciStatsEx.Message}{Environment.NewLine}");
            }
            catch (PeciStatistics.PeciFailedException peciStatsEx)
            {
                richTextBox.SelectionColor = System.Drawing.Color.Red;
                richTextBox.AppendText($"{Environment.NewLine}{"In-Band PECI:".PadRight(padWidth)}{peciStatsEx.Message}{Environment.NewLine}");

                // Unlike the not-supported case, a failed status is also copied to the log,
                // without a trailing newline.
                txtLog.AppendText(peciStatsEx.Message);
            }
        }

        /// <summary>
        /// Prints the firmware version coloured by current state, then checks several status fields
        /// and, if any check fails, prints the raw status words and a reason list. A basic-info
        /// read that returns -1 throws ReportsException, which aborts the whole report in
        /// ExecuteReport. The umaState argument matters only on the listed segments, where a
        /// non-zero UMA size is part of how operational state 0x05 is judged.
        /// </summary>
        private void GetVersionPart(RichTextBoxProxy richTextBox, GetUmaStateResponse umaState)
        {
            var status = 0;

            FwBasicInfo fwBasicInfo = new FwBasicInfo();
            // Starts black so the "ME FW VER: " label is neutral whatever colour earlier output
            // left behind.
            richTextBox.SelectionColor = System.Drawing.Color.Black;

            // GetFwBasicInfo fills the struct through ref; only -1 is treated as failure.
            status = GetFwBasicInfo(ref fwBasicInfo);
            if (status == -1)
            {
                throw new ReportsException("Error with sending Diagnostic command.");
            }

            richTextBox.AppendText("ME FW VER: ");

            // Version text is green only for current state 0x05; 0x02 and every other state give
            // red.
            if (fwBasicInfo.currentState == 0x05)
            {
                richTextBox.SelectionColor = System.Drawing.Color.Green;
            }
            else
            {
                richTextBox.SelectionColor = System.Drawing.Color.Red;
            }

            richTextBox.AppendText($"{fwBasicInfo.versionFormatted} ");

            // Only 0x05 and 0x02 get a state label and a newline. For any other state no newline
            // is written here, and the version is ended by the error block below, which then
            // always runs because isOperational is false.
            if (fwBasicInfo.currentState == 0x05)
            {
                richTextBox.AppendText("(Operational)" + "\n");
            }
            else if (fwBasicInfo.currentState == 0x02)
            {
                richTextBox.SelectionColor = System.Drawing.Color.Red;
                richTextBox.AppendText("(Recovery)" + "\n");
            }

            // Starts true; each branch sets it false when the operational state is unacceptable
            // for that segment.
            bool err = true;
            switch (MeDiag.Platform.PlatformType.ServerSegment)
            {
                // && binds tighter than ||, so on these segments operational states 0x01 and 0x04
                // pass, while 0x03, for example, sets err to false.
                case ServerSegment.SPS_50:
                case ServerSegment.AP:
                case ServerSegment.C620_AP:
                case ServerSegment.EGSSPS:
                case ServerSegment.EGSSPS_32MB:
                case ServerSegment.EGSSPS_128MB:
                case ServerSegment.GNR_SPS:
                case ServerSegment.SRF_SPS:
                    {
                        // For the listed segments, the state counts as an error when it is 0x05 (M0
                        // without UMA) with a non-zero UMA size, or anything other than 0x01 (M0
                        // with UMA) and 0x04. As in the default branch, err == false means "error".
                        if (fwBasicInfo.operationalState == 0x05 && umaState.Size > 0 ||
                            fwBasicInfo.operationalState != 0x01 && fwBasicInfo.operationalState != 0x04)
                        {
                            err = false;
                        }
                        break;
                    }

                // Every other segment accepts operational state 0x05 only.
                default:
                    {
                        if (fwBasicInfo.operationalState != 0x05)
                        {
                            err = false;
                        }
                        break;
                    }
            }

            // True when OperatingModeDescriptions counts the operational mode as an ME mode; false
            // adds the "not running in the SPS mode" reason.
            bool spsMode = OperatingModeDescriptions.IsMeMode((int)fwBasicInfo.operationalMode);
            // Both states count as running for this check, so firmware in the recovery state does
            // not by itself trigger the error block.
            bool isOperational = fwBasicInfo.currentState == 0x05 || fwBasicInfo.currentState == 0x02;
            // Any single failing condition prints the raw status words and a reason list; when
            // every check passes, the method writes nothing more.
            if (!isOperational || fwBasicInfo.FPTState || !err || !fwBasicInfo.initState ||
                fwBasicInfo.bupLoadState || fwBasicInfo.errorCode != 0 || !spsMode)
            {
                richTextBox.SelectionColor = System.Drawing.Color.Red;
                richTextBox.AppendText($"(Error Flags in the FW Status: [FW Status: {fwBasicInfo.statusStrHex}, and FW Status Extended: {fwBasicInfo.statusExtStrHex}])\n");
                // Each reason is appended with a trailing "; ", and the last separator is trimmed
                // at the end.
                string errorMsg = $"(Reason: ";

                if (!isOperational)
                {
                    richTextBox.SelectionColor = System.Drawing.Color.Red;
                    errorMsg += $"ME Firmware Current State is not in Operational or Recovery state; ";
                }

                if (fwBasicInfo.FPTState)
                {
                    richTextBox.SelectionColor = System.Drawing.Color.Red;
                    errorMsg += $"FPT or Factory Defaults Bad; ";
                }

                // The operational-state reason is listed only when the current state is 0x05.
                if (fwBasicInfo.currentState == 0x05 && !err)
                {
                    richTextBox.SelectionColor = System.Drawing.Color.Red;
                    errorMsg += $"ME Firmware Operational State is not in normal SPS state; ";
                }

                if (!fwBasicInfo.initState)
                {
                    richTextBox.SelectionColor = System.Drawing.Color.Red;
                    errorMsg += $"ME Firmware did not completed initialization; ";
                }

                if (fwBasicInfo.bupLoadState)
                {
                    richTextBox.SelectionColor = System.Drawing.Color.Red;
                    errorMsg += $"Recovery BUP Load Fault; ";
                }

                if (fwBasicInfo.errorCode != 0)
                {
                    richTextBox.SelectionColor = System.Drawing.Color.Red;
                    errorMsg += $"ME Firmware set Error Code in the status flags; ";
                }

                if (!spsMode)
                {
                    richTextBox.SelectionColor = System.Drawing.Color.Red;
                    errorMsg += $"ME Firmware is not running in the SPS mode; ";
                }

                // Example: with only bupLoadState set, errorMsg is "(Reason: Recovery BUP Load
                // Fault; " and trimming gives "(Reason: Recovery BUP Load Fault", which is closed
                // with ")" below.
                errorMsg = errorMsg.TrimEnd(' ', ';');
                richTextBox.SelectionColor = System.Drawing.Color.Red;
                richTextBox.AppendText($"{errorMsg})\n");
            }
        }

        /// <summary>
        /// Maps the return code of the self-test command, then its status and error-code bytes, to
        /// one or more report lines. Return codes -3, -2 and -1 each print a red line, and -3 and
        /// -1 also write to the log; any other non-zero return prints nothing. With a return of 0,
        /// status 0x55 prints green "No Error", 0x80 and 0x82 list unresponsive devices from the
        /// error-code bits, and every other status prints one red "Error Detected" line.
        /// </summary>
        private void GetSelfTestResultPart(RichTextBoxProxy richTextBox, TextBox txtLog)
        {
            // Filled by the command through ref; they stay 0 if the command does not write them.
            byte status = 0, errorCode = 0;
            var result = MeDiag.SMBusCommand_GetSelfTestResults(ref status, ref errorCode);

            if (result == -3)
            {
                richTextBox.SelectionColor = System.Drawing.Color.Red;
                richTextBox.AppendText($"SELF TEST: Not Supported. Error sending Get Self Test Results diagnostic command.\r\n");
                txtLog.AppendText("Error with sending Diagnostic command.\r\n");
            }

            // The printed text treats -2 as a test still in progress, so the log is left alone.
            if (result == -2)
            {
                richTextBox.SelectionColor = System.Drawing.Color.Red;
                richTextBox.AppendText($"SELF TEST: Status Unknown. Tests is not finished yet.\r\n");
            }

            if (result == -1)
            {
                richTextBox.SelectionColor = System.Drawing.Color.Red;
                richTextBox.AppendText($"SELF TEST: Status Unknown. Error sending GetSelfTestResults diagnostic command.\r\n");
                txtLog.AppendText("Error with sending Diagnostic command.\r\n");
            }

            // Only a zero return reads status and errorCode.
            if (result == 0)
            {
                if (status == 0x55)
                {
                    richTextBox.SelectionColor = System.Drawing.Color.Green;
                    richTextBox.AppendText($"SELF TEST: No Error\n");
                    return;
                }

                // Each set bit of errorCode names one PSU, numbered from 1. Example: errorCode
                // 0x05 has bits 0 and 2 set and prints orange lines for PSUs 1 and 3. With
                // errorCode 0, nothing is printed.
                if (status == 0x80)
                {
                    for (int i = 0; i < 8; i++)
                    {
                        if ((errorCode >> i & 1) == 1)
                        {
                            richTextBox.SelectionColor = System.Drawing.Color.Orange;
                            richTextBox.AppendText($"SELF TEST: PSUs {i + 1} Not Responding\n");
                        }
                    }
                    return;
                }

                // Only bits 0 and 1 are examined, giving HSCs 1 and 2; higher bits are ignored.
                if (status == 0x82)
                {
                    for (int i = 0; i < 2; i++)
                    {
                        if ((errorCode >> i & 1) == 1)
                        {
                            richTextBox.SelectionColor = System.Drawing.Color.Orange;
                            richTextBox.AppendText($"SELF TEST: HSCs {i + 1} Not Responding\n");
                        }
                    }
                    return;
                }

                // Built for any status not handled above; the reason text depends on the status
                // value.
                var error = $"SELF TEST: Error Detected: ";
                if (status == 0x56)
                {
                    error += $"Self Test function not implemented in this controller; ";
                }
                else if (status == 0x57)
                {
                    error += $"Corrupted or inaccessible data or devices; ";
                }
                else if (status == 0x58)
                {
                    error += $"Fatal hardware error; ";
                }
                else if (status == 0x81)
                {
                    error += $"Firmware entered Recovery boot-loader mode; ";
                }
                else
                {
                    // The status is printed in decimal, so status 0x90 shows as "Unknown error
                    // code: 144".
                    error += $"Unknown error code: {status}; ";
                }

                // The line keeps its trailing "; " before the newline; this section does no
                // trimming.
                error += $"\n";
                richTextBox.SelectionColor = System.Drawing.Color.Red;
                richTextBox.AppendText(error);
            }
        }

        /// <summary>
        /// Chooses the register layout from the platform segment. The comparison relies on the
        /// declared order of ServerSegment: EGSSPS and every member declared after it use the SPS50
        /// reader, and all earlier members use the SPS40 reader.
        /// </summary>
        private void ReadPMCXRAMpart(RichTextBoxProxy richTextBox, TextBox txtLog)
        {
            var serverSegment = MeDiag.Platform.PlatformType.ServerSegment;
            if (serverSegment >= ServerSegment.EGSSPS)
            {
                ReadPMCXRAMPart_SPS50(richTextBox, txtLog);
            }
            else
            {
                ReadPMCXRAMPart_SPS40(richTextBox, txtLog);
            }
        }

        /// <summary>
        /// Reads two registers at fixed PMC XRAM offsets, one decoded with the global cause names
        /// and one with the firmware cause names, and prints every set bit as a cause in one red
        /// line. If either read returns -1, a message is printed for each failed read and no causes
        /// are decoded. If the checked bits are all clear, nothing is printed.
        /// </summary>
        private void ReadPMCXRAMPart_SPS50(RichTextBoxProxy richTextBox, TextBox txtLog)
        {
            uint reg1 = 0;
            uint reg2 = 0;
            bool isReadGrCausesSucceeded = true;

            StringBuilder errorData = new StringBuilder();
            // Only -1 is treated as failure; any other return value is accepted and reg1 is
            // decoded as read.
            var result = MeDiag.SMBusCommand_ReadPMCXRAM(0x980, ref reg1);
            if (result == -1)
            {
                richTextBox.SelectionColor = System.Drawing.Color.Red;
                richTextBox.AppendText($"Not supported Power Data diagnostic command.\r\n");
                txtLog.AppendText("Error with sending Diagnostic command.\r\n");
                isReadGrCausesSucceeded = false;
            }

            result = MeDiag.SMBusCommand_ReadPMCXRAM(0x970, ref reg2);
            if (result == -1)
            {
                richTextBox.SelectionColor = System.Drawing.Color.Red;
                richTextBox.AppendText($"Not supported Power Data diagnostic command.\r\n");
                txtLog.AppendText("Error with sending Diagnostic command.\r\n");
                isReadGrCausesSucceeded = false;
            }

            // Both reads are attempted before giving up, so two failures give two messages.
            if (!isReadGrCausesSucceeded)
            {
                return;
            }

            // Only the low 24 bits of the first register and the low 8 bits of the second decide
            // whether anything is printed; the loops below still visit all 32 bits of each.
            if ((reg1 & 0xFFFFFF) == 0 &&
                (reg2 & 0xFF) == 0)
            {
                return;
            }
            errorData.Append("Last Global Reset Cause: [");

            // BitConverter.GetBytes yields 4 bytes in machine byte order, and BitArray numbers
            // bits from the least significant bit of byte 0, so on little-endian machines index i
            // is bit i of the value.
            BitArray regArray1 = new BitArray(BitConverter.GetBytes(reg1));
            BitArray regArray2 = new BitArray(BitConverter.GetBytes(reg2));
            // Keyed by bit index in the first register; indices 0, 7 and 13 have no entry, so
            // those bits print as unknown causes.
            Dictionary<int, string> grCausesDict = new Dictionary<int, string>
            {
                {1,  "Power Button Override; "},
                {2,  "PMC SUS RAM Uncorrectable Error; "},
                {3,  "PCH Catastrophic Temperature Event; "},
                {4,  "ME-Initiated Power Button Override; "},
                {5,  "CPU Thermal Trip; "},
                {6,  "ME-Initiated Global Reset; "},
                {8,  "PMC Watchdog Timer; "},
                {9,  "ME Firmware Watchdog Timer; "},
                {10, "PMC Global Reset; "},
                {11, "PCH_PWROK Failure; "},
                {12, "SYS_PWROK Failure; "},
                {14, "ME Unexpected Shutdown Error; "},
                {15, "ME Unexpected Error; "},
                {16, "CPU Thermal Runaway Watchdog Timer; "},
                {17, "ME HW Uncorrectable Error; "},
                {18, "ADR GPIO Reset; "}
            };
            // Keyed by bit index in the second register; only bits 0 to 4 have names.
            Dictionary<int, string> grFwCausesDict = new Dictionary<int, string>
            {
                {0, "Host Partition Reset Timeout; "},
                {1, "Sx Entry Timeout; "},
                {2, "Host Partition Reset Promotion; "},
                {3, "Host SMBus Message; "},
                {4, "PMC Three Strike Boot Failure Counter; "},
            };

            // Every set bit adds one entry, so several unknown bits repeat the unknown text once
            // each. Example: reg1 0x22 has bits 1 and 5 set and adds "Power Button Override; CPU
            // Thermal Trip; ".
            for (int i = 0; i < regArray1.Count; ++i)
            {
                if (regArray1.Get(i))
                {
                    if (grCausesDict.ContainsKey(i))
                    {
                        errorData.Append(grCausesDict[i]);
                    }
                    else
                    {
                        errorData.Append("Error: Unknown Global Cause; ");
                    }
                }
            }

            // Same walk for the firmware causes; bits 5 and up of the second register print as
            // unknown firmware causes.
            for (int i = 0; i < regArray2.Count; ++i)
            {
                if (regArray2.Get(i))
                {
                    if (grFwCausesDict.ContainsKey(i))
                    {
                        errorData.Append(grFwCausesDict[i]);
                    }
                    else
                    {
                        errorData.Append("Error: Unknown Global Fw Cause; ");
                    }
                }
            }

            string finalString = errorData.ToString();
            // Drops the final "; ", so the example above ends "...CPU Thermal Trip]" once the
            // bracket is appended.
            finalString = finalString.TrimEnd(' ', ';');
            finalString += "]\n";
            // The whole cause line is red, even when it holds only unknown bits.
            richTextBox.SelectionColor = System.Drawing.Color.Red;
            richTextBox.AppendText(finalString);
        }

        /// <summary>
        /// Reads six registers at fixed PMC XRAM offsets and decodes bits 0 to 7 of each into a
        /// named or reserved cause, all joined in one red line. The printed labels place Global
        /// Cause0 to Cause2 in the first three registers, Cause3 in the fourth, and FW Global
        /// Cause0 and Cause1 in the last two. The decoding runs only while the success flag is
        /// still true.
        /// </summary>
        private void ReadPMCXRAMPart_SPS40(RichTextBoxProxy richTextBox, TextBox txtLog)
        {
            uint reg1 = 0;
            uint reg2 = 0;
            uint reg3 = 0;
            uint reg4 = 0;
            uint reg5 = 0;
            uint reg6 = 0;

            bool isReadGrCausesSucceeded = true;

            var result = MeDiag.SMBusCommand_ReadPMCXRAM(0x303, ref reg1);
            if (result == -1)
            {
                richTextBox.SelectionColor = System.Drawing.Color.Red;
                richTextBox.AppendText($"Not supported Power Data diagnostic command.\r\n");
                txtLog.AppendText("Error with sending Diagnostic command.\r\n");
                isReadGrCausesSucceeded = false;
            }
            result = MeDiag.SMBusCommand_ReadPMCXRAM(0x304, ref reg2);
            if (result == -1)
            {
                richTextBox.SelectionColor = System.Drawing.Color.Red;
                richTextBox.AppendText($"Not supported Power Data diagnostic command.\r\n");
                txtLog.AppendText("Error with sending Diagnostic command.\r\n");
            }
            result = MeDiag.SMBusCommand_ReadPMCXRAM(0x305, ref reg3);
            if (result == -1)
            {
                richTextBox.SelectionColor = System.Drawing.Color.Red;
                richTextBox.AppendText($"Not supported Power Data diagnostic command.\r\n");
                txtLog.AppendText("Error with sending Diagnostic command.\r\n");
                isReadGrCausesSucceeded = false;
            }
            result = MeDiag.SMBusCommand_ReadPMCXRAM(0x2FC, ref reg4);
            if (result == -1)
            {
                richTextBox.SelectionColor = System.Drawing.Color.Red;
                richTextBox.AppendText($"Not supported Power Data diagnostic command.\r\n");
                txtLog.AppendText("Error with sending Diagnostic command.\r\n");
                isReadGrCausesSucceeded = false;
            }
            result = MeDiag.SMBusCommand_ReadPMCXRAM(0x300, ref reg5);
            if (result == -1)
            {
                richTextBox.SelectionColor = System.Drawing.Color.Red;
                richTextBox.AppendText($"Not supported Power Data diagnostic command.\r\n");
                txtLog.AppendText("Error with sending Diagnostic command.\r\n");
                isReadGrCausesSucceeded = false;
            }
            result = MeDiag.SMBusCommand_ReadPMCXRAM(0x301, ref reg6);
            if (result == -1)
            {
                richTextBox.SelectionColor = System.Drawing.Color.Red;
                richTextBox.AppendText($"Not supported Power Data diagnostic command.\r\n");
                txtLog.AppendText("Error with sending Diagnostic command.\r\n");
                isReadGrCausesSucceeded = false;
            }

            if (isReadGrCausesSucceeded)
            {
                // Output is skipped when the low bytes of the first five registers are all zero.
                if ((reg1 & 0xFF) == 0 && (reg2 & 0xFF) == 0 &&
                    (reg3 & 0xFF) == 0 && (reg4 & 0xFF) == 0 && (reg5 & 0xFF) == 0)
                {
                    return;
                }

                // Each set bit below appends its label followed by "; ". Example: reg2 0x03 alone
                // adds "PMC Watchdog Timer; ME Firmware Watchdog Timer; ".
                string errorData = $"Last Global Reset Cause: [";

                if ((reg1 & 0x01) != 0)
                {
                    errorData += $"Reserved bit 0 of Global Cause0; ";
                }
                if ((reg1 & 0x02) != 0)
                {
                    errorData += $"Power Button Override; ";
                }
                if ((reg1 & 0x04) != 0)
                {
                    errorData += $"PMC SUS RAM Uncorrectable Error; ";
                }
                if ((reg1 & 0x08) != 0)
                {
                    errorData += $"PCH Catastrophic Temperature Event; ";
                }
                if ((reg1 & 0x10) != 0)
                {
                    errorData += $"ME-Initiated Power Button Override; ";
                }
                if ((reg1 & 0x20) != 0)
                {
                    errorData += $"CPU Thermal Trip; ";
                }
                if ((reg1 & 0x40) != 0)
                {
                    errorData += $"ME-Initiated Global Reset; ";
                }
                if ((reg1 & 0x80) != 0)
                {
                    errorData += $"Reserved bit 7 of Global Cause0; ";
                }
                if ((reg2 & 0x01) != 0)
                {
                    errorData += $"PMC Watchdog Timer; ";
                }
                if ((reg2 & 0x02) != 0)
                {
                    errorData += $"ME Firmware Watchdog Timer; ";
                }
                if ((reg2 & 0x04) != 0)
                {
                    errorData += $"PMC Global Reset; ";
                }
                if ((reg2 & 0x08) != 0)
                {
                    errorData += $"PCH_PWROK Failure; ";
                }
                if ((reg2 & 0x10) != 0)
                {
                    errorData += $"SYS_PWROK Failure; ";
                }
                if ((reg2 & 0x20) != 0)
                {
                    errorData += $"Reserved bit 5 of Global Cause1; ";
                }
                if ((reg2 & 0x40) != 0)
                {
                    errorData += $"ME Unexpected Shutdown Error; ";
                }
                if ((reg2 & 0x80) != 0)
                {
                    errorData += $"ME Unexpected Error; ";
                }
                if ((reg3 & 0x01) != 0)
                {
                    errorData += $"CPU Thermal Runaway Watchdog Timer; ";
                }
                if ((reg3 & 0x02) != 0)
                {
                    errorData += $"ME HW Uncorrectable Error; ";
                }
                if ((reg3 & 0x04) != 0)
                {
                    errorData += $"ADR GPIO Reset; ";
                }
                if ((reg3 & 0x08) != 0)
                {
                    errorData += $"Reserved bit 3 of Global Cause2; ";
                }
                if ((reg3 & 0x10) != 0)
                {
                    errorData += $"Reserved bit 4 of Global Cause2; ";
                }
                if ((reg3 & 0x20) != 0)
                {
                    errorData += $"Reserved bit 5 of Global Cause2; ";
                }
                if ((reg3 & 0x40) != 0)
                {
                    errorData += $"Reserved bit 6 of Global Cause2; ";
                }
                if ((reg3 & 0x80) != 0)
                {
                    errorData += $"Reserved bit 7 of Global Cause2; ";
                }
                if ((reg4 & 0x01) != 0)
                {
                    errorData += $"Reserved bit 0 of Global Cause3; ";
                }
                if ((reg4 & 0x02) != 0)
                {
                    errorData += $"AC RU Error; ";
                }
                if ((reg4 & 0x04) != 0)
                {
                    errorData += $"IE Firmware Watchdog Timer; ";
                }
                if ((reg4 & 0x08) != 0)
                {
                    errorData += $"IE HW Uncorrectable Error; ";
                }
                if ((reg4 & 0x10) != 0)
                {
                    errorData += $"IE Unexpected Shutdown Error; ";
                }
                if ((reg4 & 0x20) != 0)
                {
                    errorData += $"IE Unexpected Error; ";
                }
                if ((reg4 & 0x40) != 0)
                {
                    errorData += $"IE-Initiated Power Button Override; ";
                }
                if ((reg4 & 0x80) != 0)
                {
                    errorData += $"IE-Initiated Global Reset; ";
                }
                if ((reg5 & 0x01) != 0)
                {
                    errorData += $"Host Partition Reset Timeout; ";
                }
                if ((reg5 & 0x02) != 0)
                {
                    errorData += $"Sx Entry Timeout; ";
                }
                if ((reg5 & 0x04) != 0)
                {
                    errorData += $"Host Partition Reset Promotion; ";
                }
                if ((reg5 & 0x08) != 0)
                {
                    errorData += $"Host SMBus Message; ";
                }
                if ((reg5 & 0x10) != 0)
                {
                    errorData += $"PMC Three Strike Boot Failure Counter; ";
                }
                if ((reg5 & 0x20) != 0)
                {
                    errorData += $"Reserved bit 5 of FW Global Cause0; ";
                }
                if ((reg5 & 0x40) != 0)
                {
                    errorData += $"Reserved bit 6 of FW Global Cause0; ";
                }
                if ((reg5 & 0x80) != 0)
                {
                    errorData += $"Reserved bit 7 of FW Global Cause0; ";
                }

                if ((reg6 & 0x01) != 0)
                {
                    errorData += $"Reserved bit 0 of FW Global Cause1; ";
                }
                if ((reg6 & 0x02) != 0)
                {
                    errorData += $"Reserved bit 1 of FW Global Cause1; ";
                }
                if ((reg6 & 0x04) != 0)
                {
                    errorData += $"Reserved bit 2 of FW Global Cause1; ";
                }
                if ((reg6 & 0x08) != 0)
                {
                    errorData += $"Reserved bit 3 of FW Global Cause1; ";
                }
                if ((reg6 & 0x10) != 0)
                {
                    errorData += $"Reserved bit 4 of FW Global Cause1; ";
                }
                if ((reg6 & 0x20) != 0)
                {
                    errorData += $"Reserved bit 5 of FW Global Cause1; ";
                }
                if ((reg6 & 0x40) != 0)
                {
                    errorData += $"Reserved bit 6 of FW Global Cause1; ";
                }
                if ((reg6 & 0x80) != 0)
                {
                    errorData += $"IE Set Power Button Status; ";
                }

                // Trimming that example gives "Last Global Reset Cause: [PMC Watchdog Timer; ME
                // Firmware Watchdog Timer]" followed by a newline.
                errorData = errorData.TrimEnd(' ', ';');
                errorData += $"]\n";
                richTextBox.SelectionColor = System.Drawing.Color.Red;
                richTextBox.AppendText(errorData);
            }
        }

        /// <summary>
        /// Sends Get UMA State and returns the typed response whatever its Status; PrintUmaState
        /// checks Status later. A null or differently typed response raises NullReferenceException,
        /// which ExecuteReport does not catch.
        /// </summary>
        private GetUmaStateResponse GetUmaState()
        {
            GetUmaState request = new GetUmaState();
            GetUmaStateResponse response = MeDiag.Channel.SendRequest(request) as GetUmaStateResponse;
            if (response == null)
            {
                throw new System.NullReferenceException();
            }

            return response;
        }

        /// <summary>
        /// Prints the UMA validity flag and size from the response fetched at the start of the
        /// report. A non-success status prints a red failure line, logs a generic error and skips
        /// both values.
        /// </summary>
        private void PrintUmaState(RichTextBoxProxy richTextBox, TextBox txtLog, GetUmaStateResponse umaState)
        {
            const int padWidth = 20;

            // The response was fetched before any section ran, so GetVersionPart has already used
            // its Size by the time this status check happens.
            if (umaState.Status != DiagnosticResponseStatus.DR_SUCCESS)
            {
                richTextBox.SelectionColor = System.Drawing.Color.Red;
                richTextBox.AppendText($"\r\nFailed to send Get UMA State, response status: {umaState.Status}\r\n");
                txtLog.AppendText("Error with sending Diagnostic command.\r\n");
                return;
            }
            
            // Any non-zero SizeValid counts as valid.
            string sizeValid = umaState.SizeValid == 0 ? "Invalid" : "Valid";
            if (sizeValid.Equals("Valid"))
            {
                richTextBox.SelectionColor = System.Drawing.Color.Green;
            }
            else
            {
                richTextBox.SelectionColor = System.Drawing.Color.Red;
            }
            
            // Padding to 20 puts both values in one column; Size is printed as-is with an "MB"
            // suffix, so a size of 512 prints "512MB".
            richTextBox.AppendText($"\r\n{"UMA Size Valid:".PadRight(padWidth)}{sizeValid}\r\n");
            richTextBox.AppendText($"{"UMA Size:".PadRight(padWidth)}{umaState.Size}MB\r\n");
        }

        /// <summary>
        /// Sends Get Page Fault Statistics and prints its rate and processing-time fields under a
        /// green heading. A null or differently typed response raises NullReferenceException, which
        /// leaves ExecuteReport; a non-success status prints a red line and logs a generic error.
        /// </summary>
        private void GetPageFaultStatistics(RichTextBoxProxy richTextBox, TextBox txtLog)
        {
            // 45 fits the longest label, "Asynchronous NVM Processing Time Maximum:" at 41
            // characters, so every value starts in the same column after the three-space indent.
            const int padWidth = 45;

            GetPFStatisticsRequest request = new GetPFStatisticsRequest();
            GetPFStatisticsResponse response = MeDiag.Channel.SendRequest(request) as GetPFStatisticsResponse;
            
            if (response == null)
            {
                throw new System.NullReferenceException();
            }

            if (response.Status != DiagnosticResponseStatus.DR_SUCCESS)
            {
                richTextBox.SelectionColor = System.Drawing.Color.Red;
                richTextBox.AppendText($"\r\nFailed to send Get Page Fault Statistics, response status: {response.Status}\r\n");
                txtLog.AppendText("Error with sending Diagnostic command.\r\n");
                return;
            }

            // Only the heading is green; the values that follow are black.
            richTextBox.SelectionColor = System.Drawing.Color.Green;
            richTextBox.AppendText("\r\nPage Fault Statistics:\r\n");
            richTextBox.SelectionColor = System.Drawing.Color.Black;
            richTextBox.AppendText($"   {"Synchronous NVM Rate Average:".PadRight(padWidth)}{response.SyncNvmRateAverage} per second\r\n");
            richTextBox.AppendText($"   {"Synchronous NVM Rate Minimum:".PadRight(padWidth)}{response.SyncNvmRateMinimum} per second\r\n");
            richTextBox.AppendText($"   {"Synchronous NVM Rate Maximum:".PadRight(padWidth)}{response.SyncNvmRateMaximum} per second\r\n");
            richTextBox.AppendText($"   {"Synchronous NVM Processing Time Average:".PadRight(padWidth)}{response.SyncNvmProcessingTimeAvg} µs\r\n");
            richTextBox.AppendText($"   {"Synchronous NVM Processing Time Minimum:".PadRight(padWidth)}{response.SyncNvmProcessingTimeMin} µs\r\n");
            richTextBox.AppendText($"   {"Synchronous NVM Processing Time Maximum:".PadRight(padWidth)}{response.SyncNvmProcessingTimeMax} µs\r\n");
            richTextBox.AppendText($"   {"Synchronous UMA Rate Average:".PadRight(padWidth)}{response.SyncUmaRateAverage} per second\r\n");
            richTextBox.AppendText($"   {"Synchronous UMA Rate Minimum:".PadRight(padWidth)}{response.SyncUmaRateMinimum} per second\r\n");
            richTextBox.AppendText($"   {"Synchronous UMA Rate Maximum:".PadRight(padWidth)}{response.SyncUmaRateMaximum} per second\r\n");
            richTextBox.AppendText($"   {"Synchronous UMA Processing Time Average:".PadRight(padWidth)}{response.SyncUmaProcessingTimeAvg} µs\r\n");
            richTextBox.AppendText($"   {"Synchronous UMA Processing Time Minimum:".PadRight(padWidth)}{response.SyncUmaProcessingTimeMin} µs\r\n");
            richTextBox.AppendText($"   {"Synchronous UMA Processing Time Maximum:".PadRight(padWidth)}{response.SyncUmaProcessingTimeMax} µs\r\n");
            richTextBox.AppendText($"   {"Asynchronous NVM Rate Average:".PadRight(padWidth)}{response.AsyncNvmRateAverage} per second\r\n");
            richTextBox.AppendText($"   {"Asynchronous NVM Rate Minimum:".PadRight(padWidth)}{response.AsyncNvmRateMinimum} per second\r\n");
            richTextBox.AppendText($"   {"Asynchronous NVM Rate Maximum:".PadRight(padWidth)}{response.AsyncNvmRateMaximum} per second\r\n");
            richTextBox.AppendText($"   {"Asynchronous NVM Processing Time Average:".PadRight(padWidth)}{response.AsyncNvmProcessingTimeAvg} µs\r\n");
            richTextBox.AppendText($"   {"Asynchronous NVM Processing Time Minimum:".PadRight(padWidth)}{response.AsyncNvmProcessingTimeMin} µs\r\n");
            richTextBox.AppendText($"   {"Asynchronous NVM Processing Time Maximum:".PadRight(padWidth)}{response.AsyncNvmProcessingTimeMax} µs\r\n");
            // The segment is read from PlatformConfig.ConfigInstance here; every segment except
            // SPS_40 also gets the measurement time and CPU idle time lines.
            if (PlatformConfig.ConfigInstance.PlatformType.ServerSegment != ServerSegment.SPS_40)
            {
                richTextBox.AppendText($"   {"Measurement Time:".PadRight(padWidth)}{response.MeasurementTime} µs\r\n");
                richTextBox.AppendText($"   {"Cpu Idle Time:".PadRight(padWidth)}{response.CpuIdleTime} µs\r\n");
            }
        }
    }
}
