using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using BELBERIA.Properties;
using Common;
using Common.Communication;
using Common.Communication.MFS;
using Common.Simulation;
using Xunit;

namespace BELBERIA.Tests
{
    /// <summary>The Reports tab: checked reports run by RUN through the window's worker, and the rules the reports rest on.</summary>
    public class ReportsTests : IDisposable
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
        private readonly StartSettings _settings = new StartSettings();
        private MeDiag _form;

        public ReportsTests()
        {
            // No channel yet.
            if (MeDiag.Channel != null)
                MeDiag.Channel.Close();
            MeDiag.Channel = null;
        }

        public void Dispose()
        {
            if (MeDiag.Channel != null)
                MeDiag.Channel.Close();
            if (_form != null)
            {
                _form.Hide();
                _form.Dispose();
            }
            _settings.Dispose();
        }

        [Fact]
        public void ConfigListingRunFromTheTabShowsTheFirmwareFilesWhoseLinksNameThem()
        {
            Settings.Default.AutoclearRaports = true;
            Settings.Default.Reports = (uint)(ReportsId.ME_FW_HEALTH_CHECK | ReportsId.ICC_SETTINGS);
            _form = new MeDiag();
            bool loaded = false;
            _form.Load += (s, e) => loaded = true;
            _form.Show();
            Pump(() => loaded);
            MeDiag.SMBusInitialization("SMBus", 0);
            Call(_form, "OpenChannel", false);

            var boxes = (Dictionary<ReportsId, CheckBox>)Get(_form, "ReportsMappingCollection");
            foreach (var box in boxes.Values)
                box.Checked = box == boxes[ReportsId.ME_CONF_BASIC];
            Assert.Equal((uint)ReportsId.ME_CONF_BASIC, Settings.Default.Reports);
            Assert.Equal(CheckState.Indeterminate, ((CheckBox)Get(_form, "checkInfoSelectAll")).CheckState);

            var reports = (RichTextBox)Get(_form, "textBoxReports");
            reports.AppendText("text of an earlier run\n");
            var run = (Button)Get(_form, "buttonInfoControl");
            Call(_form, "buttonInfoControl_Click", run, EventArgs.Empty);
            Pump(() => !((BackgroundWorker)Get(_form, "BW_Reports")).IsBusy && run.Text == "RUN");

            // Auto clear: only this run's text, between its banners.
            string text = reports.Text;
            Assert.StartsWith("-= [ME configuration Basic Partition] report generation start: ", text);
            Assert.Contains("-= [ME configuration Basic Partition] report generation end: ", text);
            // The firmware's /home/secureboot/pubkeyhash (mfs.xml beside the program), listed with its size and a \\id link.
            var mfs = XDocument.Load(Path.Combine(Path.GetDirectoryName(typeof(SimulatedFirmware).Assembly.Location), "mfs.xml"));
            var file = mfs.Root.Elements("Dir").Single(d => (string)d.Attribute("name") == "home")
                          .Elements("Dir").Single(d => (string)d.Attribute("name") == "secureboot")
                          .Elements("File").Single(f => (string)f.Attribute("name") == "pubkeyhash");
            int size = ((string)file.Attribute("data")).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Length;
            var line = Regex.Match(text, @"^\\\\(\d+) +\d+ +(\d+) +pubkeyhash$", RegexOptions.Multiline);
            Assert.True(line.Success, text);
            Assert.Equal(size, int.Parse(line.Groups[2].Value));
            // The id a click on that link (or Ctrl+Shift+id+Q) opens is still known after the run's auto clear.
            var files = (MfsDirStructure)typeof(MeDiag).Assembly.GetType("BELBERIA.Reports.MeConfigBasicPartition").GetField("MfsFilesColl").GetValue(null);
            var entry = files.Get(int.Parse(line.Groups[1].Value));
            Assert.NotNull(entry);
            Assert.Equal("/home/secureboot/pubkeyhash", entry.FilePath);

            // A click on the partly checked "Select All" checks every report there is.
            typeof(CheckBox).GetMethod("OnClick", Members).Invoke(Get(_form, "checkInfoSelectAll"), new object[] { EventArgs.Empty });
            Assert.All(boxes.Values, box => Assert.Equal(box.Enabled, box.Checked));
            Assert.Equal((uint)boxes.Where(b => b.Value.Enabled).Sum(b => (long)b.Key), Settings.Default.Reports);
        }

