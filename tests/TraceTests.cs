using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;
using Common.Communication.Diagnostic;
using Common.Communication.SvenFrames;
using Common.Communication.Trace;
using Common.Simulation;
using Xunit;

namespace BELBERIA.Tests
{
    /// <summary>The Trace tab of the window over HECI to the simulated firmware.</summary>
    public class TraceTests : IDisposable
    {
        private readonly FirmwareState _firmware = SimulatedFirmware.Instance.State;
        private readonly StartSettings _settings = new StartSettings();
        private readonly MeDiag _window = new MeDiag();

        public TraceTests()
        {
            var handle = _window.Handle;
            MeDiag.InitializeDiagnostic();
            MeDiag.HECIInitialization();
            MeDiag.Channel.Open();
        }

        public void Dispose()
        {
            MeDiag.Platform.IsLoggerOn = false;
            MeDiag.Channel.Close();
            _window.Dispose();
            _settings.Dispose();
        }

        private T Field<T>(string name)
        {
            return (T)typeof(MeDiag).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(_window);
        }

        private void Click(string handler, object sender = null)
        {
            typeof(MeDiag).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(_window, new[] { sender ?? _window, EventArgs.Empty });
        }

        private string TraceText { get { return Field<RichTextBox>("tabPgCtrl_txtLog").Text; } }

        private void WaitFor(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition() && watch.ElapsedMilliseconds < 5000)
                Application.DoEvents();
        }

        [Fact]
        public void CaptureShowsTheFirmwareTraceAndWritesTheXmlLog()
        {
            // The log file of this session, made as the first capture makes it.
            string log = Path.Combine(Path.GetTempPath(), "TraceTests-" + Guid.NewGuid() + ".xml");
            typeof(MeDiag).GetField("_xmlLogFilePath", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(_window, log);
            typeof(MeDiag).GetField("_xmlLogFileClosingTag", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(_window,
                typeof(MeDiag).GetMethod("CreateXMLLogFile", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(_window, new object[] { log, DateTime.Now }));
            var logTimer = Field<Timer>("logTimer");
            logTimer.Interval = 100;
            logTimer.Start();
            // The catalog list binds once its box exists on screen; the sample catalog is picked.
            var catalogs = Field<ComboBox>("comboBoxSvenCatalogFile");
            var catalogsHandle = catalogs.Handle;
            Click("tabPgCtrl_Enter");
            catalogs.SelectedIndex = catalogs.FindStringExact("simulated_firmware.xml");
            Click("Capture_Click", Field<Button>("captureButton"));

            // The logger turned on as its radio button does (without the ME reset question).
            MeDiag.Platform.IsLoggerOn = true;
            WaitFor(() => TraceText.Contains("Timer alive"));
            Click("Stop_Click", Field<Button>("Stop"));

            string text = TraceText;
            Assert.StartsWith("START", text);
            Assert.Matches(@"\[\d+\.\d\d:\d\d:\d\d\.\d{3}\] MDES: GENERIC sev 1.*: Event logger started", text);
            Assert.Contains(string.Format("FW status FWSTS1 0x{0:X8}, FWSTS2 0x{1:X8}", _firmware.FwStatus, _firmware.FwStatusExt), text);
            Assert.Contains("Timer alive", text);
            // The NM debug readings of the same tick go to the NM debug view, not here.
            Assert.DoesNotContain("NM debug", text);
            Assert.EndsWith("STOP", text.TrimEnd());

            var root = XDocument.Load(log).Root;
            Assert.Equal(new[] { "Start", "Stop" }, root.Elements("Control").Select(c => (string)c.Attribute("action")));
            Assert.Contains(root.Elements("Frame"), f => TraceFrame.FromXmlNode(f) is MDESNmDebug);
            File.Delete(log);
        }

        [Theory]
        [InlineData(2, true)]    // SMBus only: the host channel's bit 4 is missing
        [InlineData(6, false)]
        [InlineData(14, true)]   // bit 8 asks for a reset whatever the channel
        public void CaptureOverHeciSetsTheHostLoggingInterfaceWithAnMeResetWhenNeeded(byte current, bool reset)
        {
            MeDiag.Channel.SendRequest(new SetLoggingInterfaceRequest { LoggingInterface = current });
            int resets = _firmware.ResetCount;

            Assert.True(MeDiag.SetLoggingInterface(null, false));

            var now = (GetLoggingInterfaceResponse)MeDiag.Channel.SendRequest(new GetLoggingInterfaceRequest());
            Assert.Equal(reset ? 6 : current, now.LoggingInterface);
            Assert.Equal(reset ? resets + 1 : resets, _firmware.ResetCount);
        }

        [Fact]
        public void EventFilterBoxWritesItsFilterBitAndGetLoggerConfigReadsItBack()
        {
            Click("BT_CtrlGetLoggerConfig_Click");
            var boxes = Field<FlowLayoutPanel>("flowLayoutPanelEventFilter").Controls.OfType<CheckBox>().ToList();
            var others = boxes.Single(b => b.Text == "Others");
            Assert.All(boxes, b => Assert.True(b.Checked, b.Text));
            uint before = MeDiag.Platform.GetEventFilter(TraceEventGroup.CSME);

            others.Checked = false;
            MeDiag.Platform.EventFilterRefresh(TraceEventGroup.CSME);
            Assert.Equal(before & ~(uint)TraceEventFilter.Others, MeDiag.Platform.GetEventFilter(TraceEventGroup.CSME));
            Click("BT_CtrlGetLoggerConfig_Click");

            Assert.False(others.Checked);
            Assert.All(boxes.Where(b => b != others), b => Assert.True(b.Checked, b.Text));
            others.Checked = true;
        }

        [Fact]
        public void ImportShowsTheFramesOfALogAsTheCaptureDoesAndCountsTheOthers()
        {
            SvenMsgDecoder.LoadDictionary(SvenMsgDecoder.AvailableSvenCatalogs.First(c => c.Key == "simulated_firmware.xml").Value);
            Func<uint, uint[], XElement> frame = (id, parameters) =>
                TraceFrame.Parse(MDES.Build(MDESEventGroup.GENERIC, 1, 100000, id, parameters)).ToXmlNode();
            string path = Path.Combine(Path.GetTempPath(), "TraceTests-" + Guid.NewGuid() + ".xml");
            new XDocument(new XElement("Logs",
                new XElement("Control", new XAttribute("action", "Start"), new XElement("TimeStamp", "t0")),
                frame(SimulatedFirmware.MsgTimerAlive, new uint[] { 42 }),
                frame(MDES.NmDebugMessageId, new uint[] { 1, 0x10101, 200, 42 }),
                frame(0x0BAD0BAD, new uint[0]),
                new XElement("Note", "not a frame"))).Save(path);
            var trace = Field<RichTextBox>("tabPgCtrl_txtLog");
            var result = Field<TextBox>("txtRes");

            new SvenXmlParser().Parse(path, trace, result);

            var lines = trace.Lines.Where(l => l.Length > 0).ToArray();
            Assert.Equal(2, lines.Length);
            Assert.Equal("START t0", lines[0]);
            Assert.Equal("[0.00:00:01.000] MDES: GENERIC sev 1: Timer alive, ME uptime 42 ms", lines[1]);
            Assert.Contains(string.Format("1 trace frame(s) loaded from {0}, 3 not shown", Path.GetFileName(path)), result.Text);
            File.Delete(path);
        }
    }
}
