using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using Common;
using Common.Communication.Diagnostic;
using Common.Communication.MFS;

namespace BELBERIA.Reports
{
    internal abstract class Report : IReport
    {
        // Bits definition for MCHI_FWSTS1_REG register
        protected const int FWSTS1_CURSTATE_MASK = 0xF;
        /// <summary>
        /// A field is (status &amp; MASK) &gt;&gt; SHIFT. Example: 0x000F0145 gives current state
        /// 5, op state (0x145 &amp; 0x1C0) &gt;&gt; 6 = 5, error code 0 and op mode 15.
        /// </summary>
        protected const int FWSTS1_CURSTATE_SHIFT = 0;
        // Current State values
        protected const int FWSTS1_CURSTATE_RESET = 0;
        protected const int FWSTS1_CURSTATE_INIT = 1;
        protected const int FWSTS1_CURSTATE_RECOVERY = 2;
        protected const int FWSTS1_CURSTATE_DISABLED = 4;
        protected const int FWSTS1_CURSTATE_OPERATIONAL = 5;
        protected const int FWSTS1_CURSTATE_TRANSITION = 7;

        /// <summary>
        /// These bits lie between fields: 0x10 and 0x20 between current state (bits 0 to 3) and op
        /// state (bits 6 to 8), 0x200 to 0x800 before the error code (bits 12 to 15).
        /// </summary>
        protected const int FWSTS1_MFGSTATE_BIT = 0x10; // During mfg process this bit is set by ROM/Firmware.
        protected const int FWSTS1_FPTSTATE_BIT = 0x20; // During the recovery flow this bit is set if the recovery is started by a request in FPT process.
        protected const int FWSTS1_INITSTATE_BIT = 0x200; // ROM FW sets this bit during mfg FW init process.
        protected const int FWSTS1_BUPLOADSTATE_BIT = 0x400; // ROM FW sets this bit during BUP upload flow
        protected const int FWSTS1_UPDATESTATE_BIT = 0x800;     // The Backup FW set this bit at its initialization process only if the system is booted into update state.

        protected const int FWSTS1_OPSTATE_MASK = 0x1C0;
        protected const int FWSTS1_OPSTATE_SHIFT = 6;
        protected const int FWSTS1_OPSTATE_PREBOOT = 0; // M3 or CPU reset state
        protected const int FWSTS1_OPSTATE_M0_WITH_UMA = 1; // Intel ME is up (Host is Down)
        protected const int FWSTS1_OPSTATE_CM0_NOUMA_HOST = 3; // ME OFF (Host is on)
        protected const int FWSTS1_OPSTATE_M3_NO_UMA = 4; // ME Power gated, Host is Down.
        protected const int FWSTS1_OPSTATE_M0_NO_UMA = 5; // ME is up, Host is down
        protected const int FWSTS1_OPSTATE_BUP = 6;  // ME is in BUP recovery
        protected const int FWSTS1_OPSTATE_M0_NO_UMA_ERR = 7; // ME is up, Host is down with error

        protected const int FWSTS1_ERRCODE_MASK = 0xF000;
        protected const int FWSTS1_ERRCODE_SHIFT = 12;
        protected const int FWSTS1_ERRCODE_NOERROR = 0;
        protected const int FWSTS1_ERRCODE_UNKNOWN = 1;
        /// <summary>
        /// ME is disabled by HMRFPO_ENABLE (end of manufacturing)
        /// </summary>
        protected const int FWSTS1_ERRCODE_DISABLED = 2;
        /// <summary>
        /// ME firmware image is failed to load (corrupted FW)
        /// </summary>
        protected const int FWSTS1_ERRCODE_IMGFAIL = 3;
        protected const int FWSTS1_OPMODE_MASK = 0xF0000;
        protected const int FWSTS1_OPMODE_SHIFT = 16;
        /// <summary>
        /// "Debug" modes are valid only if Boot Guard ACM or Boot Guard with debug policies is disabled.
        /// </summary>
        protected const int FWSTS1_OPMODE_DEBUG = 2;
        protected const int FWSTS1_OPMODE_SPS40 = 15;
        protected const int FWSTS1_OPMODE_SPS50 = 0;

        public ReportsId Id { get; protected set; }

