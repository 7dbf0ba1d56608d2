using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BELBERIA.Properties;
using Common;
using Common.Communication;
using Common.Communication.Aardvark;
using Common.Simulation;
using Xunit;

namespace BELBERIA.Tests
{
    /// <summary>The window reaches the simulated firmware: start and connect, first-run choice, failed connections.</summary>
    public class WindowConnectTests : IDisposable
    {
        private readonly List<Form> _forms = new List<Form>();
        private readonly StartSettings _settings = new StartSettings();

        public void Dispose()
        {
            if (MeDiag.Channel != null)
                MeDiag.Channel.Close();
            MeDiag.Channel = null;
            foreach (var form in _forms.Where(f => !f.IsDisposed))
            {
                form.Hide();
                form.Dispose();
            }
            _settings.Dispose();
        }

        [Fact]
        public void StartConnectsToTheLastInterfaceAndShowsThePlatformTheFirmwareReports()
        {
            CommDevice adapter = AardvarkDevice.GetAardvarks(false).First();
            Settings.Default.LastUsedSMbusDevId = (uint)adapter.ID;
            Settings.Default.Autoconnect = true;

            var form = Start();
            var fwType = Get<ToolStripDropDownButton>(form, "toolStripSplitButtonFwType");
            Pump(() => !form.IsAutoWorking && fwType.Text != string.Empty);

            Assert.True(MeDiag.Channel is SMBus && MeDiag.Channel.IsOpen);
            Assert.Equal(ChannelType.SMBUS.ToString(), Get<ToolStripDropDownButton>(form, "toolStripSplitButtonInterface").Text);
            Assert.Equal(new PlatformType(SimulatedFirmware.Instance.State.ServerSegment).Name, fwType.Text);
            Assert.Contains(adapter.ID.ToString(), Get<ToolStripStatusLabel>(form, "stripStatusLabel2").Text);
        }

        [Fact]
        public void FirstRunChoiceIpmiOverEcConnectsAndIsTheNextStartsInterface()
        {
            ChannelType chosen;
            using (var select = new InterfaceSelect())
            {
                Call(select, "buttonIPMIoverEC_Click", null, EventArgs.Empty);
                chosen = select.SelectedInterface;
            }
            var form = Start();

            MethodInfo connect = typeof(MeDiag).GetMethod("connectToInterface", BindingFlags.Instance | BindingFlags.NonPublic);
            connect.Invoke(form, new[] { chosen, Enum.Parse(connect.GetParameters()[1].ParameterType, "AUTO") });

            Assert.True(MeDiag.Channel is IPMIoverEC && MeDiag.Channel.IsOpen);
            Assert.Equal((int)ChannelType.IPMI_EC, Settings.Default.LastUsedInterface);
        }

        [Fact]
        public void RememberedAgentPasswordIsNotInTheSettingsAndStillConnects()
        {
            using (var settings = new SettingsAgent(null))
            {
                Get<TextBox>(settings, "textBoxPassword").Text = "agent-secret";
                Get<CheckBox>(settings, "checkBoxRemeberPassword").Checked = true;
                Call(settings, "BT_SettingsOk_Click", null, EventArgs.Empty);
                Assert.Equal(DialogResult.OK, settings.DialogResult);
            }

            Assert.DoesNotContain("agent-secret", Settings.Default.gAgentPassword);
            MeDiag.AgentInitialization();
            Assert.Equal("agent-secret", Assert.IsType<AgentClient>(MeDiag.Channel).Password);
        }

        [Fact]
        public void UnreachableRmcppAddressFailsWithTheChannelsMessage()
        {
            var form = Start();
            MeDiag.Channel = new Rmcpp(2000, 2000, 0x2C, "192.0.2.1", "admin", "admin", 3, 6, true, true, true);

            var error = Assert.Throws<MeDiagException>(() => Call(form, "OpenChannel", false));

            Assert.Equal(string.Format("Failed to open {0} channel.", ChannelType.RMCPP), error.Message);
            Assert.Contains("192.0.2.1", Assert.IsType<Common.Communication.TimeoutException>(error.InnerException).Message);
            Assert.Null(MeDiag.Channel);
        }

        [Fact]
        public void ExitClosesTheWindowSoTheSettingsAreSaved()
        {
            Settings.Default.gLastTabAdvanced = 0;
            var form = Start();
            var tabs = Get<TabControl>(form, "tabConSMB");
            tabs.SelectedTab = Get<TabPage>(form, "tabReports");
            int reportsTab = tabs.SelectedIndex;

            Call(form, "exitToolStripMenuItem_Click", null, EventArgs.Empty);
            Pump(() => form.IsDisposed || !form.Visible);

            Assert.Equal(reportsTab, Settings.Default.gLastTabAdvanced);
        }

        [Fact]
        public void ViewSwitchEndsOnATabTheInterfaceAllows()
        {
            // The saved tab of each view is Trace, which IPMI over EC does not offer.
            var form = Start();
            var tabs = Get<TabControl>(form, "tabConSMB");
            var trace = Get<TabPage>(form, "tabPgCtrl");
            Settings.Default.gLastTabBasic = 0;
            Settings.Default.gLastTabAdvanced = tabs.TabPages.IndexOf(trace);
            MeDiag.IPMIoverECInitialization();
            Call(form, "OpenChannel", false);

            Call(form, "SMI_Menu_View_Basic_Click", null, EventArgs.Empty);
            Assert.Equal("tabReports", tabs.SelectedTab.Name);
            Call(form, "SMI_Menu_View_Advanced_Click", null, EventArgs.Empty);
            Assert.NotNull(tabs.SelectedTab);
            Assert.NotSame(trace, tabs.SelectedTab);
        }

