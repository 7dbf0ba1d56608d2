using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using BELBERIA.Properties;
using Common.Communication;
using Common.Simulation;
using Xunit;

namespace BELBERIA.Tests
{
    /// <summary>
    /// The Communication tab's Diagnostic, HECI and IPMI sub-tabs: a command picked and edited as a
    /// person does it, sent with RUN, the reply read from the grids; OEM capture; saved command data.
    /// </summary>
    public class CommandTabsTests : IDisposable
    {
        private readonly CommandWindow _window = new CommandWindow();
        private readonly string _oemCapturePath = OemCaptureXml.OemCaptureXmlPath;

        public void Dispose()
        {
            _window.Dispose();
            OemCaptureXml.OemCaptureXmlPath = _oemCapturePath;
        }

        [Fact]
        public void DiagnosticSetIsReadBackByARawFrame()
        {
            var form = _window.Connect(() => MeDiag.SMBusInitialization("SMBus", 0));
            CommandWindow.Pick(form, "flowLayoutPanelDiagGroup", "SMBusCmd", "Logger", "SetEventFilter");
            var fields = CommandWindow.Get<DataGridView>(form, "dataBytes");
            CommandWindow.Type(fields, "Group", "02");
            CommandWindow.Type(fields, "Filter", "0000ABCD");
            _window.Run(form, "BT_Test_Click");
            var reply = CommandWindow.Get<DataGridView>(form, "myRespData").Rows[0].Cells;
            Assert.Equal("00", reply[5].Value);

            // GetEventFilter (0x15) of group 2 typed as frame bytes.
            CommandWindow.Get<CheckBox>(form, "RawDiagCmdCheckBox").Checked = true;
            var frame = CommandWindow.Get<DataGridView>(form, "myReqData").Rows[0].Cells;
            CommandWindow.Type(frame[3], "15");
            CommandWindow.Type(frame[5], "02");
            _window.Run(form, "BT_Test_Click");

            Assert.Equal("15", reply[3].Value);
            Assert.Equal("02 CD AB 00 00", reply[6].Value);
            Assert.Equal(Convert.ToByte((string)reply[4].Value, 16).ToString(), CommandWindow.Get<TextBox>(form, "SeqNrReq").Text);

            // Raw mode off: the frame keeps one cell per column and a picked command runs again.
            CommandWindow.Get<CheckBox>(form, "RawDiagCmdCheckBox").Checked = false;
            var request = CommandWindow.Get<DataGridView>(form, "myReqData");
            Assert.Equal(request.ColumnCount, request.Rows[0].Cells.Count);
            CommandWindow.Pick(form, "flowLayoutPanelDiagGroup", "SMBusCmd", "Logger", "GetEventFilter");
            CommandWindow.Type(fields, "EventGroup", "02");
            _window.Run(form, "BT_Test_Click");
            Assert.Equal("15", reply[3].Value);
            Assert.Equal("0000ABCD", CommandWindow.Value(CommandWindow.Get<DataGridView>(form, "RespDataBytes"), "Filter"));
        }

        [Fact]
        public void HeciReadFileAnswersFromTheNamedFileAtTheOffset()
        {
            var form = _window.Connect(() => MeDiag.HECIInitialization());
            CommandWindow.Pick(form, "flowLayoutPanelHeciGroup", "COMB_HeciCmds", "MCA", "MeReadFile");
            var fields = CommandWindow.Get<DataGridView>(form, "DG_HeciCmds_CMDREQ");
            CommandWindow.Type(fields, "Offset", "00000002");
            CommandWindow.Type(fields, "Size", "04");
            CommandWindow.Type(fields, "FileName", Hex(Encoding.ASCII.GetBytes("/home/nm/config")));
            _window.Run(form, "BTN_HeciCmds_RUN_Click");

            var file = SimulatedFirmware.Instance.Mfs.Find("/home/nm/config").Read();
            var reply = CommandWindow.Get<DataGridView>(form, "DG_HeciCmds_CMDRES");
            Assert.Equal("04", CommandWindow.Value(reply, "Size"));
            Assert.StartsWith(Hex(file.Skip(2).Take(4)), CommandWindow.Value(reply, "FileData"));
        }