        public string Name { get; protected set; }
        public string ShortName { get; protected set; }

        private string _lastReportText;
        /// <summary>
        /// With the length fixed at two the optional prefix can never match, so only two hex digits
        /// such as "3F" or "42" pass.
        /// </summary>
        private static bool StringIsHex(string test)
        {
            if (test.Length != 2)
                return false;

            return Regex.IsMatch(test, @"\A\b(0[xX])?[0-9a-fA-F]+\b\Z");
        }

        /// <summary>A call-back delegate to render results</summary>
        public delegate void RenderResults(RichTextBoxProxy txtBoxReports, MfsDirRespCtx context, int id, int level);
        public bool GuiMode { get; set; }
        // Execute Report controller - the report is generated into the txtBox
        public abstract byte[] ExecuteReport(RichTextBoxProxy rb, TextBox txtLog);

        /// <summary>
        /// Compares by character position with the previous run, so text inserted or removed
        /// earlier shifts every later comparison. Hex pairs are highlighted whole; otherwise only a
        /// changed first character is, stepping one. Example: "0A 1B" then "0A 1C" highlights
        /// positions 3 and 4.
        /// </summary>
        protected void HighlightReportBytes(RichTextBoxProxy target)
        {
            if (_lastReportText == null)
            {
                _lastReportText = target.Text;
                return;
            }

            var txt = target.Text;

            var i = 0;
            while (i < txt.Length)
            {
                // New text past the end of the previous text is never highlighted.
                if (_lastReportText.Length <= i)
                    break;

                if (char.IsWhiteSpace(txt, i))
                {
                    i++;
                    continue;
                }

                string last_byte;
                string new_byte;
                // Fewer than two characters remain in one text; both are longer than i, so
                // single-character indexing is valid.
                try
                {
                    last_byte = _lastReportText.Substring(i, 2);
                    new_byte = txt.Substring(i, 2);
                }
                catch (ArgumentOutOfRangeException)
                {
                    // at the end of one of the string highlight a single character:
                    if (_lastReportText[i] != txt[i])
                    {
                        target.ApplyHighlighting(i, 1, Color.Yellow);
                    }
                    break;

                }

                var diffHigh = last_byte[0] != new_byte[0];
                var diffLow = last_byte[1] != new_byte[1];

                // Check and treat case we are printing a decimal value, only highlight the character that changed
                var isHex = StringIsHex(new_byte);
                var size = isHex ? 2 : 1;
                if (diffHigh || diffLow)
                {
                    if (isHex)
                    {
                        target.ApplyHighlighting(i, size, Color.Yellow);
                    }
                    else if (diffHigh)
                    {
                        target.ApplyHighlighting(i, size, Color.Yellow);
                    }
                }

                i += size;
            }

            // This baseline is shared with HighlightReportLines and replaced on every call.
            _lastReportText = target.Text;
        }

        /// <summary>
        /// Except is a set difference, so a changed line occurring twice is highlighted only at its
        /// first index, and unchanged lines that moved are not highlighted.
        /// </summary>
        protected void HighlightReportLines(RichTextBoxProxy target)
        {
            if (_lastReportText == null)
            {
                _lastReportText = target.Text;
                return;
            }

            var last_text = _lastReportText.Split(new[] { "\n" }, StringSplitOptions.None);
            var new_text = target.Lines;

            var diff_text = new_text.Except(last_text).ToList();

            foreach (var line in diff_text)
            {
                var lineIndex = Array.IndexOf(new_text, line);
                var lineLength = line.Length;

                var startChar = 0;
                for (var i = 0; i < lineIndex; i++)
                {
                    // Assumes one separator character per line. Example: lines "ab", "cde", "f"
                    // put the third line at offset 3 + 4 = 7.
                    startChar += new_text[i].Length + 1;
                }

                target.ApplyHighlighting(startChar, lineLength, Color.Yellow);
            }

            _lastReportText = target.Text;
        }
        /// <summary>
        /// Returns 0 on success and -1 on a channel failure, leaving fwBasicInfo untouched; other
        /// exceptions propagate.
        /// </summary>
        protected int GetFwBasicInfo(ref FwBasicInfo fwBasicInfo)
        {
            try
            {
                fwBasicInfo = MeDiag.Platform.GetBasicInfo();
                return 0;
            }
            catch (Common.Communication.CommChannelException)
            {
                return -1;
            }
        }
        public static void CrashDumpView(RichTextBoxProxy myTextBox, byte[] data, int size)
        {
            myTextBox.AppendText(Utils.HexToString(data, size) + "\n");
        }

