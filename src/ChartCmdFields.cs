using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using BELBERIA.Charts;

namespace BELBERIA
{
    /// <summary>
    /// Edits one charted command: which response fields are drawn, in which colour and series type,
    /// the polling interval, the divider applied to plotted values and the CSV log switch. OK
    /// writes the choices back and rebuilds the command's series.
    /// </summary>
    public partial class ChartCmdFields : Form
    {
        private static readonly Color[] DefaultColors =
        {
            Color.Red, Color.Blue, Color.Green, Color.Orange, Color.Magenta, Color.Brown, Color.DarkCyan, Color.Black
        };

        private readonly IChartCmdSettings _setting;

        public ChartCmdFields(IChartCmdSettings setting)
        {
            this.InitializeComponent();
            _setting = setting;
            Text = "Chart settings: " + setting.Name;

            colType.Items.AddRange(Enum.GetNames(typeof(SeriesChartType)));
            foreach (var field in setting.SelectedRespFieldsAndColors)
            {
                var type = setting.SelectedRespFieldsAndType.ContainsKey(field.Key) ? setting.SelectedRespFieldsAndType[field.Key] : SeriesChartType.Line;
                AddRow(true, field.Key, field.Value, type);
            }
            foreach (var field in setting.RespFields)
            {
                AddRow(false, field, DefaultColors[gridFields.Rows.Count % DefaultColors.Length], SeriesChartType.Line);
            }

            numericInterval.Value = Math.Min(numericInterval.Maximum, Math.Max(numericInterval.Minimum, (decimal)setting.Interval));
            numericDivider.Value = Math.Min(numericDivider.Maximum, Math.Max(numericDivider.Minimum, setting.Divider));
            checkBoxCsv.Checked = setting.LogToCsv;
        }

        private void AddRow(bool show, string field, Color color, SeriesChartType type)
        {
            var index = gridFields.Rows.Add(show, field, string.Empty, type.ToString());
            gridFields.Rows[index].Cells[colColor.Index].Style.BackColor = color;
            gridFields.Rows[index].Cells[colColor.Index].Style.SelectionBackColor = color;
        }

        private void gridFields_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex != colColor.Index)
                return;

            var cell = gridFields.Rows[e.RowIndex].Cells[e.ColumnIndex];
            using (var dialog = new ColorDialog { Color = cell.Style.BackColor })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    cell.Style.BackColor = dialog.Color;
                    cell.Style.SelectionBackColor = dialog.Color;
                }
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            gridFields.EndEdit();
            var colors = new Dictionary<string, Color>();
            var types = new Dictionary<string, SeriesChartType>();
            var notSelected = new List<string>();

            foreach (DataGridViewRow row in gridFields.Rows)
            {
                var field = (string)row.Cells[colField.Index].Value;
                if (Convert.ToBoolean(row.Cells[colShow.Index].Value))
                {
                    colors[field] = row.Cells[colColor.Index].Style.BackColor;
                    types[field] = (SeriesChartType)Enum.Parse(typeof(SeriesChartType), (string)row.Cells[colType.Index].Value);
                }
                else
                {
                    notSelected.Add(field);
                }
            }

            // The choices left are the fields not drawn, as AddCommand keeps them.
            _setting.RespFields.Clear();
            _setting.RespFields.AddRange(notSelected);
            _setting.SelectedRespFieldsAndColors = colors;
            _setting.SelectedRespFieldsAndType = types;
            _setting.Series = colors.Select(field => new Series()
            {
                Name = String.Format("{0} - {1}", _setting.Name, field.Key),
                ChartType = types[field.Key],
                Color = field.Value,
                BorderWidth = 3,
                IsVisibleInLegend = true
            }).ToList();
            _setting.Interval = (double)numericInterval.Value;
            _setting.Divider = (int)numericDivider.Value;
            _setting.LogToCsv = checkBoxCsv.Checked;

            DialogResult = DialogResult.OK;
        }
    }
}