        [Fact]
        public void IpmiSetIsReadBackByARawFrame()
        {
            var form = _window.Connect(() => MeDiag.IPMBInitialization("IPMB", 0));
            CommandWindow.Pick(form, "flowLayoutPanelRmcppGroups", "COMB_IpmiCmds", "Node Manager", "SetTotalPowerBudget");
            CommandWindow.Type(CommandWindow.Get<DataGridView>(form, "DG_IpmiCmds_CMDREQ"), "TargetPowerBudget", "02A0");
            _window.Run(form, "BTN_IpmiCmds_RUN_Click");
            var reply = CommandWindow.Get<DataGridView>(form, "DG_IpmiCmds_RES").Rows[0].Cells;
            Assert.Equal("00", reply[2].Value);

            // Get Total Power Budget (NetFn 2E, LUN 0: B8; Cmd D1) for domain 0.
            CommandWindow.Get<CheckBox>(form, "RawIPMIcheckBox").Checked = true;
            var frame = CommandWindow.Get<DataGridView>(form, "DG_IpmiCmds_REQ").Rows[0].Cells;
            CommandWindow.Type(frame[0], "B8");
            CommandWindow.Type(frame[1], "D1");
            CommandWindow.Type(frame[2], "57 01 00");
            _window.Run(form, "BTN_IpmiCmds_RUN_Click");

            Assert.Equal("D1", reply[1].Value);
            Assert.Equal("57 01 00 A0 02", reply[3].Value);
        }

        [Fact]
        public void AddToOemCaptureAppendsTheChosenCommandWithItsArguments()
        {
            var form = _window.Start();
            string path = _window.TempFile(".xml");
            OemCaptureXml.SaveDefaultOemCaptureXmlFile(path);
            OemCaptureXml.OemCaptureXmlPath = path;
            CommandWindow.Pick(form, "flowLayoutPanelDiagGroup", "SMBusCmd", "Logger", "SetEventFilter");
            var fields = CommandWindow.Get<DataGridView>(form, "dataBytes");
            CommandWindow.Type(fields, "Group", "02");
            CommandWindow.Type(fields, "Filter", "0000ABCD");

            _window.Run(form, "diagButtonAddToOemCapture_Click");

            var command = XDocument.Load(path).Root.Elements("Command").Last();
            Assert.Equal(new[] { "SMBus", "Logger", "SetEventFilter", "0x020000ABCD" },
                new[] { "Interface", "Group", "Name", "Arguments" }.Select(a => (string)command.Attribute(a)));
            Assert.True(CommandWindow.Get<bool>(form, "HighlightReportsTab"));
        }

        [Fact]
        public void OemCaptureSendsEachCommandAddedFromTheTabsWithItsOwnFields()
        {
            // The IPMI tab lists the Node Manager's commands once the firmware has named its features.
            var form = _window.Connect(() => MeDiag.IPMBInitialization("IPMB", 0));
            string path = _window.TempFile(".xml");
            OemCaptureXml.SaveDefaultOemCaptureXmlFile(path);
            OemCaptureXml.OemCaptureXmlPath = path;
            // Two fields (GPIO pad 01/07), a constant field left out of the arguments, a variable field last.
            CommandWindow.Pick(form, "flowLayoutPanelDiagGroup", "SMBusCmd", "GPIO", "GetGpioData");
            CommandWindow.Type(CommandWindow.Get<DataGridView>(form, "dataBytes"), "Group", "01");
            CommandWindow.Type(CommandWindow.Get<DataGridView>(form, "dataBytes"), "PadNum", "07");
            _window.Run(form, "diagButtonAddToOemCapture_Click");
            CommandWindow.Pick(form, "flowLayoutPanelRmcppGroups", "COMB_IpmiCmds", "DCMI", "GetPowerReading");
            CommandWindow.Type(CommandWindow.Get<DataGridView>(form, "DG_IpmiCmds_CMDREQ"), "Mode", "01");
            _window.Run(form, "ipmiButtonAddToOemCapture_Click");
            CommandWindow.Pick(form, "flowLayoutPanelHeciGroup", "COMB_HeciCmds", "MCA", "MeReadFile");
            var fields = CommandWindow.Get<DataGridView>(form, "DG_HeciCmds_CMDREQ");
            CommandWindow.Type(fields, "Offset", "00000004");
            CommandWindow.Type(fields, "Size", "02");
            CommandWindow.Type(fields, "FileName", Hex(Encoding.ASCII.GetBytes("/home/nm/config")));
            _window.Run(form, "heciButtonAddToOemCapture_Click");

            var commands = OemCaptureXml.LoadAndParseOemCaptureXmlFile(path).Reverse().Take(3).Reverse().ToArray();
            Func<int, Action, string> capture = (i, channel) =>
            {
                channel();
                MeDiag.Channel.Open();
                try { MeDiag.SMBusCommand_OEMCapture(i, ref commands); }
                finally { MeDiag.Channel.Close(); }
                return commands[i].respTxt;
            };

            Assert.EndsWith("0701", capture(0, () => MeDiag.SMBusInitialization("SMBus", 0)));
            // DCMI answers carry the group extension DC first (shown last).
            Assert.EndsWith("DC", capture(1, () => MeDiag.IPMBInitialization("IPMB", 0)));
            var file = SimulatedFirmware.Instance.Mfs.Find("/home/nm/config").Read();
            Assert.Equal("0x" + Hex(file.Skip(4).Take(2).Reverse()).Replace(" ", "") + "02", capture(2, () => MeDiag.HECIInitialization()));
        }