        /// <summary>
        /// A new dictionary is built on each access, so changes to it are not kept.
        /// </summary>
        protected static Dictionary<MfsBaseDirectory, string> DirectoryMap => new Dictionary<MfsBaseDirectory, string>()
        {
            {MfsBaseDirectory.Default, "/home"},
            {MfsBaseDirectory.Susram, "/susram"},
        };

        private void OnRenderResults(RenderResults renderResult, RichTextBoxProxy txtBoxReports, MfsDirRespCtx context, int id, int level)
        {
            if (renderResult != null)
            {
                renderResult.Invoke(txtBoxReports, context, id, level);
            }
        }



        /// <summary>
        /// Returns false only when an empty entry is skipped. The child is added before rendering
        /// so its Id and Level exist, and directories are walked depth first after their own line.
        /// </summary>
        private bool ProcessMfsEntry(RichTextBoxProxy txtBoxReports, TextBox txtLog, RenderResults renderResult, MfsDirRespCtx mfsEntry, ref MfsDirStructure rootDir)
        {
            if (rootDir.SkipEmpty && mfsEntry.Length == 0) return false;

            var child = rootDir.AddChild(mfsEntry);
            OnRenderResults(renderResult, txtBoxReports, mfsEntry, child.Id, child.Level);
            if (MfsDirStructure.IsDirectory(mfsEntry))
                meConfigRead(txtBoxReports, txtLog, renderResult, ref child);
            return true;
        }

        /// <summary>
        /// Execute Mfs entry enumeration for given dir path. 
        /// Upon directory, recursively read readDirectory contents 
        /// Mfs attributes and pass them to given callback.
        /// </summary>
        /// <param name="txtBoxReports">id for the rich text box to show data in</param>
        /// <param name="txtLog"></param>
        /// <param name="renderResult">callback method to pass attributes of mfs entry</param>
        /// <param name="rootDir">mfs directory to execute</param>
        protected void meConfigRead(RichTextBoxProxy txtBoxReports, TextBox txtLog, RenderResults renderResult, ref MfsDirStructure rootDir)
        {
            var firstEntryresponse = new MFSGetFirstRequest { DirPath = rootDir.FilePath };
            var res = MeDiag.Channel.SendRequest(firstEntryresponse) as MFSGetFirstResponse;
            // A reply of another type becomes null through the cast and is raised as an exception.
            if (res == null) throw new NullReferenceException();

            var result = res.Status;

            if (result == DiagnosticResponseStatus.Success)
            {

                var entry = new MfsDirRespCtx
                {
                    Attribs = res.Attributes,
                    EnumCtx = res.EnumCtx,
                    DirPath = rootDir.FilePath,
                    FileNameAscii = res.FileNameAscii,
                    Length = res.FileLength
                };
                ProcessMfsEntry(txtBoxReports, txtLog, renderResult, entry, ref rootDir);

                //Prepare for calling corrsponding method to run MFSGetNextEntry
                do
                {
                    var nextEntryresponse = new MFSGetNextRequest
                    {
                        DirPath = rootDir.FilePath,
                        EnumCtx = (uint)entry.EnumCtx
                    };
                    var resN = MeDiag.Channel.SendRequest(nextEntryresponse) as MFSGetNextResponse;
                    if (resN == null) throw new NullReferenceException();
                    result = resN.Status;
                    if (result == DiagnosticResponseStatus.Success)
                    {
                        entry = new MfsDirRespCtx
                        {
                            Attribs = resN.Attributes,
                            EnumCtx = resN.EnumCtx,
                            DirPath = rootDir.FilePath,
                            FileNameAscii = resN.FileNameAscii,
                            Length = resN.FileLength
                        };
                        // continue jumps to the while test, where result is Success, so a skipped
                        // empty entry does not end the listing and its EnumCtx drives the next
                        // request.
                        if (!ProcessMfsEntry(txtBoxReports, txtLog, renderResult, entry, ref rootDir)) continue;
                    }
                    else
                    {
                        // Any non-success status ends the listing, including the normal end of a
                        // directory, and is logged.
                        txtLog.AppendText("Mfs GetNext status: " + result + "\r\n");
                    }
                } while (result == DiagnosticResponseStatus.Success);
                return;
            }
            txtLog.AppendText("Mfs GetFirst status: " + result + "\r\n");
        }



