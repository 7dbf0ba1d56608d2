using System;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.Communication.Diagnostic;

namespace BELBERIA.Reports
{
    /// <summary>
    /// Prints the MCTP driver statistics of port 0, every response field with its value.
    /// </summary>
    internal class MctpStatistics : Report
    {
        private const byte MCTP_PORT = 0;
        private const byte ALL_COMMAND_TYPES = 0;

        public MctpStatistics()
        {
            Id = ReportsId.MCTP_STATS;
            Name = "MCTP Statistics";
            ShortName = "MctpStatistics";
        }

        public override byte[] ExecuteReport(RichTextBoxProxy rb, TextBox txtLog)
        {
            GetMCTPStatsResponse stats;
            int status = MeDiag.SMBusCommand_GetMCTPStatistic(MCTP_PORT, ALL_COMMAND_TYPES, out stats);

            rb.SelectionColor = Color.Blue;
            rb.AppendText(string.Format("--- MCTP Statistics (port {0}) ---{1}", MCTP_PORT, Environment.NewLine));
            if (status != 0)
            {
                rb.SelectionColor = Color.Red;
                rb.AppendText(status == -1
                    ? "Failed to retrieve MCTP statistics due to communication problem!" + Environment.NewLine
                    : string.Format("Could not retrieve MCTP statistics, response status: 0x{0:X2}{1}", status, Environment.NewLine));
                txtLog.AppendText("Failed to retrieve MCTP statistics.\r\n");
                return new byte[0];
            }

            foreach (var field in stats.ValueFields)
            {
                rb.SelectionColor = Color.Green;
                rb.AppendText((field.Name + ":").PadRight(40));
                rb.SelectionColor = Color.Black;
                rb.AppendText(string.Format("{0} (0x{0:X}){1}", field.Value, Environment.NewLine));
            }

            HighlightReportLines(rb);
            return new byte[0];
        }
    }
}
