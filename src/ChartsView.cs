/*
 * Builds a user control that shows eight chart tabs next to a panel of command settings views, and
 * passes user actions to a ChartsControler. The controler is built over the same _charts list the
 * view fills, so charts added later are visible to it. A command can be added from a Frame or from
 * deserialized settings. Either way it gets a settings view docked in panelCommands and is
 * registered with the controler; if that fails, the view is disposed and the error is rethrown as
 * MeDiagException. Tab headers are painted in each chart's color, and changing tabs deactivates
 * every chart, activates the selected one and tells the controler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Common;
using Common.Communication;

using BELBERIA.Charts;

namespace BELBERIA
{
    public class ChartsView : UserControl, IChartsView
    {
        MeDiag _meDiag;
        IChartsControler _controler;
        /// <summary>
        /// This list object is shared with the controler and with every ChartCmdSettingsView, so
        /// adding or removing charts here changes what they see.
        /// </summary>
        List<IChart> _charts;
        /// <summary>
        /// Numbers the tab captions. It starts at 1 and grows with each AddChart, so the eight
        /// starting tabs read Chart 1 to Chart 8.
        /// </summary>
        int _chartIdx = 1;
        TabControl _tabControl;

        private IContainer components;
        private Panel panelCommands;
        private TabControl tabCharts;
        private Button buttonRemoveAll;
        private GroupBox groupBox2;

        public bool IsChartRunning
        {
            get
            {
                return _controler.IsAnyChartRunning;
            }
        }

        /// <summary>
        /// Palette that AddChart hands out in order. Eight colors for eight starting charts means
        /// each starting chart gets its own color.
        /// </summary>
        List<Color> colors;
        #region Statics Panel and Charts

        internal ChartsView(MeDiag mediag, TabControl tabControl)
        {
            _charts = new List<IChart>();
            _meDiag = mediag;
            _tabControl = tabControl;
            _controler = new ChartsControler(this, _charts);
            _controler.AppendToLog += new ChartsControler.MessageEventHandler(_meDiag.LogWindowAppend);

            // Must run before the AddChart loop, because it creates tabCharts, which AddChart adds
            // pages to.
            InitializeComponent();

            colors = new List<Color>() { Color.White, 
                Color.LightBlue, Color.LightGreen, Color.LightPink, Color.LightYellow, 
                Color.Orange, Color.Red, Color.Violet };

            for (int i = 0; i < 8; i++)
            {
                AddChart();
            }
            // Runs the selection handler once, so the chart on the first selected tab is marked
            // active and reported to the controler.
            tabCharts_SelectedIndexChanged(tabCharts, new EventArgs());
        }

        public IChart AddChart()
        {
            var page = new TabPage { Text = "Chart " + _chartIdx.ToString() };
            tabCharts.Controls.Add(page);
            var chart = new ChartUC(page.Text)
                {
                    Dock = DockStyle.Fill,
                };

            // Picks the first palette color that no listed chart uses. For example, with White and
            // LightBlue taken, the new chart gets LightGreen. If every color is taken, Color is
            // left unset.
            foreach (Color color in colors)
                if (!_charts.Any(c => c.Color == color))
                {
                    chart.Color = color;
                    break;
                }

            page.Controls.Add(chart);
            _chartIdx++;
            // The chart joins _charts only after the color search, so it is never compared with
            // itself.
            _charts.Add(chart);
            return chart;
        }

        public IChartCmdSettingsView AddCmdSettingsView(Frame req)
        {
            var cmdSettings = new ChartCmdSettingsView(req, _controler, _charts);
            cmdSettings.Dock = DockStyle.Top;
            panelCommands.Controls.Add(cmdSettings);
            return cmdSettings;
        }

        /// <summary>
        /// The view is created first because AddCommand takes it as an argument. If either step
        /// throws, the half-built view is disposed and only the message is kept in the
        /// MeDiagException.
        /// </summary>
        public void AddNewCommand(Frame req)
        {
            IChartCmdSettingsView cmdSettingsView = null;
            try
            {
                cmdSettingsView = AddCmdSettingsView(req);
                IChartCmdSettings chartSetting = _controler.AddCommand(req, cmdSettingsView, MeDiag.Platform, null);
                cmdSettingsView.SeriesName = chartSetting.Name;
            }
            catch (Exception ex)
            {
                if (cmdSettingsView != null)
                    cmdSettingsView.Dispose();
                throw new MeDiagException(ex.Message);
            }
        }

        /// <summary>
        /// Works like the public overload but rebuilds the request from saved info. If GetRequest
        /// returns null, that setting is skipped without error.
        /// </summary>
        void AddNewCommand(ChartCmdSettingIBasicInfo settingInfo)
        {
            IChartCmdSettingsView cmdSettingsView = null;
            try
            {
                Frame req = _controler.GetRequest(settingInfo);
                if (req != null)
                {
                    cmdSettingsView = AddCmdSettingsView(req);
                    IChartCmdSettings chartSetting = _controler.AddCommand(req, cmdSettingsView, MeDiag.Platform, settingInfo);
                    cmdSettingsView.SeriesName = chartSetting.Name;
                }
            }
            catch (Exception ex)
            {
                if (cmdSettingsView != null)
                    cmdSettingsView.Dispose();
                throw new MeDiagException(ex.Message);
            }
        }

        /// <summary>
        /// One exception stops the loop, so settings after a failing one are not loaded. The error
        /// goes to the static handler and is not rethrown.
        /// </summary>
        public void LoadSettings()
        {
            try
            {
                var settings = _controler.DeserializeSettings();
                if (settings != null)
                {
                    foreach (var setting in settings)
                        AddNewCommand(setting);
                }
            }
            catch (Exception ex)
            {
                MeDiag.DefaultExceptionHandlerForStatics(ex, false);
            }
        }

        public void AppandToLog(string message)
        {
             _meDiag.LogWindowAppend(message, true);
        }

        public void SaveSettings()
        {
            _controler.SaveSettings();
        }

        public void UpdateTabAndProgressBar()
        {
            _tabControl.Invalidate();
            _meDiag.CheckBELBERIAIsWorking();
        }

        /// <summary>
        /// Takes the chart out of the shared list and disposes the tab page whose controls include
        /// it.
        /// </summary>
        void DeleteChartPage(IChart chart)
        {
            foreach (TabPage tp in tabCharts.TabPages)
            {
                _charts.Remove(chart);
                if (tp is TabPage && ((TabPage)tp).Contains(chart as ChartUC))
                    ((TabPage)tp).Dispose();
            }
        }

        public void StopCharts()
        {
            _controler.StopAll();
        }

        public void ValidateCommands(PlatformConfig config)
        {
            _controler.ValidateCommands(config);
        }

        #endregion

        #region Event Handlers
        void buttonRemoveAll_Click(object sender, EventArgs e)
        {
            // Only children that are ChartCmdSettingsView are acted on. Each one stops and removes
            // its own command.
            if (MessageBox.Show("Do you want to remove all commands?", "Remove all commands", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                foreach (var control in panelCommands.Controls)
                {
                    var cmd = control as ChartCmdSettingsView;
                    if (cmd != null)
                        cmd.StopAndRemoveCommand();
                }
            }
        }

        private void tabCharts_DrawItem(object sender, DrawItemEventArgs e)
        {
            TabControl tab = sender as TabControl;
            if (tab == null)
                throw new NullReferenceException();

            TabPage page = tab.TabPages[e.Index];
            // Uses the color of the first ChartUC on the page. First throws if the page holds no
            // ChartUC.
            var color = page.Controls.OfType<ChartUC>().First().Color;

            SizeF size = e.Graphics.MeasureString(page.Text, e.Font);
            using (var br = new SolidBrush(color))
            {
                e.Graphics.FillRectangle(br, e.Bounds);

                // For side tabs the text is drawn vertically, so width and height are swapped when
                // centering. For example, with 20x80 bounds and 40x12 text, it lands 20 right of
                // Left and 5 below Top, including the one-pixel nudge down.
                if (tab.Alignment == TabAlignment.Left || tab.Alignment == TabAlignment.Right)
                    e.Graphics.DrawString(page.Text, e.Font, Brushes.Black,
                        e.Bounds.Left + (e.Bounds.Height - size.Width) / 2f, e.Bounds.Top + (e.Bounds.Width - size.Height) / 2f + 1,
                        new StringFormat(StringFormatFlags.DirectionVertical));
                else
                    e.Graphics.DrawString(tab.TabPages[e.Index].Text, e.Font, Brushes.Black,
                        e.Bounds.Left + (e.Bounds.Width - size.Width) / 2f, e.Bounds.Top + (e.Bounds.Height - size.Height) / 2f + 1);
            }
        }

        /// <summary>
        /// Clearing every chart before activating the selected one keeps only one chart Active.
        /// Only the first ChartUC on the selected page is activated and passed to OnViewChange.
        /// </summary>
        private void tabCharts_SelectedIndexChanged(object sender, EventArgs e)
        {
            TabControl tabControl = sender as TabControl;
            if (tabControl != null)
            {
                foreach (var control in tabControl.Controls)
                {
                    if (control is TabPage)
                        foreach (var subctrl in (control as TabPage).Controls)
                            if (subctrl is ChartUC)
                                (subctrl as ChartUC).Active = false;
                }
            }
            // search for current chart and activate it
            foreach (var control in tabControl.SelectedTab.Controls)
            {
                var chart = control as ChartUC;
                if (chart != null)
                {
                    chart.Active = true;
                    _controler.OnViewChange(chart);
                    break;
                }
            }
        }
        #endregion

        /// <summary>
        /// Frees the designer components container before the base control releases its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the command group on the left and tabCharts on the right. OwnerDrawFixed makes
        /// tabCharts raise DrawItem for every header, and the anchors let both stretch vertically
        /// as the control resizes.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelCommands = new Panel();
            this.tabCharts = new TabControl();
            this.buttonRemoveAll = new Button();
            this.groupBox2 = new GroupBox();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelCommands
            // 
            this.panelCommands.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.panelCommands.AutoScroll = true;
            this.panelCommands.BackColor = SystemColors.Control;
            this.panelCommands.Location = new Point(6, 45);
            this.panelCommands.Name = "panelCommands";
            this.panelCommands.Size = new Size(199, 585);
            this.panelCommands.TabIndex = 1;
            // 
            // tabCharts
            // 
            this.tabCharts.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tabCharts.Appearance = TabAppearance.Buttons;
            this.tabCharts.DrawMode = TabDrawMode.OwnerDrawFixed;
            this.tabCharts.Location = new Point(218, 3);
            this.tabCharts.Name = "tabCharts";
            this.tabCharts.SelectedIndex = 0;
            this.tabCharts.Size = new Size(663, 639);
            this.tabCharts.TabIndex = 0;
            this.tabCharts.DrawItem += new DrawItemEventHandler(this.tabCharts_DrawItem);
            this.tabCharts.SelectedIndexChanged += new EventHandler(this.tabCharts_SelectedIndexChanged);
            // 
            // buttonRemoveAll
            // 
            this.buttonRemoveAll.Dock = DockStyle.Top;
            this.buttonRemoveAll.Location = new Point(3, 16);
            this.buttonRemoveAll.Name = "buttonRemoveAll";
            this.buttonRemoveAll.Size = new Size(205, 23);
            this.buttonRemoveAll.TabIndex = 0;
            this.buttonRemoveAll.Text = "Remove all commands";
            this.buttonRemoveAll.UseVisualStyleBackColor = true;
            this.buttonRemoveAll.Click += new EventHandler(this.buttonRemoveAll_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.groupBox2.Controls.Add(this.buttonRemoveAll);
            this.groupBox2.Controls.Add(this.panelCommands);
            this.groupBox2.Location = new Point(1, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(211, 636);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Commands Settings";
            // 
            // ChartsView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.tabCharts);
            this.Name = "ChartsView";
            this.Size = new Size(884, 642);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