        [Fact]
        public void StopEndsAPeriodicRunWhileItWaitsForTheNextPass()
        {
            using (var window = new CommandWindow())
            {
                Settings.Default.Reports = (uint)ReportsId.ME_FW_HEALTH_CHECK;
                var form = window.Connect(() => MeDiag.SMBusInitialization("SMBus", 0));
                ((ComboBox)Get(form, "comboInfoFreq")).SelectedIndex = 6;              // a pass every hour
                var reports = (RichTextBox)Get(form, "textBoxReports");
                var run = (Button)Get(form, "buttonInfoControl");
                var worker = (BackgroundWorker)Get(form, "BW_Reports");

                Call(form, "buttonInfoControl_Click", run, EventArgs.Empty);
                Pump(() => reports.Text.Contains("report generation end"));
                Call(form, "buttonInfoControl_Click", run, EventArgs.Empty);          // STOP
                Pump(() => !worker.IsBusy && run.Enabled);

                Assert.False(worker.IsBusy);
                Assert.Equal("RUN", run.Text);
                Assert.True(run.Enabled);
            }
        }

        [Fact]
        public void GatherDebugInformationAsksOnTheWindowAndZipsTheRunWithItsLog()
        {
            string oemCapturePath = OemCaptureXml.OemCaptureXmlPath;
            using (var window = new CommandWindow { Answer = "Yes" })
            {
                var form = window.Connect(() => MeDiag.SMBusInitialization("SMBus", 0));
                OemCaptureXml.OemCaptureXmlPath = window.TempFile(".xml");
                window.FilePath = window.TempFile(".zip");
                try
                {
                    Call(form, "saveDebugInformationToolStripMenuItem_Click", null, EventArgs.Empty);
                    CommandWindow.Pump(() => File.Exists(window.FilePath));
                }
                finally
                {
                    OemCaptureXml.OemCaptureXmlPath = oemCapturePath;
                }

                // The question about the missing OEM capture file came up over the window, and Yes wrote the example file.
                Assert.Contains(window.Messages, m => m.Contains("Do you want to create exemplary xml file and run it?"));
                using (var zip = System.IO.Compression.ZipFile.OpenRead(window.FilePath))
                using (var log = new StreamReader(zip.GetEntry("log.txt").Open()))
                    Assert.Contains("GetFwVersion response", log.ReadToEnd());
            }
        }

        [Fact]
        public void SavedInformationLogShowsItsHeaderInAnRtfReader()
        {
            _form = new MeDiag();
            var reports = (RichTextBox)Get(_form, "textBoxReports");
            reports.AppendText("report text");
            var folder = Path.Combine(Application.StartupPath, "Logs", "Information");
            var before = Directory.Exists(folder) ? Directory.GetFiles(folder, "*.rtf") : new string[0];

            Call(_form, "saveInfLogToolStripMenuItem_Click", null, EventArgs.Empty);

            var saved = Directory.GetFiles(folder, "*.rtf").Except(before).Single();
            using (var reader = new RichTextBox())
            {
                reader.LoadFile(saved, RichTextBoxStreamType.RichText);
                File.Delete(saved);
                Assert.StartsWith("---- Logs report file ", reader.Text);
                Assert.Contains("report text", reader.Text);
            }
        }

        [Fact]
        public void HighlightMarksOnlyTheLinesThatChangedSinceTheLastRun()
        {
            var type = typeof(MeDiag).Assembly.GetType("BELBERIA.Reports.MctpStatistics");
            var report = Activator.CreateInstance(type);
            var highlight = type.GetMethod("HighlightReportLines", Members);

            var first = new RichTextBoxProxy();
            first.AppendText("Packets: 1\r\nErrors: 0\r\nDropped: 0\r\n");
            highlight.Invoke(report, new object[] { first });
            var second = new RichTextBoxProxy();
            second.AppendText("Packets: 1\r\nErrors: 7\r\nDropped: 0\r\nNew: 2\r\n");
            highlight.Invoke(report, new object[] { second });

            Assert.Empty(Highlights(first));
            // Offsets in the text as the box holds it: "Errors: 7" from 11, "New: 2" from 32.
            Assert.Equal(new[] { Tuple.Create(11, 9), Tuple.Create(32, 6) }, Highlights(second));
            Assert.Equal("Errors: 7", second.Text.Substring(11, 9));
            Assert.Equal("New: 2", second.Text.Substring(32, 6));
        }

