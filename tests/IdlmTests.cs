using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace BELBERIA.Tests
{
    /// <summary>The IDLM tab: chipset information read from the firmware and exported as a PID record; the hex-only boxes.</summary>
    public class IdlmTests : IDisposable
    {
        private readonly CommandWindow _window = new CommandWindow();

        public void Dispose()
        {
            _window.Dispose();
        }

        [Fact]
        public void ChipsetInfoFromTheFirmwareIsExportedAsAPidRecord()
        {
            var form = _window.Connect(() => MeDiag.SMBusInitialization("SMBus", 0));
            _window.Run(form, "buttonIDLMGetChipsetInfo_Click");
            CommandWindow.Get<TextBox>(form, "textBoxIDLMCompanyName").Text = "ACME";
            CommandWindow.Get<TextBox>(form, "textBoxIDLMContactName").Text = "Jane Doe";
            CommandWindow.Get<TextBox>(form, "textBoxIDLMContactEmail").Text = "jane@acme.example";
            _window.FilePath = _window.TempFile(".bin");

            _window.Run(form, "buttonExportPlatformInfo_Click");

            Func<string, string> box = name => CommandWindow.Get<TextBox>(form, "textBoxIDLM" + name).Text;
            Assert.Equal("8086", box("ChipsetVendorID"));
            byte[] record = File.ReadAllBytes(_window.FilePath);
            Assert.Equal(256, record.Length);
            Assert.Equal("$UMCHID7", Encoding.ASCII.GetString(record, 0, 8));
            Assert.Equal(256u, BitConverter.ToUInt32(record, 8));
            Assert.Equal(0x8086, BitConverter.ToUInt16(record, 12));
            Assert.Equal(Convert.ToUInt16(box("ChipsetDeviceID"), 16), BitConverter.ToUInt16(record, 14));
            for (int i = 0; i < 4; i++)
                Assert.Equal(Convert.ToUInt32(box("PID" + i), 16), BitConverter.ToUInt32(record, 16 + 4 * i));
            Func<int, int, string> text = (offset, length) => Encoding.Unicode.GetString(record, offset, length).TrimEnd('\0');
            Assert.Equal("ACME", text(32, 32));
            Assert.Equal("Jane Doe", text(64, 64));
            Assert.Equal("jane@acme.example", text(128, 128));
        }

        [Fact]
        public void ChipsetBoxesTakeOnlyHexDigits()
        {
            var form = new MeDiag();
            foreach (string box in new[] { "ChipsetVendorID", "ChipsetDeviceID", "PID0", "PID1", "PID2", "PID3" })
            {
                foreach (char c in "09afAF\b")
                    Assert.False(KeyRejected(form, box, c), box + " " + c);
                foreach (char c in "gG x-")
                    Assert.True(KeyRejected(form, box, c), box + " " + c);
            }
            form.Dispose();
        }

        private static bool KeyRejected(MeDiag form, string box, char c)
        {
            var e = new KeyPressEventArgs(c);
            CommandWindow.Call(form, "textBoxIDLM" + box + "_KeyPress", null, e);
            return e.Handled;
        }
    }
}
