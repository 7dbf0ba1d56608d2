using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Common;
using Common.Communication.Diagnostic;

namespace BELBERIA.Reports
{
    internal class SmtDriverStatistics : Report
    {
        public SmtDriverStatistics()
        {
            Id = ReportsId.SMT_STATS;
            Name = "SMT Driver Statistics";
            ShortName = "Smt";
        }

        public override byte[] ExecuteReport(RichTextBoxProxy rb, TextBox txtLog)
        {
            byte[] output = new byte[0];
            output = output.Concat(GetSMTStatisticsPerInterface(rb, txtLog)).ToArray();
            output = output.Concat(GetSMTStatisticsPerDevice(rb, txtLog)).ToArray();
            HighlightReportLines(rb);
            return output.ToArray();
        }

        private byte[] GetSMTStatisticsPerInterface(RichTextBoxProxy txtBoxReports, TextBox txtLog)
        {
            int r;

            const string notInitialized = "value not initialized";

            for (byte curInterface = 0; curInterface < 6; curInterface++)
            {
                for (int master = 1; master >= (curInterface < 3 ? 0 : 1); master--)
                {
                    GetSMTStatisticsPerInterfaceResponse response;
                    r = MeDiag.SMBusCommand_GetSMTStatisticsPerInterface(curInterface, (byte)master, out response);
                    if (r != (int)ReturnCode.Success)
                    {
                        txtLog.AppendText("Failed to retrieve SMT Statistics for " + (master == 1 ? "Master" : "Slave") + " on Interface: 0x" + curInterface.ToString("X2") + "\n");
                        txtLog.ScrollToCaret();
                    }
                    else
                    {
                        var statisticsDictionary = new Dictionary<string, uint>();
                        SMTStatisticsUpdate(ref statisticsDictionary, response);

                        txtBoxReports.SelectionColor = Color.Blue;
                        txtBoxReports.AppendText("--- SMT Statistics for " + (master == 1 ? "Master" : "Slave") + " on Interface: 0x" + curInterface.ToString("X2") + " ---\r\n");

                        uint bitMaskUint32 = 1;
                        foreach (var statistic in statisticsDictionary)
                        {
                            txtBoxReports.SelectionColor = Color.Green;
                            txtBoxReports.AppendText(statistic.Key.PadRight(50));
                            txtBoxReports.SelectionColor = Color.Black;
                            txtBoxReports.AppendText((Convert.ToBoolean(response.DrvStatState & bitMaskUint32) ? statistic.Value.ToString("D") : notInitialized) + "\r\n");
                            bitMaskUint32 <<= 1;
                        }
                        txtBoxReports.AppendText("\r\n");
                    }
                }
            }
            return new byte[0];
        }

        private byte[] GetSMTStatisticsPerDevice(RichTextBoxProxy txtBoxReports, TextBox txtLog)
        {
            var deviceInventory = new SmtDevice[1];
            var statisticsDictionary = new Dictionary<string, uint>();
            int r;

            const string notInitialized = "value not initialized";

            r = MeDiag.SMBusCommand_GetDeviceInventory(ref deviceInventory);

            if (r == (int)ReturnCode.NoSMTDevicesFoundInDiag)
            {
                txtBoxReports.SelectionColor = Color.Blue;
                txtBoxReports.AppendText("--- SMT Statistics per device ---\r\n");
                txtBoxReports.SelectionColor = Color.Green;
                txtBoxReports.AppendText("Status:".PadRight(50));
                txtBoxReports.SelectionColor = Color.Red;
                txtBoxReports.AppendText("No SMT devices found\r\n");
                txtLog.AppendText("No SMT devices found.\r\n");
                txtLog.ScrollToCaret();
            }
            else if (r != (int)ReturnCode.Success)
            {
                txtLog.AppendText("Failed to retrieve SMT device inventory!\r\n");
                txtLog.ScrollToCaret();
            }
            else
            {
                uint bitMaskUint32;
                for (var e = 0; e < deviceInventory.Length; e++)
                {
                    GetSMTStatisticsPerDeviceResponse response;
                    r = MeDiag.SMBusCommand_GetSMTStatisticsPerDevice(deviceInventory[e].logicalAddress, deviceInventory[e].transportChannel, out response);
                    if (r != (int)ReturnCode.Success)
                    {
                        txtLog.AppendText("Failed to retrieve SMT Device Statistics; Address: 0x" + deviceInventory[e].logicalAddress.ToString("X2") + "; Channel: 0x" + deviceInventory[e].transportChannel.ToString("X2") + " ---\n");
                    }
                    else
                    {
                        SMTStatisticsUpdate(ref statisticsDictionary, response);

                        txtBoxReports.SelectionColor = Color.Blue;
                        txtBoxReports.AppendText("--- SMT Statistics for device at Address: 0x" + deviceInventory[e].logicalAddress.ToString("X2") + " on Channel: 0x" + deviceInventory[e].transportChannel.ToString("X2") + " ---\r\n");

                        bitMaskUint32 = 1;
                        foreach (var statistic in statisticsDictionary)
                        {
                            txtBoxReports.SelectionColor = Color.Green;
                            txtBoxReports.AppendText(statistic.Key.PadRight(50));
                            txtBoxReports.SelectionColor = Color.Black;
                            txtBoxReports.AppendText((Convert.ToBoolean(response.DrvStatState & bitMaskUint32) ? statistic.Value.ToString("D") : notInitialized) + "\r\n");
                            bitMaskUint32 <<= 1;
                        }

                        if (e != deviceInventory.Length - 1)
                        {
                            txtBoxReports.AppendText("\r\n");
                        }
                    }
                }
            }
            return new byte[0];
        }

        private void SMTStatisticsUpdate(ref Dictionary<string, uint> SMTStatistics, IGetStatisticsResponse stats)
        {
            SMTStatistics.Clear();

            SMTStatistics.Add("Amount of time [us] sent data:", stats.SendTime);
            SMTStatistics.Add("Amount of time [us] received data:", stats.RcvdTime);
            SMTStatistics.Add("Amount of data physically sent in bits:", stats.DataSendPhys);
            SMTStatistics.Add("Amount of data physically received in bits:", stats.DataRcvdPhys);
            SMTStatistics.Add("Amount of data sent in bytes:", stats.DataSend);
            SMTStatistics.Add("Amount of data received in bytes:", stats.DataRcvd);
            SMTStatistics.Add("Number of repeats:", stats.NbOfRepeats);
            SMTStatistics.Add("Number of checksum errors:", stats.NbOfChecksumError);
            SMTStatistics.Add("Number of lack of response:", stats.NbOfLackOfResp);
            SMTStatistics.Add("Number of timeouts:", stats.NbOfTimeouts);
            SMTStatistics.Add("Number of bus errors:", stats.NbOfBusErrors);
            SMTStatistics.Add("Number of failed transactions:", stats.NbOfFailedTrans);
            SMTStatistics.Add("Number of fails due to system memory limitations:", stats.NbOfSystemFails);
            SMTStatistics.Add("Maxium amount of time send data in us:", stats.MaxTransTime);
        }
    }
}
