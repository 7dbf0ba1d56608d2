using System;
using System.Collections.Generic;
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
        public void UnreachableRmcppAddressFailsWithTheChannelsMessage()
        {
            var form = Start();
            MeDiag.Channel = new Rmcpp(2000, 2000, 0x2C, "192.0.2.1", "admin", "admin", 3, 6, true, true, true);

            var error = Assert.Throws<MeDiagException>(() => Call(form, "OpenChannel"));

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

        private MeDiag Start()
        {
            // As Program does (Application.Run shows the form): Load, then Shown connects.
            var form = new MeDiag();
            _forms.Add(form);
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