        [Fact]
        public void HealthCheckNamesEachFaultTheFirmwareStatusReports()
        {
            MeDiag.SMBusInitialization("SMBus", 0);
            MeDiag.Channel.Open();
            MeDiag.Platform.MEConfigurationRefresh();
            var report = MeDiag.ReportsList.Single(r => r.Id == ReportsId.ME_FW_HEALTH_CHECK);
            var state = SimulatedFirmware.Instance.State;
            string version = string.Format("{0}.{1}.{2}.{3}", state.Major, state.Minor, state.Hotfix, state.Build);

            string healthy = Run(report);
            Assert.Contains("ME FW VER: " + version + " (Operational)\n", healthy);
            Assert.DoesNotContain("Error Flags", healthy);

            // The firmware answers GetVersion with error code 3 and the BUP load fault bit in FWSTS1.
            uint faulty = state.FwStatus | 3u << 12 | 1u << 10;
            Action<Frame> fault = f =>
            {
                if (f.Name == "GetVersion")
                    ((Frame.ValueField)f.GetField("FWStatus")).Value = faulty;
            };
            MeDiag.Channel.ResponseReceivedHandlers.Add(fault);
            string failing;
            try { failing = Run(report); }
            finally { MeDiag.Channel.ResponseReceivedHandlers.Remove(fault); }

            Assert.Contains(string.Format("(Error Flags in the FW Status: [FW Status: 0x{0:X8}, and FW Status Extended: 0x{1:X8}])\n", faulty, state.FwStatusExt), failing);
            Assert.Contains("(Reason: Recovery BUP Load Fault; ME Firmware set Error Code in the status flags)\n", failing);
        }

        [Fact]
        public void FpfStatisticsReadsAFuseWhoseByteHoldsOtherSetBits()
        {
            MeDiag.SMBusInitialization("SMBus", 0);
            MeDiag.Channel.Open();
            var report = MeDiag.ReportsList.Single(r => r.Id == ReportsId.FPF_STATS);
            // Each one-byte read answers 1Ah, so a fuse's byte shows hex digits above 9.
            Action<Frame> otherBits = f =>
            {
                var data = f.Name == "MFSGetFileContent" ? (Frame.DataField)f.GetField("FilePartData") : null;
                if (data != null && data.Data.Length == 1)
                    data.SetField("1A");
            };
            MeDiag.Channel.ResponseReceivedHandlers.Add(otherBits);
            string text;
            try { text = Run(report); }
            finally { MeDiag.Channel.ResponseReceivedHandlers.Remove(otherBits); }

            Assert.Matches(@"Cpu Debug Policy Enabled: +Enabled\n", text);
            Assert.Matches(@"Boot Guard Policy Type: +1A\n", text);
        }

        private static string Run(IReport report)
        {
            using (var rb = new RichTextBoxProxy())
            using (var log = new TextBox())
            {
                report.ExecuteReport(rb, log);
                return rb.Text;
            }
        }

        private static List<Tuple<int, int>> Highlights(RichTextBoxProxy proxy)
        {
            var runs = (IEnumerable)typeof(RichTextBoxProxy).GetField("_highlights", Members).GetValue(proxy);
            return runs.Cast<object>().Select(r => Tuple.Create((int)r.GetType().GetField("Start").GetValue(r), (int)r.GetType().GetField("Length").GetValue(r))).ToList();
        }

        private static void Pump(Func<bool> done)
        {
            var watch = Stopwatch.StartNew();
            while (!done() && watch.Elapsed < TimeSpan.FromSeconds(30))
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private static object Get(object target, string member)
        {
            var field = target.GetType().GetField(member, Members);
            return field != null ? field.GetValue(target) : target.GetType().GetProperty(member, Members).GetValue(target);
        }

        private static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, Members).Invoke(target, args);
        }
    }
}