        [Fact]
        public void CommandDataSavedAtCloseComesBackAtTheNextStart()
        {
            var form = _window.Start();
            CommandWindow.Pick(form, "flowLayoutPanelDiagGroup", "SMBusCmd", "Logger", "SetEventFilter");
            CommandWindow.Type(CommandWindow.Get<DataGridView>(form, "dataBytes"), "Filter", "12345678");
            CommandWindow.Pick(form, "flowLayoutPanelHeciGroup", "COMB_HeciCmds", "MCA", "MeReadFile");
            CommandWindow.Type(CommandWindow.Get<DataGridView>(form, "DG_HeciCmds_CMDREQ"), "Offset", "00000010");
            CommandWindow.Pick(form, "flowLayoutPanelRmcppGroups", "COMB_IpmiCmds", "Sensor", "GetSensorReading");
            CommandWindow.Type(CommandWindow.Get<DataGridView>(form, "DG_IpmiCmds_CMDREQ"), "SensorNumber", "2C");
            // What MeDiag_FormClosed saves.
            form.SerializeAndSaveDiagnosticRequests();
            form.SerializeAndSaveHECIRequests();
            form.SerializeAndSaveIPMIRequests();

            var restarted = _window.Start();

            CommandWindow.Pick(restarted, "flowLayoutPanelDiagGroup", "SMBusCmd", "Logger", "SetEventFilter");
            Assert.Equal("12345678", CommandWindow.Value(CommandWindow.Get<DataGridView>(restarted, "dataBytes"), "Filter"));
            CommandWindow.Pick(restarted, "flowLayoutPanelHeciGroup", "COMB_HeciCmds", "MCA", "MeReadFile");
            Assert.Equal("00000010", CommandWindow.Value(CommandWindow.Get<DataGridView>(restarted, "DG_HeciCmds_CMDREQ"), "Offset"));
            CommandWindow.Pick(restarted, "flowLayoutPanelRmcppGroups", "COMB_IpmiCmds", "Sensor", "GetSensorReading");
            Assert.Equal("2C", CommandWindow.Value(CommandWindow.Get<DataGridView>(restarted, "DG_IpmiCmds_CMDREQ"), "SensorNumber"));
        }

        [Fact]
        public void FieldAndFrameCellsTakeHexOfTheRightLength()
        {
            var form = _window.Start();
            CommandWindow.Pick(form, "flowLayoutPanelDiagGroup", "SMBusCmd", "Logger", "SetEventFilter");
            var fields = CommandWindow.Get<DataGridView>(form, "dataBytes");
            // The edit box of a field takes two hex digits per byte.
            CommandWindow.Type(fields, "Group", "02", () => Assert.Equal(2, ((TextBox)fields.EditingControl).MaxLength));
            CommandWindow.Type(fields, "Filter", "00000001", () => Assert.Equal(8, ((TextBox)fields.EditingControl).MaxLength));

            // A raw frame takes hex digits and spaces only; its length byte is the data bytes plus 2.
            foreach (char c in "09afAF ")
                Assert.False(KeyRejected(form, c), c.ToString());
            foreach (char c in "gG-x.")
                Assert.True(KeyRejected(form, c), c.ToString());
            CommandWindow.Get<CheckBox>(form, "RawDiagCmdCheckBox").Checked = true;
            var frame = CommandWindow.Get<DataGridView>(form, "myReqData").Rows[0].Cells;
            frame[5].Value = "0A 0B 0C";
            Assert.Equal("05", frame[2].Value);
            frame[5].Value = string.Join(" ", Enumerable.Repeat("00", 253));
            Assert.Equal("FF", frame[2].Value);
            frame[5].Value = string.Join(" ", Enumerable.Repeat("00", 254));
            Assert.Equal("Invalid", frame[2].Value);
        }

        private static bool KeyRejected(MeDiag form, char c)
        {
            var e = new KeyPressEventArgs(c);
            CommandWindow.Call(form, "RawFrame_Cell_KeyPress", null, e);
            return e.Handled;
        }

        private static string Hex(IEnumerable<byte> bytes)
        {
            return string.Join(" ", bytes.Select(b => b.ToString("X2")));
        }
    }

    /// <summary>
    /// Starts the window as Program does and drives it: no interface question at start, any modal
    /// window is answered (a file dialog gets FilePath, a message box is closed; the text of one
    /// the window showed is kept, failing the test).
    /// </summary>
    internal sealed class CommandWindow : IDisposable
    {
        private readonly StartSettings _settings = new StartSettings();
        private readonly List<Form> _forms = new List<Form>();
        private readonly List<string> _files = new List<string>();
        private readonly System.Windows.Forms.Timer _dialogs = new System.Windows.Forms.Timer { Interval = 100 };

