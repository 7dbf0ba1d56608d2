using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using BELBERIA.Charts;
using BELBERIA.Properties;
using Common.Communication;
using Common.Communication.Diagnostic;
using Common.Simulation;
using Xunit;

namespace BELBERIA.Tests
{
    /// <summary>The Charts tab: a command added from the Diagnostic tab is polled and plotted; its setup outlives a restart.</summary>
    public class ChartsTests : IDisposable
    {
        private readonly StartSettings _settings = new StartSettings();
        private readonly List<Form> _forms = new List<Form>();

        public void Dispose()
        {
            if (MeDiag.Channel != null)
                MeDiag.Channel.Close();
            foreach (var form in _forms)
            {
                form.Hide();
                form.Dispose();
            }
            _settings.Dispose();
        }

        [Fact]
        public void CommandAddedFromTheDiagnosticTabIsPolledAndItsFieldPlotted()
        {
            var form = Start();
            MeDiag.SMBusInitialization("SMBus", 0);
            Call(form, "OpenChannel", false);

            // Diagnostic tab: group General, command GetVersion, Add to Chart.
            Get<Panel>(form, "flowLayoutPanelDiagGroup").Controls.OfType<RadioButton>().First(r => r.Text == "General").Checked = true;
            var combo = Get<ComboBox>(form, "SMBusCmd");
            combo.SelectedItem = combo.Items.OfType<DiagnosticRequest>().First(r => r.Name == "GetVersion");
            Call(form, "diagButtonAddToChart_Click", null, EventArgs.Empty);

            var chartsView = Get<ChartsView>(form, "_chartsView");
            var view = Find<ChartCmdSettingsView>(chartsView).Single();
            var request = Get<Frame>(view, "_request");
            var setting = Get<IChartsControler>(chartsView, "_controler").GetSetting(request);

            // Edit...: draw the firmware's build number, divided by 10.
            using (var dialog = new ChartCmdFields(setting))
            {
                var grid = Get<DataGridView>(dialog, "gridFields");
                grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[1].Value == "Build").Cells[0].Value = true;
                Get<NumericUpDown>(dialog, "numericDivider").Value = 10;
                Call(dialog, "buttonOk_Click", null, EventArgs.Empty);
            }

            Call(view, "buttonRun_Click", null, EventArgs.Empty);
            var chart = Find<ChartUC>(chartsView).First(c => c.Active);
            Series series = null;
            Pump(() => (series = chart.Series.FirstOrDefault(s => s.Name == "GetVersion - Build")) != null && series.Points.Count >= 2);
            Call(view, "buttonEnd_Click", null, EventArgs.Empty);
            Pump(() => setting.DrowingThreadState == DrawingThreadState.ENDED);

            Assert.NotNull(series);
            Assert.True(series.Points.Count >= 2);
            double build = SimulatedFirmware.Instance.State.Build;
            Assert.All(series.Points, p => Assert.Equal(build / 10, p.YValues[0]));
            Assert.True(series.Points[1].XValue > series.Points[0].XValue);
        }

        [Fact]
        public void ChartSetupSavedAtCloseIsFoundAgainAtTheNextStart()
        {
            var first = Start();
            var chartsView = Get<ChartsView>(first, "_chartsView");
            var request = new DiagnosticRequest(DiagnosticCommand.AllDiagnosticRequests.First(r => r.Name == "NMGetStats"));
            ((Frame.ValueField)request.GetField("PolicyID")).Value = 3;
            chartsView.AddNewCommand(request);
            var setting = Get<IChartsControler>(chartsView, "_controler").GetSetting(request);
            setting.SelectedRespFieldsAndColors = new Dictionary<string, Color> { { "Current", Color.Blue } };
            setting.SelectedRespFieldsAndType = new Dictionary<string, SeriesChartType> { { "Current", SeriesChartType.StepLine } };
            setting.Divider = 1000;
            setting.LogToCsv = true;
            chartsView.SaveSettings();
            // The saved command is found again among the definitions (a failure here would show a message box at the next start).
            var controler = Get<IChartsControler>(chartsView, "_controler");
            Assert.NotNull(controler.GetRequest(controler.DeserializeSettings().Single()));

            var restarted = Get<ChartsView>(Start(), "_chartsView");

            var view = Find<ChartCmdSettingsView>(restarted).Single();
            var restored = Get<IChartsControler>(restarted, "_controler").GetSetting(Get<Frame>(view, "_request"));
            Assert.Equal("NMGetStats", restored.Name);
            Assert.Equal(3ul, restored.Request.GetValue("PolicyID"));
            Assert.Equal(Color.Blue, restored.SelectedRespFieldsAndColors["Current"]);
            Assert.Equal(SeriesChartType.StepLine, restored.SelectedRespFieldsAndType["Current"]);
            Assert.Equal(new[] { "NMGetStats - Current" }, restored.Series.Select(s => s.Name));
            Assert.DoesNotContain("Current", restored.RespFields);
            Assert.Equal(1000, restored.Divider);
            Assert.True(restored.LogToCsv);
        }

        private MeDiag Start()
        {
            var form = new MeDiag();
            _forms.Add(form);
            bool loaded = false;
            form.Load += (s, e) => loaded = true;
            form.Show();
            Pump(() => loaded);
            return form;
        }

        private static void Pump(Func<bool> done)
        {
            var watch = Stopwatch.StartNew();
            while (!done() && watch.Elapsed < TimeSpan.FromSeconds(20))
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private static IEnumerable<T> Find<T>(Control parent) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T)
                    yield return (T)c;
                foreach (var inner in Find<T>(c))
                    yield return inner;
            }
        }

        private static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        private static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }
    }
}
