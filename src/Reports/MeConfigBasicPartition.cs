using System.Text;
using System.Windows.Forms;
using Common;
using Common.Communication.MFS;

namespace BELBERIA.Reports
{
    internal class MeConfigBasicPartition : Report
    {
        public static MfsDirStructure MfsFilesColl = new MfsDirStructure(DirectoryMap[MfsBaseDirectory.ConfigurationDirectory]);

        public MeConfigBasicPartition()
        {
            Id = ReportsId.ME_CONF_BASIC;
            Name = "ME configuration Basic Partition";
            ShortName = "MeConfBasic";
        }

        public void AddDirRecordToTextBox(RichTextBoxProxy myTextBox, MfsDirRespCtx myMfsDirCtx, int id, int level)
        {
            var text = new StringBuilder();
            var shiftWidth = 2 * (level - 1);

            text.Append(string.Format("\\\\{0}", id).PadRight(8));
            text.Append((System.Convert.ToString(myMfsDirCtx.Attribs, 8)).PadLeft(8, '0').PadLeft(10));
            text.Append(myMfsDirCtx.Length.ToString().PadLeft(9));

            var type = string.Empty;
            if (MfsDirStructure.IsDirectory(myMfsDirCtx))
            {
                type = "[DIR]";
            }

            text.Append(type.PadLeft(6));
            text.Append(new string(' ', 2 + shiftWidth));
            text.AppendLine(myMfsDirCtx.FileNameAscii);

            myTextBox.AppendText(text.ToString());
        }

        public override byte[] ExecuteReport(RichTextBoxProxy rb, TextBox txtLog)
        {
            rb.AppendText("Nr      Attributes     Size  Type  File Name ASCII\n");
            MfsFilesColl.SkipEmpty = true;
            meConfigRead(rb, txtLog, AddDirRecordToTextBox, ref MfsFilesColl);

            return new byte[0];
        }
    }
}