        public CommandWindow()
        {
            _dialogs.Tick += AnswerDialogs;
            _dialogs.Start();
        }

        /// <summary>The file a file dialog is answered with.</summary>
        public string FilePath { get; set; }

        /// <summary>The button a message box is answered with (its text without "&amp;"); null closes it.</summary>
        public string Answer { get; set; }

        /// <summary>Texts of the message boxes the handlers showed.</summary>
        public List<string> Messages { get; } = new List<string>();

        public void Dispose()
        {
            _dialogs.Dispose();
            if (MeDiag.Channel != null)
                MeDiag.Channel.Close();
            foreach (var form in _forms)
            {
                form.Hide();
                form.Dispose();
            }
            foreach (var file in _files)
                System.IO.File.Delete(file);
            _settings.Dispose();
        }

        public MeDiag Start()
        {
            var form = new MeDiag();
            _forms.Add(form);
            bool loaded = false;
            form.Load += (s, e) => loaded = true;
            form.Show();
            Pump(() => loaded);
            return form;
        }

        /// <summary>A window of the program's own (not a dialog to answer) that stays open until Dispose.</summary>
        public void Own(Form form)
        {
            _forms.Add(form);
        }

        /// <summary>Starts the window and opens the channel the way the Interface menu does.</summary>
        public MeDiag Connect(Action initializeChannel)
        {
            var form = Start();
            // A channel another test left open would be taken over without the connect steps.
            if (MeDiag.Channel != null)
                MeDiag.Channel.Close();
            initializeChannel();
            Call(form, "OpenChannel", false);
            return form;
        }

        /// <summary>Calls a button handler; a message box it showed fails the test.</summary>
        public void Run(MeDiag form, string handler)
        {
            Call(form, handler, null, EventArgs.Empty);
            Assert.Empty(Messages);
        }

        public string TempFile(string extension)
        {
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N") + extension);
            _files.Add(path);
            return path;
        }

        /// <summary>Checks the group's radio button and chooses the command in the combo box.</summary>
        public static void Pick(MeDiag form, string groups, string combo, string group, string command)
        {
            Get<Control>(form, groups).Controls.OfType<RadioButton>().First(r => r.Text == group).Checked = true;
            var box = Get<ComboBox>(form, combo);
            box.SelectedItem = box.Items.OfType<Frame>().First(r => r.Name == command);
        }

        /// <summary>Types a value into the field's Value cell (edit box shown, text entered, edit ended).</summary>
        public static void Type(DataGridView grid, string field, string value, Action whileEditing = null)
        {
            Type(Row(grid, field).Cells[1], value, whileEditing);
        }

        /// <summary>Types a value into a cell; the cell must take input.</summary>
        public static void Type(DataGridViewCell cell, string value, Action whileEditing = null)
        {
            var grid = cell.DataGridView;
            grid.CurrentCell = cell;
            grid.BeginEdit(true);
            Assert.True(grid.EditingControl != null, "read-only cell");
            grid.EditingControl.Text = value;
            if (whileEditing != null)
                whileEditing();
            grid.EndEdit();
        }

        public static string Value(DataGridView grid, string field)
        {
            return (string)Row(grid, field).Cells[1].Value;
        }

        private static DataGridViewRow Row(DataGridView grid, string field)
        {
            return grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == field);
        }

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        public static void Pump(Func<bool> done)
        {
            var watch = Stopwatch.StartNew();
            while (!done() && watch.Elapsed < TimeSpan.FromSeconds(20))
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private void AnswerDialogs(object sender, EventArgs e)
        {
            foreach (var dialog in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !_forms.Contains(f)).ToArray())
            {
                var controls = All(dialog).ToList();
                // Mono's file dialog: an editable file-name box and the Open/Save button.
                var fileName = controls.FirstOrDefault(c => c.GetType() == typeof(ComboBox) && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown);
                var accept = controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "Save" || b.Text.Replace("&", "") == "Open");
                if (fileName != null && accept != null && FilePath != null)
                {
                    fileName.Text = FilePath;
                    accept.PerformClick();
                    continue;
                }
                // A message box left over from an earlier test is closed but not counted.
                var text = dialog.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                if (_forms.Contains(dialog.Owner))
                    Messages.Add(text != null ? (string)text.GetValue(dialog) : dialog.Text);
                var button = controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == Answer);
                if (button != null)
                    button.PerformClick();
                else
                    dialog.Close();
            }
        }

        private static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (var inner in All(c))
                    yield return inner;
            }
        }
    }
}