        [Fact]
        public void AutoFetchRunsTheCheckedReportsAfterTheStartsConnect()
        {
            Settings.Default.LastUsedSMbusDevId = (uint)AardvarkDevice.GetAardvarks(false).First().ID;
            Settings.Default.Autoconnect = true;
            Settings.Default.AutoFetch = true;
            Settings.Default.Reports = (uint)ReportsId.ME_FW_HEALTH_CHECK;

            int endedOn = 0;
            var form = Start(f => Get<BackgroundWorker>(f, "BW_Reports").RunWorkerCompleted += (s, e) => endedOn = Thread.CurrentThread.ManagedThreadId);
            var reports = Get<RichTextBox>(form, "textBoxReports");
            Pump(() => !form.IsAutoWorking && endedOn != 0);

            // Started from the window's thread, the reports end there and take the controls back.
            Assert.Equal(Thread.CurrentThread.ManagedThreadId, endedOn);
            Assert.Same(Get<TabPage>(form, "tabReports"), Get<TabControl>(form, "tabConSMB").SelectedTab);
            Assert.Contains("ME FW VER: ", reports.Text);
        }

        [Fact]
        public void ForcedPlatformShowsUntilTheOverrideIsTakenOffAndGetFwConfigurationNeedsAnInterface()
        {
            var form = Start();
            var platforms = Get<List<ToolStripMenuItem>>(form, "overrideOnPlatformMenuItems");
            var ap = platforms.Single(i => i.Text == new PlatformType(ServerSegment.AP).Name);
            Func<string> info = () => (string)Call(form, "GetPlatformInfoString", false, false);

            // Nothing connected: the platform is forced all the same, and Get FW Configuration says what is missing.
            ap.PerformClick();
            Assert.Contains("AP (forced)", Get<ToolStripDropDownButton>(form, "toolStripSplitButtonFwType").Text);
            Call(form, "getPlatformTypeToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Contains("Communication interface not initialized.", Get<TextBox>(form, "txtRes").Text);

            // Connected: Get FW Configuration on a firmware that reports a segment the program does not know.
            MeDiag.SMBusInitialization("SMBus", 0);
            Call(form, "OpenChannel", false);
            Action<Frame> unknownSegment = f =>
            {
                if (f.Name == "GetMEConfig")
                    ((Frame.ValueField)f.GetField("ServerSegment")).Value = 0xC8;
            };
            MeDiag.Channel.ResponseReceivedHandlers.Add(unknownSegment);
            try { Call(form, "getPlatformTypeToolStripMenuItem_Click", null, EventArgs.Empty); }
            finally { MeDiag.Channel.ResponseReceivedHandlers.Remove(unknownSegment); }
            Assert.Equal("Unidentified", Get<ToolStripDropDownButton>(form, "toolStripSplitButtonFwType").Text);
            Assert.StartsWith("Unidentified platform", info());

            // The forced platform and its features outlive the reads that follow.
            Assert.NotEqual(ServerSegment.AP, SimulatedFirmware.Instance.State.ServerSegment);
            ap.PerformClick();
            Assert.Equal(ServerSegment.AP, MeDiag.Platform.GetMEConfig(true).PlatformType.ServerSegment);
            Assert.Contains("AP", info());
            var tests = Get<MeConfigType>(Get<object>(form, "_complianceTestControler"), "MeConfiguration");
            Assert.Equal(ServerSegment.AP, tests.PlatformType.ServerSegment);
            Assert.NotEqual(SimulatedFirmware.Instance.State.Features, tests.Features);

            // "Current Platform" takes the firmware's own platform, not the one forced before.
            var current = Get<ToolStripMenuItem>(form, "currentAllFeaturesToolStripMenuItem");
            current.PerformClick();
            tests = Get<MeConfigType>(Get<object>(form, "_complianceTestControler"), "MeConfiguration");
            Assert.Equal(SimulatedFirmware.Instance.State.ServerSegment, tests.PlatformType.ServerSegment);
            Assert.DoesNotContain("AP", Get<ToolStripDropDownButton>(form, "toolStripSplitButtonFwType").Text);

            current.PerformClick();
            Assert.Equal(SimulatedFirmware.Instance.State.ServerSegment, MeDiag.Platform.PlatformType.ServerSegment);
            Assert.DoesNotContain("AP", info());
        }

        private MeDiag Start(Action<MeDiag> beforeShow = null)
        {
            // As Program does (Application.Run shows the form): Load, then Shown connects.
            var form = new MeDiag();
            _forms.Add(form);
            beforeShow?.Invoke(form);
            bool shown = false;
            form.Shown += (s, e) => shown = true;
            form.Show();
            Pump(() => shown);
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

        private static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        private static object Call(object owner, string method, params object[] args)
        {
            try
            {
                return owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(owner, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }
    }
}
