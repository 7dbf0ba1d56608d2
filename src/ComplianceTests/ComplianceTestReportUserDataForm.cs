/*
 * Collects report details typed by the user into the public ReportInfoTable struct, then, on
 * submit, adds the report date, firmware feature names, platform name and firmware version read
 * through MeDiag. The dialog result is OK only when every MeDiag read succeeds, so a caller should
 * read ReportInfoTable only when the result is OK. Clicking any label moves focus to its text box.
 */
using System;
using System.Windows.Forms;
using Common;
using System.Linq;
using Common.Communication;

namespace BELBERIA.ComplianceTests
{
    public partial class ComplianceTestReportUserDataForm : Form
    {
        /// <summary>
        /// A struct field, so the assignments in submitButton_Click change the form's own copy. A
        /// caller must read it back from the form after the dialog closes.
        /// </summary>
        public ReportInfoTableData ReportInfoTable;

        public ComplianceTestReportUserDataForm()
        {
            this.InitializeComponent();
        }

        private void submitButton_Click(object sender, EventArgs e)
        {
            // The typed values are copied before the try, so they are stored even when a later
            // MeDiag call fails.
            this.ReportInfoTable.CompanyName = this.companyNameInput.Text;
            this.ReportInfoTable.UserEmail = this.userEmailInput.Text;
            this.ReportInfoTable.CpuId = this.cpuIdInput.Text;
            this.ReportInfoTable.PchId = this.pchIdInput.Text;
            this.ReportInfoTable.Cap = this.capInput.Text;
            this.ReportInfoTable.BiosVersion = this.biosVersionInput.Text;
            this.ReportInfoTable.Topology = this.topologyInput.Text;

            // Uses the current culture, giving the full month name, a two-digit day and a
            // four-digit year.
            this.ReportInfoTable.ReportDate = DateTime.Now.ToString("MMMM dd, yyyy");
            try
            {
                MeConfigType meConfig = MeDiag.Platform.GetMEConfig(true);
                FWFeatures features = meConfig.Features;
                // Keeps each feature flag set in the firmware configuration and maps it to a name
                // for this platform type. Names that come back null or empty are dropped before
                // joining with newlines.
                var featuresList = Utils
                    .AllFWFeaturesFlags
                    .Where(f => features.HasFlag(f))
                    .Select(f => Utils.GetFeatureName(f, meConfig.PlatformType));
                this.ReportInfoTable.FeaturesList = string.Join(Environment.NewLine, featuresList.Where(f => !string.IsNullOrEmpty(f)));

                // Takes the first known platform whose ServerSegment matches, or null if none
                // matches.
                var platformList = MeDiag
                    .platformTypeList
                    .Where(p => p.ServerSegment == meConfig.PlatformType.ServerSegment)
                    .Select(p => p.Name);
                this.ReportInfoTable.Platform = platformList.FirstOrDefault();

                FwBasicInfo bscInfo = MeDiag.Platform.GetBasicInfo();
                this.ReportInfoTable.FwVersion = bscInfo.versionFormatted;

                // Set only after every read succeeds. If a MeDiagException skips this line, the
                // form still closes and the caller gets a result other than OK.
                this.DialogResult = DialogResult.OK;

            }
            catch (MeDiagException ex)
            {
                string errorMessage = "Cannot generated compliance tests report.\n" + ex.Message;
                MessageBox.Show(errorMessage, "Error");
            }

            this.Close();
        }

        public struct ReportInfoTableData
        {
            public string CompanyName {get; set;}
            public string UserEmail { get; set; }
            public string CpuId { get; set; }
            public string PchId { get; set; }
            public string Cap { get; set; }
            public string BiosVersion { get; set; }
            public string Topology { get; set; }

            public string ReportDate { get; set; }
            public string FeaturesList { get; set; }
            public string Platform { get; set; }
            public string FwVersion { get; set; }
        }

        /// <summary>
        /// Each label click handler below moves focus to the text box on the same table row.
        /// </summary>
        private void companyNameLabel_Click(object sender, EventArgs e)
        {
            this.companyNameInput.Focus();
        }

        private void userEmailLabel_Click(object sender, EventArgs e)
        {
            this.userEmailInput.Focus();
        }

        private void cpuIdLabel_Click(object sender, EventArgs e)
        {
            this.cpuIdInput.Focus();
        }

        private void pchIdLabel_Click(object sender, EventArgs e)
        {
            this.pchIdInput.Focus();
        }

        private void capLabel_Click(object sender, EventArgs e)
        {
            this.capInput.Focus();
        }

        private void biosVersionLabel_Click(object sender, EventArgs e)
        {
            this.biosVersionInput.Focus();
        }

        private void topologyLabel_Click(object sender, EventArgs e)
        {
            this.topologyInput.Focus();
        }
    }
}
