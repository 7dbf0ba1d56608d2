/*
 * Reads coverage data from the firmware in two passes, saves it as lines of a time-stamped file in
 * the working directory and prints the totals. The first pass uses BranchCondition.Undefined and
 * the second uses True. Only if both passes end with status InvalidContext does it join the two
 * sets, ask the firmware for its statement and branch counts, and save the file. Any other status
 * is printed and nothing is saved.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Common;
using Common.Communication.Diagnostic;

namespace BELBERIA.Reports
{
    internal class CoverageDataReport : Report
    {
        public CoverageDataReport()
        {
            Id = ReportsId.GET_COVERAGE;
            Name = "Get Coverage";
            ShortName = "Coverage";
        }

        public override byte[] ExecuteReport(RichTextBoxProxy rb, TextBox txtLog)
        {
            DiagnosticResponseStatus status;
            string time = DateTime.Now.Ticks.ToString();
            // Ticks give each run its own time-stamped name, so earlier result files are not
            // overwritten.
            string file = "coverage_data_" + time + ".dat";
            var count = 0;
            uint numberOfStatement = 0;
            //delete the file before
            List<string> lines = new List<string>();
            // Writing an empty list creates the file, or empties it if it exists, before any
            // request is sent.
            File.WriteAllLines(file, lines);

            var branchCondition = BranchCondition.Undefined;
            // count goes by ref into both passes, and its final value is what the report shows as
            // the number of statements.
            var coverageData = CoverageData.GetCoverageData(out status, ref count, (byte)branchCondition);
            //Check that the last msg is received
            if (DiagnosticResponseStatus.InvalidContext == status)
            {
                branchCondition = BranchCondition.True;               
                var coverageDataTmp = CoverageData.GetCoverageData(out status, ref count, (byte)branchCondition);
                if (DiagnosticResponseStatus.InvalidContext == status)
                {
                    txtLog.AppendText("The end of coverage data" + Environment.NewLine);
                    coverageData.AddRange(coverageDataTmp);
                    //read number of statements from the ME FW
                    var requestMsg = new CheckCoverageNumberRequest();                    
                    // The expected total is the statement count plus the branch count, because
                    // both passes (plain statements and the True branch condition) are counted.
                    var frame = MeDiag.Channel.SendRequest(requestMsg);
                    var response = frame as CheckCoverageNumberResponse;
                    if(response == null)
                    {
                        throw new NullReferenceException();
                    }
                    numberOfStatement = response.StatementNumber + response.BranchNumber;

                    try
                    {
                        File.WriteAllLines(file, coverageData);
                        rb.AppendText("Coverage data successfully saved to the " + file + " file" + Environment.NewLine);
                        rb.AppendText(string.Format("Number of statements: {0}", count + Environment.NewLine));
                        rb.AppendText(string.Format("FW response for number of statements: {0}", numberOfStatement + Environment.NewLine));
                        // The uint minus int is promoted to long, so the delta can be negative.
                        // For example, 100 - 103 gives -3, not a wrapped value.
                        rb.AppendText(string.Format("Delta: {0}", (numberOfStatement - count) + Environment.NewLine));
                    }
                    catch (Exception e)
                    {
                        // Only failures while saving or printing are caught here. Errors from the
                        // requests above leave the method.
                        rb.AppendText(e.Message);
                    }
                }
                else
                {
                    rb.AppendText("Coverage data reading status: " + status.ToString() + Environment.NewLine);
                }
            }
            else
            {
                rb.AppendText("Coverage data reading status: " + status.ToString() + Environment.NewLine);
            }

            return new byte[0];
        }
    }
}
