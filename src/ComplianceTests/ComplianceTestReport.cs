using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace BELBERIA.ComplianceTests
{
    /// <summary>
    /// The compliance tests report: asks for the user data first (UserDialogResult is that form's
    /// result), then lists the platform data and every logged test with its result and messages.
    /// </summary>
    public partial class ComplianceTestReport : Form
    {
        public DialogResult UserDialogResult { get; private set; }

        public ComplianceTestReport(ComplianceTestLogger logger)
        {
            this.InitializeComponent();

            ComplianceTestReportUserDataForm.ReportInfoTableData info;
            using (var userData = new ComplianceTestReportUserDataForm())
            {
                UserDialogResult = userData.ShowDialog();
                info = userData.ReportInfoTable;
            }

            if (UserDialogResult == DialogResult.OK)
            {
                FillReport(info, logger);
            }
        }

        private void AppendLine(string text, Color color)
        {
            reportTextBox.SelectionColor = color;
            reportTextBox.AppendText(text + Environment.NewLine);
        }

        private void FillReport(ComplianceTestReportUserDataForm.ReportInfoTableData info, ComplianceTestLogger logger)
        {
            AppendLine("Compliance Tests Report", Color.Blue);
            AppendLine("Date: " + info.ReportDate, Color.Black);
            AppendLine("Company name: " + info.CompanyName, Color.Black);
            AppendLine("User e-mail: " + info.UserEmail, Color.Black);
            AppendLine("CPU ID: " + info.CpuId, Color.Black);
            AppendLine("PCH ID: " + info.PchId, Color.Black);
            AppendLine("CAP: " + info.Cap, Color.Black);
            AppendLine("BIOS version: " + info.BiosVersion, Color.Black);
            AppendLine("Topology: " + info.Topology, Color.Black);
            AppendLine("Platform: " + info.Platform, Color.Black);
            AppendLine("FW version: " + info.FwVersion, Color.Black);
            AppendLine("Features:", Color.Black);
            AppendLine(info.FeaturesList, Color.Black);
            AppendLine(string.Empty, Color.Black);

            int passed = 0, failed = 0, unknown = 0;
            foreach (var entry in logger.ComplianceTestLog)
            {
                AppendLine(string.Format("{0}: {1}", entry.TestName, entry.ResultString), Color.FromName(entry.ResultStringColor));
                if (!string.IsNullOrEmpty(entry.TestEndMessage))
                    AppendLine("    " + entry.TestEndMessage, Color.Black);
                foreach (var message in entry.Messages)
                    AppendLine("    " + message.Text, Color.DimGray);

                if (entry.Result == TestResultType.Passed)
                    passed++;
                else if (entry.Result == TestResultType.Failed)
                    failed++;
                else
                    unknown++;
            }
            AppendLine(string.Empty, Color.Black);
            AppendLine(string.Format("Tests: {0}, passed: {1}, failed: {2}, unknown: {3}", logger.ComplianceTestLog.Count, passed, failed, unknown), Color.Blue);
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            using (var saveFileDialog = new SaveFileDialog { Filter = "Rich text (*.rtf)|*.rtf|Text (*.txt)|*.txt", FileName = "ComplianceTestsReport.rtf" })
            {
                if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    if (Path.GetExtension(saveFileDialog.FileName).Equals(".txt", StringComparison.OrdinalIgnoreCase))
                        reportTextBox.SaveFile(saveFileDialog.FileName, RichTextBoxStreamType.PlainText);
                    else
                        reportTextBox.SaveFile(saveFileDialog.FileName, RichTextBoxStreamType.RichText);
                }
            }
        }
    }
}
