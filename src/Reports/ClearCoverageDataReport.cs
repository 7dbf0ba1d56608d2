/*
 * Report that sends the command to clear coverage data and writes the outcome to the rich text
 * box, with a success line or the returned status. It always returns an empty byte array.
 */
using System;
using System.Windows.Forms;
using Common;
using Common.Communication.Diagnostic;

namespace BELBERIA.Reports
{
    class ClearCoverageDataReport : Report
    {
        public ClearCoverageDataReport()
            : base()
        {
            Id = ReportsId.CLEAR_COVERAGE;
            Name = "Clear Coverage";
            ShortName = "ClearCoverage";
        }

        public override byte[] ExecuteReport(RichTextBoxProxy rb, TextBox txtLog)
        {
            DiagnosticResponseStatus status;
            CoverageData.ClearCoverageData(out status);
            // Any status other than SUCCESS is printed by name rather than thrown.
            if (status == DiagnosticResponseStatus.SUCCESS)
            {
                rb.AppendText("Coverage data successfully cleared." + System.Environment.NewLine);
            }
            else
            {
                rb.AppendText("Clear Coverage Data command response status: " + status.ToString() + System.Environment.NewLine);
            }
            byte[] response = new byte[0];

            return response;
        }
    }
}