        /// <summary>
        /// No exception is caught here, unlike GetFwBasicInfo; the returned array is always empty.
        /// </summary>
        protected byte[] GetSpsInfo(RichTextBoxProxy textBox)
        {
            var fwBasicInfo = MeDiag.Platform.GetBasicInfo();

            textBox.SelectionColor = Color.Black;
            textBox.AppendText("FW_STATUS: ");

            if (fwBasicInfo.currentState == FWSTS1_CURSTATE_OPERATIONAL) //Check FW State (ME UMA is UP)
            {
                textBox.SelectionColor = Color.Green;
                textBox.AppendText("Operational" + "\r\n");
            }
            else if (fwBasicInfo.currentState == FWSTS1_CURSTATE_RECOVERY) //Check FW State (ME ROM is UP)
            {
                textBox.AppendText("Recovery" + "\r\n");
            }
            else // Unknown state
            {
                textBox.SelectionColor = Color.Red; //In case there is an Error
                textBox.AppendText("Error Flags in FW Status [FW Status: " + fwBasicInfo.statusStrHex + ", FW Status Extended: " + fwBasicInfo.statusExtStrHex + "\r\n");
            }

            textBox.SelectionColor = Color.Black;
            textBox.AppendText("FW_Version: ");
            textBox.AppendText(fwBasicInfo.versionFormatted + "\r\n");

            return new byte[0];
        }

        #region Hardware Register Helpers
        private HwRegister[] LoadHWRegistersFromXmlFile()
        {
            List<HwRegister> registers = new List<HwRegister>();
            // Read from embedded resource
            var assembly = Assembly.GetExecutingAssembly();
            // The resource name is default namespace, folder and file name; renaming any of them
            // breaks the lookup.
            using (var stream = assembly.GetManifestResourceStream("BELBERIA.Resources.hwregisters.xml"))
            {
                char[] sep = new char[] { ';', '\n', '\t' };
                string currentElement = null;
                var reader = new XmlTextReader(stream);
                reader.XmlResolver = null;
                while (reader.Read())
                {
                    reader.MoveToElement();
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            switch (reader.Name)
                            {
                                case "Register":
                                    // A missing Address, RegLength or Command converts to 0;
                                    // non-hex text throws FormatException and oversized values
                                    // throw OverflowException.
                                    registers.Add(new HwRegister
                                    { 
                                        name = reader.GetAttribute("Name"),
                                        group = reader.GetAttribute("Group"),
                                        address = Convert.ToUInt64(reader.GetAttribute("Address"), 16),
                                        regLength = Convert.ToByte(reader.GetAttribute("RegLength"), 16),
                                        command = Convert.ToByte(reader.GetAttribute("Command"), 16),
                                        helpText = reader.GetAttribute("HelpText")                                                                               
                                });
                            break;
                                case "Channels":
                                    // Stays set for the rest of the file, so every later text node
                                    // goes to the most recently added register.
                                    currentElement = reader.Name;
                                    break;
                            }
                            break;
                        case XmlNodeType.Text:
                            switch (currentElement)
                            {                             
                                case "Channels":
                                    // Channels text before any Register makes the index -1 and
                                    // throws.
                                    HwRegister reg = registers[registers.Count - 1];
                                    // Splits on semicolon, newline and tab, dropping empties:
                                    // "A;B\n\tC" gives A, B and C; spaces and carriage returns
                                    // stay in names.
                                    reg.channels = reader.Value.Split(sep, StringSplitOptions.RemoveEmptyEntries);
                                    registers[registers.Count - 1] = reg;
                                    break;
                            }
                            break;
                    }
                }
            }
            return registers.ToArray();
        }

        #endregion
    }
}
