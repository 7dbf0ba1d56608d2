/*
 * Builds the extended Node Manager state report in a rich text box. Seven parts run in a fixed
 * order. Each part finds its component in ReportsData.Components by exact name, writes the
 * component name in blue, then queries every data id and sub id over SMBus and prints one line for
 * each. DisplayComponentData prints each result line, black with hex values on success or red with
 * the error code on failure. The coloured lines are then passed to HighlightReportLines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace BELBERIA.Reports
{
    /// <summary>
    /// Implements Node Manager State Check Extended Report
    /// </summary>
    class NMStateCheckExt : Report
    {
        /// <summary>
        /// Joins data id and sub id in the line label. For example, id 3 and sub id 1 give "3.1".
        /// </summary>
        const string _separator = ".";
        public NMStateCheckExt()
        {
            Id = ReportsId.NM_STATE_CHECK_EXT;
            Name = "Node Manager State Check Extended";
            ShortName = "NmExt";
        }

        /// <summary>
        /// A missing component makes its part throw MeDiagException, which stops the later parts
        /// and skips HighlightReportLines. The empty array returned means the report yields no raw
        /// data, only text.
        /// </summary>
        public override byte[] ExecuteReport(Common.RichTextBoxProxy rb, TextBox txtLog)
        {
            StatusMonitorPart(rb);
            MsPmbusExtPluginPart(rb);
            MsPeciPluginPart(rb);
            PbcPart(rb);
            PSCPart(rb);
            PsuOptimPart(rb);
            PtamPart(rb);

            HighlightReportLines(rb);
            return new Byte[0];
        }

        /// <summary>
        /// Wraps a single value in a list so that both overloads share one formatting path.
        /// </summary>
        private void DisplayComponentData(Common.RichTextBoxProxy rb, int err, NmComponentData data, byte subId, ulong valueToDisplay)
        {
            DisplayComponentData(rb, err, data, subId, new List<ulong>() { valueToDisplay });
        }
        /// <summary>
        /// On success a line reads "   {id}.{sub}" padded to 10 characters, followed by "
        /// 0x{value}" for each value. For example, id 2, sub id 1 and values 5, 0 give "   2.1
        /// 0x5 0x0". On a non-zero err, the label is followed by " Failure: 0x{err}" in red.
        /// </summary>
        private void DisplayComponentData(Common.RichTextBoxProxy rb, int err, NmComponentData data, byte subId, IEnumerable<ulong> valuesToDisplay)
        {
            if (err == 0)
            {
                // The colour must be set before AppendText so the appended text takes it. It stays
                // in effect until the next part sets blue for its header.
                rb.SelectionColor = System.Drawing.Color.Black;
                rb.AppendText(string.Format("   {0}{1}{2}", data.Id, _separator, subId).PadRight(10));
                foreach (ulong value in valuesToDisplay)
                {
                    rb.AppendText(String.Format(" 0x{0:X}", value));
                }
                rb.AppendText(System.Environment.NewLine);
            }
            else
            {
                rb.SelectionColor = System.Drawing.Color.Red;
                rb.AppendText(string.Format("   {0}{1}{2}", data.Id, _separator, subId).PadRight(10));
                // Only err (index 1) and the newline (index 2) appear in the text. Unlike the
                // success branch, this string ends the line itself.
                rb.AppendText(String.Format(" Failure: 0x{1:X}{2}", data.Name, err, System.Environment.NewLine));
            }
        }

        private void StatusMonitorPart(Common.RichTextBoxProxy rb)
        {
            rb.SelectionColor = System.Drawing.Color.Blue;
            NmComponent component = ReportsData.Components.FirstOrDefault(c => c.Name == "NM Status Monitor Component");
            if (component == null)
            {
                throw new Common.MeDiagException(String.Format("Cannnot find : {0}", "NM Status Monitor Component"));
            }
            rb.AppendText(string.Format("{0}{1}", component.Name, System.Environment.NewLine));
            // Passed by ref and kept across iterations. Each line shows the mask and the
            // activation type as they stand after that call.
            ushort enabledMask = 0;
            byte activationType = 0;

            foreach (var data in component.Data)
            {
                foreach(int subId in data.SubIds)
                {
                    var err = MeDiag.SMBusCommand_GetNMStatusMonitor(data.Id, (byte)subId, ref enabledMask, ref activationType);
                    // Each status-monitor line shows two values, the enabled mask first and the
                    // activation type second.
                    DisplayComponentData(rb, err, data, (byte)subId, new List<ulong>(){enabledMask, activationType});
                }
            }
        }

        private void MsPmbusExtPluginPart(Common.RichTextBoxProxy rb)
        {
            rb.SelectionColor = System.Drawing.Color.Blue;

            // One four-byte buffer is reused for every sub id, so each call overwrites the
            // previous value.
            byte[] inBuffer = new byte[4];
            NmComponent component = ReportsData.Components.FirstOrDefault(c => c.Name == "MsPmbusExtPlugin Component");
            if (component == null)
            {
                throw new Common.MeDiagException(String.Format("Cannnot find : {0}", "MsPmbusExtPlugin Component"));
            }
            rb.AppendText(string.Format("{0}{1}", component.Name, System.Environment.NewLine));

            foreach (var data in component.Data)
            {
                foreach (int subId in data.SubIds)
                {
                    var err = MeDiag.SMBusCommand_GetMsPmbusExtPluginData(data.Id, (byte)subId, ref inBuffer);
                    // Assembles a little-endian 32-bit value. For example, bytes {0x78, 0x56,
                    // 0x34, 0x12} give 0x12345678. In the default unchecked context, the cast
                    // keeps the bit pattern even when the top byte is 0x80 or more.
                    uint value = (uint)(inBuffer[0] + (inBuffer[1] << 8) + (inBuffer[2] << 16) + (inBuffer[3] << 24));

                    DisplayComponentData(rb, err, data, (byte)subId, value);
                }
            }
        }

        private void MsPeciPluginPart(Common.RichTextBoxProxy rb)
        {
            rb.SelectionColor = System.Drawing.Color.Blue;

            // A one-byte buffer, since only inBuffer[0] is displayed for PECI plugin data.
            byte[] inBuffer = new byte[1];
            NmComponent component = ReportsData.Components.FirstOrDefault(c => c.Name == "MsPeciPlugin Component");
            if (component == null)
            {
                throw new Common.MeDiagException(String.Format("Cannnot find : {0}", "MsPeciPlugin Component"));
            }
            rb.AppendText(string.Format("{0}{1}", component.Name, System.Environment.NewLine));

            foreach (var data in component.Data)
            {
                foreach (int subId in data.SubIds)
                {
                    var err = MeDiag.SMBusCommand_GetMsPeciPluginData(data.Id, (byte)subId, ref inBuffer);
                    // Shows the first byte of whatever array inBuffer refers to after the ref
                    // call.
                    DisplayComponentData(rb, err, data, (byte)subId, inBuffer[0]);
                }
            }
        }


        private void PbcPart(Common.RichTextBoxProxy rb)
        {
            rb.SelectionColor = System.Drawing.Color.Blue;

            // Reused across sub ids and widened to ulong when passed to the single-value overload.
            uint data1 = 0; 
            NmComponent component = ReportsData.Components.FirstOrDefault(c => c.Name == "PBC Component");
            if (component == null)
            {
                throw new Common.MeDiagException(String.Format("Cannnot find : {0}", "PBC Component"));
            }
            rb.AppendText(string.Format("{0}{1}", component.Name, System.Environment.NewLine));

            foreach (var data in component.Data)
            {
                foreach (int subId in data.SubIds)
                {
                    var err = MeDiag.SMBusCommand_GetPbcData(data.Id, (byte)subId, ref data1);
                    DisplayComponentData(rb, err, data, (byte)subId, data1);
                }
            }
        }

        private void PsuOptimPart(Common.RichTextBoxProxy rb)
        {
            rb.SelectionColor = System.Drawing.Color.Blue;

            // Kept as ulong, so the full 64-bit value is displayed.
            ulong data1 = 0; 
            NmComponent component = ReportsData.Components.FirstOrDefault(c => c.Name == "PSU Optim Component");
            if (component == null)
            {
                throw new Common.MeDiagException(String.Format("Cannnot find : {0}", "PSU Optim Component"));
            }
            rb.AppendText(string.Format("{0}{1}", component.Name, System.Environment.NewLine));

            foreach (var data in component.Data)
            {
                foreach (int subId in data.SubIds)
                {
                    var err = MeDiag.SMBusCommand_GetPsuOptimData(data.Id, (byte)subId, ref data1); 
                    DisplayComponentData(rb, err, data, (byte)subId, data1);
                }
            }
        }

        private void PtamPart(Common.RichTextBoxProxy rb)
        {
            rb.SelectionColor = System.Drawing.Color.Blue;

            // Kept as ulong, like the PSU Optim value, so the full 64-bit value is displayed.
            ulong data1 = 0; 
            NmComponent component = ReportsData.Components.FirstOrDefault(c => c.Name == "PTAM Component");
            if (component == null)
            {
                throw new Common.MeDiagException(String.Format("Cannnot find : {0}", "PTAM Component"));
            }
            rb.AppendText(string.Format("{0}{1}", component.Name, System.Environment.NewLine));

            foreach (var data in component.Data)
            {
                foreach (int subId in data.SubIds)
                {
                    var err = MeDiag.SMBusCommand_GetPtamData(data.Id, (byte)subId, ref data1);
                    DisplayComponentData(rb, err, data, (byte)subId, data1);
                }
            }
        }

        private void PSCPart(Common.RichTextBoxProxy rb)
        {
            rb.SelectionColor = System.Drawing.Color.Blue;

            // The loop variable is named dt here because data holds the returned value.
            uint data = 0; 
            NmComponent component = ReportsData.Components.FirstOrDefault(c => c.Name == "PSC Component");
            if (component == null)
            {
                throw new Common.MeDiagException(String.Format("Cannnot find : {0}", "PSC Component"));
            }
            rb.AppendText(string.Format("{0}{1}", component.Name, System.Environment.NewLine));

            foreach (var dt in component.Data)
            {
                foreach (int subId in dt.SubIds)
                {
                    var err = MeDiag.SMBusCommand_GetPscData(dt.Id, (byte)subId, ref data); 
                    // The uint result is widened to ulong for the single-value overload.
                    DisplayComponentData(rb, err, dt, (byte)subId, (ulong)data);
                }
            }

        }

    }
}
