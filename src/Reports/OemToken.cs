using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Common;
using Common.Communication;
using Common.Communication.Diagnostic;

namespace BELBERIA.Reports
{
    /// <summary>
    /// Sends the OEM token binary (the file chosen in the Reports tab or given by -tokenBinary) to
    /// the firmware in parts and reports how each part was taken. The last part, possibly empty,
    /// is flagged as the end of the token.
    /// </summary>
    internal class OemToken : Report
    {
        private const int PART_LENGTH = 16;

        public OemToken()
        {
            Id = ReportsId.OEM_TOKEN;
            Name = "OEM Token";
            ShortName = "OemToken";
        }

        public override byte[] ExecuteReport(RichTextBoxProxy rb, TextBox txtLog)
        {
            var token = OemTokenBin.LoadBin();
            rb.SelectionColor = Color.Blue;
            rb.AppendText("--- OEM Token ---" + Environment.NewLine);
            if (token.Length == 0)
            {
                rb.SelectionColor = Color.Red;
                rb.AppendText(string.Format("No token binary: '{0}' is not set, missing or empty.{1}", OemTokenBin.OemTokenBinPath, Environment.NewLine));
                return new byte[0];
            }

            rb.SelectionColor = Color.Green;
            rb.AppendText("Token file: ".PadRight(20));
            rb.SelectionColor = Color.Black;
            rb.AppendText(string.Format("{0} ({1} bytes){2}", Path.GetFileName(OemTokenBin.OemTokenBinPath), token.Length, Environment.NewLine));

            var parts = OemTokenBin.SplitBinaryIntoParts(token, PART_LENGTH).ToList();
            for (int i = 0; i < parts.Count; i++)
            {
                var request = new SetOemTokenRequest
                {
                    PartNumber = (byte)i,
                    LastPart = (byte)(i == parts.Count - 1 ? 1 : 0),
                    TokenData = parts[i]
                };

                rb.SelectionColor = Color.Green;
                rb.AppendText(string.Format("Part {0}: ", i).PadRight(20));
                rb.SelectionColor = Color.Black;
                rb.AppendText(BitConverter.ToString(parts[i]).Replace("-", " ").PadRight(PART_LENGTH * 3 + 2));
                try
                {
                    var response = MeDiag.Channel.SendRequest(request) as DiagnosticResponse;
                    if (response == null || response.Status != DiagnosticResponseStatus.Success)
                    {
                        rb.SelectionColor = Color.Red;
                        rb.AppendText(string.Format("rejected, status: {0}{1}", response == null ? "no response" : response.Status.ToString(), Environment.NewLine));
                        txtLog.AppendText(string.Format("OEM token part {0} was rejected.\r\n", i));
                        return new byte[0];
                    }
                    rb.AppendText("accepted" + Environment.NewLine);
                }
                catch (CommChannelException e)
                {
                    rb.SelectionColor = Color.Red;
                    rb.AppendText("failed: " + e.Message + Environment.NewLine);
                    txtLog.AppendText(string.Format("Failed to send OEM token part {0}.\r\n", i));
                    return new byte[0];
                }
            }

            rb.SelectionColor = Color.Green;
            rb.AppendText(string.Format("Token sent in {0} part(s).{1}", parts.Count, Environment.NewLine));
            return token;
        }
    }
}
