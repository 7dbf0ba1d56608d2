using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace VolumetricAirflow
{
    /// <summary>
    /// The Volumetric tab: measured airflow (CFM) against the fan speeds of up to six PWM zones
    /// (RPM0..RPM5) is entered in the input grid, and Calculate fits the airflow model by least
    /// squares, listing the coefficients (as the 12-bit fixed-point values the sensor takes),
    /// the modelled airflow per row and the errors.
    /// </summary>
    public partial class AirflowCalculator : UserControl
    {
        public AirflowCalculator()
        {
            this.InitializeComponent();
            SetZoneColumns();
        }

        public int getNumberOfPwmZones()
        {
            return (int)numericZones.Value;
        }

        /// <summary>
        /// The number of rows holding data: the observations the fit uses.
        /// </summary>
        public int getInputGridRowsCount()
        {
            return gridInput.Rows.Cast<DataGridViewRow>().Count(IsAnyDataInRow);
        }

        public DataGridView getInputGridView()
        {
            return gridInput;
        }

        public bool IsAnyDataInRow(DataGridViewRow row)
        {
            return !row.IsNewRow && row.Cells.Cast<DataGridViewCell>().Where(c => c.OwningColumn != colModelCfm).Any(c => c.Value != null && c.Value != DBNull.Value && c.Value.ToString().Trim().Length > 0);
        }

        /// <summary>
        /// One RPM column per zone; values already entered in kept columns stay.
        /// </summary>
        private void SetZoneColumns()
        {
            var zones = getNumberOfPwmZones();
            for (int zone = 0; zone < 6; zone++)
            {
                var name = "RPM" + zone;
                if (zone < zones && !gridInput.Columns.Contains(name))
                    gridInput.Columns.Add(name, name);
                else if (zone >= zones && gridInput.Columns.Contains(name))
                    gridInput.Columns.Remove(name);
            }
        }

        private void numericZones_ValueChanged(object sender, EventArgs e)
        {
            SetZoneColumns();
        }

        private void buttonCalculate_Click(object sender, EventArgs e)
        {
            try
            {
                if (getInputGridRowsCount() == 0)
                {
                    MessageBox.Show("Enter at least one row of CFM and RPM values.", "Volumetric airflow", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                var result = new LeastSquaresFitting_GELS(this).runLAPACK_GELS();
                var coefficients = result.GetCoefficientsAsStrings();
                var terms = TermNames();

                gridCoefficients.Rows.Clear();
                for (int i = 0; i < coefficients.Count; i++)
                {
                    gridCoefficients.Rows.Add("C" + i, terms[i], result.Coefficients[i].ToString("G6"), coefficients[i]);
                }

                var model = result.ModelCFM;
                int observation = 0;
                foreach (DataGridViewRow row in gridInput.Rows)
                {
                    if (IsAnyDataInRow(row) && observation < model.Count)
                        row.Cells[colModelCfm.Index].Value = model[observation++].ToString("F2");
                }

                labelErrors.Text = string.Format("Average error: {0} %, maximum error: {1} %", result.AverageError, result.MaximumError);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Volumetric airflow", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            gridInput.Rows.Clear();
            gridCoefficients.Rows.Clear();
            labelErrors.Text = string.Empty;
        }

        /// <summary>
        /// The model terms in coefficient order: the constant, then for each zone its speed
        /// followed by its products with the zones before it.
        /// </summary>
        private static List<string> TermNames()
        {
            var names = new List<string> { "1" };
            for (int zone = 0; zone < 6; zone++)
            {
                names.Add("RPM" + zone);
                for (int before = 0; before < zone; before++)
                    names.Add("RPM" + before + "*RPM" + zone);
            }
            return names;
        }
    }
}
