/*
 * Builds the HECI statistics report. For each HeciDeviceIdx value, ExecuteReport asks the firmware
 * for that device's statistics through MeDiag.Channel and writes the counters, registers and last
 * headers as colored label and value pairs. It decodes the last bad header when that header is
 * nonzero, then dumps the device's circular buffer read over SMBus. An error for one device is
 * written into the report and the loop moves on to the next device. Highlighting is applied once
 * at the end, and the returned byte array is always empty.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

using Common;
using Common.Communication;
using Common.Communication.Diagnostic;

namespace BELBERIA.Reports
{
    class HeciStatistics : Report
    {
        public HeciStatistics():base()
        {
            Id = ReportsId.HECI_STATS;
            Name = "Heci Statistics";
            ShortName = "Heci";
        }     
        
        public override byte[] ExecuteReport(RichTextBoxProxy rb, TextBox txtLog)
        {
            // Enum.GetValues yields the members in order of their numeric values; devices are
            // numbered from 1 in the report, so index 0 prints as HECI 1.
            foreach (HeciDeviceIdx heciIdx in Enum.GetValues(typeof(HeciDeviceIdx)))
            {               
                Byte heciDevNumber = (byte)heciIdx;
                try
                {
                    // Throws ReportsException when the response is missing, of the wrong type, not
                    // fully loaded or not successful; the catch below then prints the message in
                    // red and skips the rest of this device's block.
                    GetHECIStatisticsResponse heciStatisticsResp = GetHECIStatistics(heciIdx);

                    //print HECI STATS
                    rb.SelectionColor = Color.Blue;
                    rb.AppendText("--- HECI " + (heciDevNumber + 1) + " Statistics ---\n");
                    rb.SelectionColor = Color.Green;
                    rb.AppendText("Number of Driver Requests: ");
                    rb.SelectionColor = Color.Black;
                    rb.AppendText(heciStatisticsResp.NumberOfDrvMsg + "\n");
                    rb.SelectionColor = Color.Green;
                    rb.AppendText("Number of Unrecognized Requests: ");
                    rb.SelectionColor = Color.Black;
                    rb.AppendText(heciStatisticsResp.NumberOfUnrecognizedMsg + "\n");
                    rb.SelectionColor = Color.Green;
                    rb.AppendText("Buffer Overflow: ");
                    rb.SelectionColor = Color.Black;
                    rb.AppendText(heciStatisticsResp.BufferOverflow + "\n");
                    rb.SelectionColor = Color.Green;
                    rb.AppendText("Me to Host Counter: ");
                    rb.SelectionColor = Color.Black;
                    rb.AppendText(heciStatisticsResp.Me2HostMsg + "\n");
                    rb.SelectionColor = Color.Green;
                    rb.AppendText("Bad Headers Counter: ");
                    rb.SelectionColor = Color.Black;
                    rb.AppendText(heciStatisticsResp.BadHeaderCnt + "\n");
                    rb.SelectionColor = Color.Green;
                    rb.AppendText("Link Status:");
                    rb.SelectionColor = Color.Black;
                    rb.AppendText(" 0x" + heciStatisticsResp.LinkStatus.ToString("X2") + "\n");
                    rb.SelectionColor = Color.Green;
                    rb.AppendText("Last Bad Header:");
                    rb.SelectionColor = Color.Black;
                    rb.AppendText(" 0x" + heciStatisticsResp.LastBadHeader.ToString("X8")); 

                    // A zero header is printed only as 0x00000000; any other value is also decoded
                    // into its address, length and completion fields.
                    if (heciStatisticsResp.LastBadHeader != 0)
                    {
                        rb.AppendText(" ");
                        InformationHeciParseHeciHeader(heciStatisticsResp.LastBadHeader, rb);
                    }
                    rb.AppendText("\n"); 
                    rb.SelectionColor = Color.Green;
                    rb.AppendText("Host control status register: ");
                    rb.SelectionColor = Color.Black;
                    rb.AppendText("0x" + heciStatisticsResp.HostCtrlStatusReg.ToString("X8") + "\n");
                    rb.SelectionColor = Color.Green;
                    rb.AppendText("ME control status register: ");
                    rb.SelectionColor = Color.Black;
                    rb.AppendText("0x" + heciStatisticsResp.MeCtrlStatusReg.ToString("X8") + "\n");
                    rb.SelectionColor = Color.Green;
                    rb.AppendText("Host to ME Last three HECI headers: ");
                    rb.SelectionColor = Color.Black;
                    rb.AppendText(heciStatisticsResp.HostToMeLastThreeHeciHdrString);
                    rb.AppendText("\n");
                    rb.SelectionColor = Color.Green;
                    rb.AppendText("ME to Host Last three HECI headers: ");
                    rb.SelectionColor = Color.Black;
                    rb.AppendText(heciStatisticsResp.MeToHostLastThreeHeciHdrString);
                    rb.AppendText("\n");
                    rb.SelectionColor = Color.Green;
                    rb.AppendText("Raw data: ");
                    rb.SelectionColor = Color.Black;
                    rb.AppendText(heciStatisticsResp.HostToMeMessageString);
                    rb.AppendText("\n");
                    // The buffer dump uses MeDiag's SMBus command rather than the diagnostic
                    // channel, and it writes its nonzero SMBus statuses to the report and the log
                    // itself instead of throwing them.
                    partReportHeciCircularBufferData(rb, txtLog, heciDevNumber);

                    if (heciDevNumber != (heciStatisticsResp.Length - 1)) rb.AppendText("\n");
                }
                catch (ReportsException e)
                {
                    rb.SelectionColor = Color.Red;
                    rb.AppendText(e.Message);
                }
                catch (CommChannelException)
                {
                    // A communication failure writes a plain one-line note in whatever color was
                    // last selected, and the loop continues with the next device.
                    rb.AppendText(string.Format("Failed to retrieve get HECI {0} statistic due to communication problem!{1}", heciDevNumber + 1, Environment.NewLine));
                }                
            }

            HighlightReportBytes(rb); //apply highlighting only after last device

            return new byte[0];
        }

        /// <summary>
        /// Get HECI circular buffer content: 2 messages - host to me, me to host;
        /// Messages are sent in portions by 4 Dwords
        /// Please refer ODC spec chapter 2.14 Concise tool compatibility support: smbus command definitions
        /// </summary>
        private byte[] partReportHeciCircularBufferData(RichTextBoxProxy txtBoxReports, TextBox txtLog, int device)
        {
            // Holds the last SMBus status: the code treats 0x84 as a disabled circular buffer and
            // any other nonzero value as a read failure.
            int SmbErrorStatus = 0;
            int deviceMax = 3;
            // Function 0 is the Host to ME buffer and function 1 the ME to Host buffer.
            int functionMax = 2;

            if (device >= deviceMax)
            {
                //For some reason MEI driver returns all zeros if asked for 3-rd device index. Exclude it.
                return new byte[0];
            }

            // The header builder holds the device title only until the first function's text is
            // printed and cleared. The title therefore appears once, above Host to ME, and the
            // second pass prints just "ME to Host".
            StringBuilder sbHeaderStrPacket = new StringBuilder();
            sbHeaderStrPacket.AppendFormat("HECI {0} Circular Buffer Data\n", device + 1);

            for (byte heciFunction = 0; heciFunction < functionMax; ++heciFunction)
            {
                txtBoxReports.SelectionColor = Color.Blue;
                if (heciFunction == 0) sbHeaderStrPacket.Append("Host to ME\n");
                else if (heciFunction == 1) sbHeaderStrPacket.Append("ME to Host\n");
                else sbHeaderStrPacket.Append("Unknown function\n");
                

                StringBuilder sbHeciCircBufStrPacket = new StringBuilder();

                // The end flag and the quadlet array are passed by ref and overwritten by each
                // SMBus read; nrDwordsRead counts every dword of this function across portions,
                // and that count sets the line breaks.
                Byte heciCircBufMsgEndFlag = 0;
                uint[] heciCircBufQuadlet = new uint[4];
                int nrDwordsRead = 0;

                for (Byte heciCircBufOffset = 0; heciCircBufOffset < 0xFF; heciCircBufOffset += 4)  // 4 dawords portion = 4 bytes * 4
                {
                    // Each call fills the array with one portion of four dwords, starting at
                    // heciCircBufOffset.
                    SmbErrorStatus = MeDiag.SMBusCommand_GetHeciCircularBuffer((byte)device, heciFunction,
                                                                    heciCircBufOffset, ref heciCircBufMsgEndFlag, ref heciCircBufQuadlet);
                    if (SmbErrorStatus == 0) //0 - SMBus Status OK
                    {
                        foreach (uint heciPayloadDWord in heciCircBufQuadlet)
                        {
                            sbHeciCircBufStrPacket.AppendFormat("{0:X8}", heciPayloadDWord);
                            ++nrDwordsRead;

                            // Dwords 1 to 7 are each followed by three spaces and dword 8 by a
                            // newline, so each output row holds eight 8-digit hex values.
                            if ((nrDwordsRead % 8) == 0) //each 8 dwords separate with new line
                            {
                                sbHeciCircBufStrPacket.Append("\n");
                            }
                            else
                            {
                                sbHeciCircBufStrPacket.Append("   ");
                            }
                                                       

                        }
                        // A nonzero end flag means more data follows. A zero flag ends the read
                        // and adds a newline only when the last row is incomplete, for example
                        // after 4 dwords, since 4 % 8 is 4.
                        if (heciCircBufMsgEndFlag != 0) continue; //Take next portion of dwords
                        else
                        {
                            //We've reached last significant dword. Break.
                            if (nrDwordsRead % 8 == 0) break;
                            else
                            {
                                sbHeciCircBufStrPacket.Append("\n");
                                break;
                            }
                                
                        }

                    }
                    else
                    {
                        // Either error returns at once. Text already printed for an earlier
                        // function stays, while this function's header and collected data are
                        // dropped and the remaining function is not read.
                        if (SmbErrorStatus == 0x84)
                        {
                            txtBoxReports.SelectionColor = Color.Red;
                            txtBoxReports.AppendText(String.Format("HECI {0} circular buffer is disabled!\r\n", device + 1));
                            txtLog.AppendText(String.Format("Failed to retrieve HECI {0} circular buffer content!\r\n", device + 1));
                            txtLog.ScrollToCaret();
                            return new byte[0];
                        }
                        else
                        {
                            txtBoxReports.SelectionColor = Color.Red;
                            txtBoxReports.AppendText(String.Format("Could not retrieve HECI {0} circular buffer content!\r\n", device + 1));
                            txtLog.AppendText(String.Format("Failed to retrieve HECI {0} circular buffer content!\r\n", device + 1));
                            txtLog.ScrollToCaret();
                            return new byte[0];
                            //There was an error status, we don't need to check the Completion code
                        }
                    }
                }
                // A function's header and hex data are printed only after its whole read succeeds.
                txtBoxReports.SelectionColor = Color.Blue;
                txtBoxReports.AppendText(sbHeaderStrPacket.ToString());
                txtBoxReports.AppendText(sbHeciCircBufStrPacket.ToString()); //Print bytes
                sbHeaderStrPacket.Clear();
                sbHeciCircBufStrPacket.Clear();
            }

            return new byte[0];

        }    
            
        /// <summary>
        /// Splits a 32-bit HECI header into ME address (bits 0-7), host address (bits 8-15), length
        /// (from bit 16) and completion flag (bit 31), and prints them in decimal. For 0x80040201
        /// this gives ME Addr 1, Host Addr 2, Msg Len 4, Msg Complete 1.
        /// </summary>
        private void InformationHeciParseHeciHeader(uint header, RichTextBoxProxy txtBoxReports)
        {
            const int HECI_RECV_HEADER_ADDR_BYTE_OFFSET = 0;
		    const int HECI_RECV_HEADER_HOST_BYTE_OFFSET = 8;
            const int HECI_RECV_HEADER_LENGTH_BYTE_OFFSET = 16;
            const int HECI_RECV_HEADER_MESSAGE_COMPLETE_BYTE_OFFSET = 31;

            byte mCPuAddr = (byte)((header >> HECI_RECV_HEADER_ADDR_BYTE_OFFSET) & 0xFF);
            byte hostAddr = (byte)((header >> HECI_RECV_HEADER_HOST_BYTE_OFFSET) & 0xFF);
            byte msgLen = (byte)((header >> HECI_RECV_HEADER_LENGTH_BYTE_OFFSET) & 0x1FF);
            byte isComplete = (byte)((header >> HECI_RECV_HEADER_MESSAGE_COMPLETE_BYTE_OFFSET) & 0x1);

            txtBoxReports.AppendText("(" + "ME Addr: " + mCPuAddr + " " + "Host Addr: " + hostAddr + " " + "Msg Len: " + msgLen + " " + "Msg Complete: " + isComplete + ")" + " ");
        }

        /// <summary>
        /// Sends one diagnostic request for the given device; the as-cast turns a response of
        /// another type into null, which is handled like a failed status.
        /// </summary>
        private GetHECIStatisticsResponse GetHECIStatistics(Common.HeciDeviceIdx deviceIdx)
        {
            GetHECIStatisticsRequest req = new GetHECIStatisticsRequest() {DeviceIdx = deviceIdx};
            GetHECIStatisticsResponse resp = MeDiag.Channel.SendRequest(req) as GetHECIStatisticsResponse;

            if (resp == null || !resp.IsDataLoadedCorrect || resp.Status != DiagnosticResponseStatus.Success)
            {
                // The message numbers devices from 1 to match the report headings.
                throw new ReportsException(string.Format("Could not retrieve HECI {0} statistic!{1}", (int)deviceIdx + 1, Environment.NewLine));
            }
            return resp;
        }
    }
}
