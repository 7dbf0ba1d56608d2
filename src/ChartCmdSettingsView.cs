using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Common;
using Common.Communication;
using BELBERIA.Charts;

namespace BELBERIA
{
    /// <summary>
    /// The panel of one charted command in the Charts tab: which charts it draws on, and Run, Stop
    /// (pause), End, Edit and Remove. Button states follow the command's drawing thread.
    /// </summary>
    public partial class ChartCmdSettingsView : UserControl, IChartCmdSettingsView
    {
        private readonly Frame _request;
        private readonly IChartsControler _controler;
        private readonly List<CheckBox> _chartBoxes = new List<CheckBox>();
        private DrawingThreadState _state = DrawingThreadState.NOT_RUNNING;
        private bool _accessible = true;
        private bool _removePending;

        public ChartCmdSettingsView(Frame request, IChartsControler controler, List<IChart> charts)
        {
            this.InitializeComponent();
            _request = request;
            _controler = controler;

            foreach (var chart in charts)
            {
                var box = new CheckBox
                {
                    Text = chart.TabName.Replace("Chart ", string.Empty),
                    BackColor = chart.Color,
                    AutoSize = true,
                    Tag = chart
                };
                box.CheckedChanged += chartBox_CheckedChanged;
                _chartBoxes.Add(box);
                flowLayoutPanelCharts.Controls.Add(box);
            }
            UpdateButtons();
        }

        /// <summary>
        /// Set once the command is registered; a command on no chart yet is put on the first one.
        /// </summary>
        public string SeriesName
        {
            get { return labelName.Text; }
            set
            {
                labelName.Text = value;
                if (_chartBoxes.Count > 0 && !_chartBoxes.Any(b => b.Checked))
                    _chartBoxes[0].Checked = true;
            }
        }

        public void StopAndRemoveCommand()
        {
            _controler.EndCommand(_request);
            if (_controler.RemoveCommand(_request))
                RemoveView();
            else
                _removePending = true;
        }

        public void CheckControlsEditability(DrawingThreadState state)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => CheckControlsEditability(state)));
                return;
            }

            _state = state;
            UpdateButtons();
            if (_removePending && (state == DrawingThreadState.ENDED || state == DrawingThreadState.NOT_RUNNING))
            {
                _removePending = false;
                if (_controler.RemoveCommand(_request))
                    RemoveView();
            }
        }

        public void SetAccessability(bool enable, List<ServerSegment> platformType, ChannelType channelType = default(ChannelType), FWFeatures features = default(FWFeatures))
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => SetAccessability(enable, platformType, channelType, features)));
                return;
            }

            _accessible = enable;
            labelName.ForeColor = enable ? System.Drawing.SystemColors.ControlText : System.Drawing.SystemColors.GrayText;
            toolTip.SetToolTip(labelName, enable ? string.Empty : string.Format(
                "Available using:\r\nChannel(s): {0}\r\nPlatform(s): {1}\r\nFeature(s): {2}",
                channelType, PlatformType.ServerSegmentsToString(platformType), features));
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            var idle = _state == DrawingThreadState.NOT_RUNNING || _state == DrawingThreadState.ENDED;
            buttonRun.Enabled = _accessible && (idle || _state == DrawingThreadState.STOPED);
            buttonStop.Enabled = _state == DrawingThreadState.RUNNNING;
            buttonEnd.Enabled = _state == DrawingThreadState.RUNNNING || _state == DrawingThreadState.STOPED;
            buttonEdit.Enabled = idle;
            buttonRemove.Enabled = _state != DrawingThreadState.ENDING;
        }

        /// <summary>
        /// Leaves the panel after the current event, so a caller walking the panel list is not
        /// disturbed.
        /// </summary>
        private void RemoveView()
        {
            Action remove = () =>
            {
                if (Parent != null)
                    Parent.Controls.Remove(this);
                Dispose();
            };
            if (IsHandleCreated)
                BeginInvoke(remove);
            else
                remove();
        }

        private void chartBox_CheckedChanged(object sender, EventArgs e)
        {
            var box = (CheckBox)sender;
            var chart = (IChart)box.Tag;
            if (box.Checked)
                _controler.AddCommandToChart(_request, chart);
            else
                _controler.RemoveCommandFromChart(_request, chart);
        }

        private void buttonRun_Click(object sender, EventArgs e)
        {
            _controler.RunCommand(_request);
        }

        private void buttonStop_Click(object sender, EventArgs e)
        {
            _controler.StopCommand(_request);
        }

        private void buttonEnd_Click(object sender, EventArgs e)
        {
            _controler.EndCommand(_request);
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            _controler.SettingsChange(_request);
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            StopAndRemoveCommand();
        }
    }
}
