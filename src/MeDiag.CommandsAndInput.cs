/*
 * Turns text command records into diagnostic, IPMI or HECI request frames, sends them over
 * MeDiag.Channel and writes the reply back into the record as hex text. It also offers static
 * wrappers for raw PECI, aggregated PECI and HECI circular-buffer requests that report results as
 * integer codes. A record that names a group and command fills that definition's fields from its
 * argument bytes. A record with no group uses its leading bytes as the raw frame header and the
 * rest as the payload. The remainder is form plumbing: exception reporting through message boxes
 * or the log window, key filters for decimal and hex input, Alt and Ctrl shortcuts that switch
 * tabs, and a tab-selection handler that refuses unavailable tabs and stores a hint text on them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Common;
using Common.Communication;
using Common.Communication.IPMI;
using Common.Communication.HECI;
using Common.Communication.Diagnostic;
using System.Drawing.Drawing2D;
using System.Reflection;

namespace BELBERIA
{
	public partial class MeDiag : Form
	{
        /// <summary>
        /// Fills a command's fields from its OEM capture arguments as OemCaptureXml writes them:
        /// in field order, constant fields left out, a variable field taking the rest. Returns the
        /// bytes used; throws when a field would read past the end of the input.
        /// </summary>
        private static int LoadOemCaptureArguments(Frame frame, byte[] reqBytes)
        {
            frame.Clear();
            int byteCounter = 0;
            // Fields are consumed strictly in AllFields order with no gaps; byteCounter is the
            // offset of the next unread input byte.
            foreach (var field in frame.AllFields)
            {
                // Constant fields take no input bytes, and the counter does not advance for them.
                if (field is Frame.ValueField && ((Frame.ValueField)field).ConstField)
                {
                    continue;
                }
                // Example: a 2-byte field at offset 3 needs at least 5 input bytes. With only 4
                // bytes the load stops with an exception, and fields loaded before it stay loaded.
                if (reqBytes.Length < byteCounter + field.Length)
                {
                    throw new MeDiagException("Improper number of bytes provided.");
                }
                if (!(field is Frame.DataField))
                {
                    // Non-data fields are reversed in place, so the caller's array is modified:
                    // input bytes 12 34 for a 2-byte value field become 34 12 before LoadData
                    // reads them. Data fields are loaded in the order given.
                    Array.Reverse(reqBytes, byteCounter, field.Length);
                }
                field.LoadData(reqBytes, byteCounter);
                byteCounter += field.Length;
            }
            // The count excludes trailing bytes that no field used; callers compare it with the
            // input length when they need an exact match.
            return byteCounter;
        }

        /// <summary>
        /// Processes the record at index i: parses reqArgs as hex, then builds and sends a request
        /// for the record's interface. On success it stores the status text and the reversed hex
        /// response in the record. MeDiagException propagates for bad input, unknown definitions or
        /// a non-NORMAL status.
        /// </summary>
        public static void SMBusCommand_OEMCapture(int i, ref CmdTxt[] cmds)
        {
            try
            {
                CmdTxt cmd = cmds[i];
                var reqHex = cmd.reqArgs;
                // The text is upper-cased and every 0X removed, then an odd digit count gets a
                // leading zero: "0x1a2" becomes "1A2", then "01A2", giving bytes 01 A2. Any other
                // non-hex character makes Convert.ToByte throw.
                reqHex = reqHex.ToUpper().Replace("0X", "");
                if (reqHex.Length % 2 != 0)
                {
                    reqHex = reqHex.PadLeft(reqHex.Length + 1, '0');
                }
                var reqBytes = new Byte[reqHex.Length / 2];
                for (int j = 0; j < reqBytes.Length; j++)
                {
                    reqBytes[j] = Convert.ToByte(reqHex.Substring(2 * j, 2), 16);
                }
                byte[] responseFromFw = null;

                // interfaceTxt is matched case-insensitively; any value other than the three names
                // throws.
                switch (cmd.interfaceTxt.ToLower())
                {
                    case "smbus":
                        DiagnosticRequest diagRequest;
                        if (cmd.groupTxt == null)
                        {
                            // No group means a raw frame. Bytes 0 to 3 are frame type, length,
                            // command code and sequence number, and everything after them is
                            // loaded into the request's first field.
                            var rawDefinitionBytes = reqBytes.ToList();
                            if (rawDefinitionBytes.Count < 4)
                            {
                                throw new MeDiagException("Too few bytes provided");
                            }
                            rawDefinitionBytes.RemoveRange(0, 4);
                            DiagnosticRequest diagRawRequest = new RawDiagnosticFrameRequest(false);
                            Common.Communication.Frame.Field field = ((RawDiagnosticFrameRequest)diagRawRequest).AllFields.First() as Common.Communication.Frame.Field;
                            field.LoadData(rawDefinitionBytes.ToArray(), 0);
                            ((RawDiagnosticFrameRequest)diagRawRequest).overrideFrameType(reqBytes[0]);
                            ((RawDiagnosticFrameRequest)diagRawRequest).overrideLength((int)reqBytes[1]);
                            ((RawDiagnosticFrameRequest)diagRawRequest).SetCommandCode(reqBytes[2]);
                            ((RawDiagnosticFrameRequest)diagRawRequest).SequenceNumber = reqBytes[3];

                            var result = (diagRawRequest as DiagnosticRequest);
                            
                            diagRequest = result;
                        }
                        else
                        {
                            // Exactly one group may carry the record's name; zero or several
                            // matches both throw.
                            var groups = DiagnosticCommand.Groups;
                            var searchResult = groups.Where(g => g.Value.Name == cmd.groupTxt);
                            if (searchResult.Count() != 1)
                            {
                                throw new MeDiagException("Found more than one groups");
                            }
                            var grCode = searchResult.First().Value.Group;
                            // The command is looked up by request name within that group's code,
                            // and the first match wins.
                            var defintion = DiagnosticCommand.XmlDefinitions.FirstOrDefault(c =>
                                c.RequestName == cmd.nameTxt &&
                                c.Group == grCode
                            );
                            if (defintion == null)
                            {
                                throw new MeDiagException("Cannot find command definition");
                            }
                            DiagnosticRequest diagNewRequest = new DiagnosticRequest(defintion);
                            // Extra trailing bytes are not rejected here.
                            LoadOemCaptureArguments(diagNewRequest, reqBytes);
                            diagRequest = diagNewRequest;
                        }

                        DiagnosticResponse diagResponse = (MeDiag.Channel.SendRequest(diagRequest) as DiagnosticResponse);
                        // The status text is stored before the check, so a failing record still
                        // shows its status when the caller catches the exception.
                        cmd.respStatusTxt = diagResponse.Status.ToString();
                        if (diagResponse.Status != DiagnosticResponseStatus.NORMAL)
                        {
                            throw new MeDiagException(String.Format("Response status: {0}", diagResponse.Status.ToString()));
                        }
                        // Only the response payload is kept here, not the whole frame data.
                        responseFromFw = diagResponse.ResponsePayload.ToArray();
                        break;

                    case "ipmi":
                        IpmiRequest ipmiRequest;
                        if (cmd.groupTxt == null)
                        {
                            // Raw IPMI: byte 0 is NetFn/LUN, byte 1 the command code and the rest
                            // record data. For example, input 06 01 gives empty record data.
                            var rawDefinitionBytes = reqBytes.ToList();

                            if (rawDefinitionBytes.Count < 2)
                            {
                                throw new MeDiagException("Too few bytes provided");
                            }

                            rawDefinitionBytes.RemoveRange(0, 2);

                            ipmiRequest = new RawIPMIFrameRequest()
                            {
                                NetFnAndLUN = reqBytes[0],
                                CommandCode = reqBytes[1],
                                RecordData = rawDefinitionBytes.ToArray()
                            };
                        }
                        else
                        {
                            var groups = Common.Communication.IPMI.IpmiFrame.Groups;
                            var searchResult = groups.Where(g => g.Value.Name == cmd.groupTxt);
                            if (searchResult.Count() != 1)
                            {
                                throw new MeDiagException("Found more than one groups");
                            }


                            var grCode = searchResult.First().Value.Group;
                            Common.Communication.IPMI.IpmiFrame.IpmiXmlDefinition defintion = null;
                            // Definitions is a collection of definition lists. The lists are
                            // searched in order, and the first list containing a match supplies
                            // the definition.
                            foreach (var defs in Common.Communication.IPMI.IpmiFrame.Definitions)
                            {
                                var defintionTemp = defs.FirstOrDefault(c =>
                                    c.RequestName == cmd.nameTxt &&
                                    c.Group == grCode);

                                if (defintionTemp != null)
                                {
                                    defintion = defintionTemp;
                                    break;
                                }
                            }

                            if (defintion == null)
                            {
                                throw new MeDiagException("Cannot find command definition");
                            }


                            IpmiRequest rawIpmiRequest = new IpmiRequest(defintion);
                            // The consumed count is ignored, so surplus argument bytes are not
                            // rejected on this path.
                            LoadOemCaptureArguments(rawIpmiRequest, reqBytes);
                            ipmiRequest = rawIpmiRequest;
                        }

                        IpmiResponse ipmiResponse = (MeDiag.Channel.SendRequest(ipmiRequest) as IpmiResponse);
                        cmd.respStatusTxt = ipmiResponse.Status.ToString();
                        if (ipmiResponse.Status != IPMIResponseStatus.NORMAL)
                        {
                            throw new MeDiagException(String.Format("Response status: {0}", ipmiResponse.Status.ToString()));
                        }
                        // Unlike the SMBus path, the whole frame Data is taken rather than a
                        // payload.
                        responseFromFw = (ipmiResponse as Frame).Data.ToArray();
                        break;

                    case "heci":
                        HeciRequest HECI_frame;
                        if (cmd.groupTxt == null)
                        {
                            // Raw HECI: bytes 0 to 4 are ME address, host address, length, Rsvd
                            // and MC, and the rest is record data. The three overrides are applied
                            // after the initializer has set the fields.
                            var rawDefinitionBytes = reqBytes.ToList();
                            if (reqBytes.Length < 5)
                            {
                                throw new MeDiagException("To few bytes provided.");
                            }
                            rawDefinitionBytes.RemoveRange(0, 5);
                            HECI_frame = new RawHECIFrameRequest()
                            {
                                Rsvd = reqBytes[3],
                                MC = reqBytes[4],
                                RecordData = rawDefinitionBytes.ToArray(),
                            };
                            HECI_frame.OverrideMeAddress(reqBytes[0]);
                            HECI_frame.OverrideHostAddress(reqBytes[1]);
                            HECI_frame.overrideLen(reqBytes[2]);
                        }
                        else
                        {
                            var modules = Common.Communication.HECI.HeciFrame.Modules;
                            var searchResult = modules.Where(m => m.Value.Name == cmd.groupTxt);
                            if (searchResult.Count() != 1)
                            {
                                throw new MeDiagException("Found more than one modules.");
                            }
                            var mdlCode = searchResult.First().Value.Module;
                            // If nothing matches, the default entry has a null Value, which the
                            // check below catches.
                            var defintion = Common.Communication.HECI.HeciFrame.Definitions.FirstOrDefault(c =>
                                 c.Value.RequestName == cmd.nameTxt &&
                                 c.Value.Module == mdlCode
                            ).Value;

                            if (defintion == null)
                            {
                                throw new MeDiagException("Command definition not found.");
                            }
                            HECI_frame = new HeciRequest(defintion);
                            // HECI is the only structured path that requires every argument byte
                            // to be consumed. For example, 6 bytes for fields totalling 4 throws.
                            if (LoadOemCaptureArguments(HECI_frame, reqBytes) != reqBytes.Length)
                            {
                                throw new MeDiagException("Improper number of bytes provided.");
                            }
                        }

                        // No status is read or checked for HECI, so respStatusTxt keeps its prior
                        // value and the frame data is used as returned.
                        HeciResponse heciResponse = (MeDiag.Channel.SendRequest(HECI_frame) as HeciResponse);
                        
                        responseFromFw = (heciResponse as Frame).Data.ToArray();
                        break;
                    default:
                        throw new MeDiagException("Wrong interface selected");
                }

                StringBuilder respStr = new StringBuilder();
                // Bytes are printed from last to first: a response 01 02 A0 becomes "0xA00201",
                // and an empty response becomes "-".
                if (responseFromFw.Length > 0)
                {
                    respStr.Append("0x");
                    for (int j = responseFromFw.Length; j > 0; j--)
                    {
                        respStr.Append(responseFromFw[j - 1].ToString("X2"));
                    }
                }
                else
                {
                    respStr.Append("-");
                }
                cmd.respTxt = respStr.ToString();
                // Stores cmd back at index i so the caller's array holds the updated response
                // fields.
                cmds[i] = cmd;
            }
            catch (CommChannelException)
            {
                // Only channel failures are converted; other exceptions, including the
                // MeDiagException instances thrown above, pass through unchanged.
                throw new MeDiagException("Communication error occured");
            }
        }

        /// <summary>
        /// Sends one raw PECI request. Returns 0 with the channel's response, or -1 with resp set
        /// to null when the channel throws CommChannelException. The response status is not
        /// inspected here.
        /// </summary>
        public static int SMBusCommand_SendRAWPECI(byte cpuId, byte peciInterface, byte writeLength, byte readLength, byte[] data, out SendRAWPECIResponse resp)
        {
            int returnCode = 0;
            try
            {
                var request = new SendRAWPECIRequest()
                {
                    CpuID = cpuId,
                    Interface = peciInterface,
                    WriteLength = writeLength,
                    ReadLength = readLength,
                    FrameData = data
                };
               resp = Channel.SendRequest(request) as SendRAWPECIResponse;                
            }
            catch (CommChannelException)
            {
                resp = null;
                return -1;
            }
            return returnCode;
        }

        /// <summary>
        /// Returns 0 for NORMAL, -2 for INCOMPLETE, and -1 for any other status or a channel
        /// failure.
        /// </summary>
        public static int SMBusCommand_AggregatedSendRawPECI(List<PECIProxyPayload> commandsList, ref byte[] response)
        {
            int returnCode = 0;
            try
            {
                var request = new AggregatedRawPECIRequest(commandsList);
                var resp = Channel.SendRequest(request) as AggregatedRawPECIResponse;
                // The response bytes are assigned before the status checks, so the caller gets
                // them for INCOMPLETE and error statuses too. On a channel failure they are an
                // empty array.
                response = resp.PECIResponse;
                if (resp.Status == DiagnosticResponseStatus.INCOMPLETE)
                {
                    return -2;
                }
                if (resp.Status != DiagnosticResponseStatus.NORMAL)
                {
                    return -1;
                }
            }
            catch (CommChannelException)
            {
                response = new byte[0];
                return -1;                
            }
            return returnCode;
        }

        /// <summary>
        /// Returns 0 on success, the nonzero response status cast to byte (so 1 to 255) on a
        /// firmware error, or -1 on a channel failure. dwordsLeft and dwords change only on
        /// success.
        /// </summary>
        public static int SMBusCommand_GetHeciCircularBuffer(byte device, byte function, byte offset, ref byte dwordsLeft, ref uint[] dwords)
        {
            try
            {
                var request = new GetHeciCircularBufferRequest()
                {
                    Device = device,
                    Function = function,
                    Offset = offset
                };

                var resp = Channel.SendRequest(request) as GetHeciCircularBufferResponse;
                if ((byte)resp.Status != 0) { return (byte)resp.Status; }
                
                dwordsLeft = resp.DwordsLeft;
                // dwords is created or resized to exactly dwordsCount entries; Array.Resize keeps
                // the existing leading values.
                if (dwords == null){ dwords = new uint[resp.dwordsCount]; }
                else if (dwords.Length != resp.dwordsCount) { Array.Resize<uint>(ref dwords, resp.dwordsCount); }
                
                // Only the first four entries are filled, from Data0 to Data3. With a count above
                // four, the later entries keep their earlier or zero values.
                if (resp.dwordsCount > 0) { dwords[0] = resp.Data0; }
                if (resp.dwordsCount > 1) { dwords[1] = resp.Data1; }
                if (resp.dwordsCount > 2) { dwords[2] = resp.Data2; }
                if (resp.dwordsCount > 3) { dwords[3] = resp.Data3; }
            }
            catch (CommChannelException)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Builds a location label from the selected main tab's text. On the diagnostic page it
        /// appends the selected sub-tab as "Page -&gt; SubPage". It is the default caption in
        /// DefaultExceptionHandler.
        /// </summary>
        private String CurrentLocalization
        {
            get
            {
                TabPage pageCtrl = this.tabConSMB.SelectedTab;
                String currPage = pageCtrl.Text;
                if (pageCtrl.Equals(tabPgDiag))
                {
                    currPage = String.Format("{0} -> {1}", currPage, tabCommunication.SelectedTab.Text);
                }
                return currPage;
            }
        }
        
        /// <summary>
        /// Shows a message box with a warning icon for MeDiagException and an error icon otherwise.
        /// With appendToLogOnly set, or with a null exception, it does nothing.
        /// </summary>
        public static void DefaultExceptionHandlerForStatics(Exception ex, bool appendToLogOnly = false)
        {
            if (ex == null) { return; }

            if (!appendToLogOnly)
            {
                MessageBox.Show(ex.Message, (ex is MeDiagException) ? "Warrning" : "Error", MessageBoxButtons.OK, (ex is MeDiagException) ? MessageBoxIcon.Warning : MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }
        /// <summary>
        /// Instance variant that captions the box with the given caption, or with
        /// CurrentLocalization when the caption is blank.
        /// </summary>
        public void DefaultExceptionHandler(Exception ex, string caption = null, bool appendToLogOnly = false, bool rethrow = false)
        {
            if (ex == null) { return; }
            // With rethrow, the exception is first reported through the non-rethrowing path and
            // then thrown to the caller.
            if (rethrow) { DefaultExceptionHandler(ex, caption, appendToLogOnly); throw ex; }

            string message = (string.IsNullOrWhiteSpace(caption) ? CurrentLocalization : caption);
            // With appendToLogOnly set, nothing is shown or logged in this method.
            if (!appendToLogOnly)
            {
                MeDiagException me = ex as MeDiagException;
                if (me != null)
                {
                    // A MeDiagException that asks for no message box is written to the log window
                    // instead; every other exception gets a box.
                    if (!me.ShowMessageBox)
                    {
                        LogWindowAppend(me.Message, true);
                        return;
                    }

                    MessageBox.Show(this, me.Message, message, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
                else
                {
                    MessageBox.Show(this, ex.Message, message, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
            }
        }

        /// <summary>
        /// Captions the box with the sender form's title. Unlike the two handlers above, there is
        /// no null check, so ex must not be null.
        /// </summary>
        public static void DefaultExceptionHandlerForMessageBoxes(Form sender, Exception ex)
        {
            MessageBox.Show(sender, ex.Message, sender.Text, MessageBoxButtons.OK, (ex is MeDiagException) ? MessageBoxIcon.Warning : MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }

        private bool IsValidCharForDecInput(char c)
        {
            // Control characters pass the filter, so editing keys such as Backspace are not
            // blocked.
            if (Char.IsControl(c)) return true;

            return Char.IsDigit(c);
        }
        private bool IsValidCharForHexInput(char c)
        {
            if (Char.IsControl(c)) return true;
            if (Char.IsDigit(c)) return true;

            // Upper-casing lets a to f pass as well as A to F.
            c = Char.ToUpper(c);
            if ('A' <= c && c <= 'F') return true;

            return false;
        }

        private void MeDiag_KeyDown(object sender, KeyEventArgs e)
        {
            // Holding Alt shows the tab numbers; Alt with 1 to 9 or A to Z selects a main tab.
            if (e.Modifiers == Keys.Alt)
            {
                this.ShowTabsNumbers();
                if (('1' <= (int)e.KeyCode && (int)e.KeyCode <= '9') || ('A' <= (int)e.KeyCode && (int)e.KeyCode <= 'Z'))
                {
                    // Digits map to 1 to 9 (bias '0') and letters to 10 to 35 (bias '7', which is
                    // 55). For example, Alt+B gives 66 - 55 = 11 and selects the eleventh tab,
                    // index 10.
                    var bias = ((((int)e.KeyCode) / (int)'A') > 0) ? (int)'7' : (int)'0';
                    var tabIndexInput = (int)e.KeyCode - (int)bias;
                    e.SuppressKeyPress = true;

                    for (int i = 0; i < this.tabConSMB.TabCount; ++i)
                    {
                        var page = tabConSMB.TabPages[i];
                        ToolTip hintForPage = null;
                        if (this._tabPageNaviHints.TryGetValue(page, out hintForPage))
                        {
                            // A tab is selectable this way only if it has a navigation hint and
                            // that hint is active. Otherwise the key is still swallowed and
                            // nothing changes.
                            if (hintForPage.Active && (tabIndexInput == (i + 1)))
                            {
                                this.tabConSMB.SelectedIndex = i;
                                break;
                            }
                        }
                    }
                    return;
                }

            }else if((e.Modifiers == Keys.Control) && (this.tabConSMB.SelectedTab.Equals(this.tabPgDiag))) {
                // Ctrl with 1 to 9 on the diagnostic page selects a sub-tab. Ctrl+3 parses '3',
                // subtracts one, and selects index 2 if that many sub-tabs exist.
                if ('1' <= (int)e.KeyCode && (int)e.KeyCode <= '9') {
                    string tabIndexStr = new string((char)e.KeyValue, 1);
                    int tabIndexInput;
                    if (Int32.TryParse(tabIndexStr, out tabIndexInput))
                    {
                        tabIndexInput--;
                        if (0 <= tabIndexInput && tabIndexInput < this.tabCommunication.TabCount)
                        {
                            this.tabCommunication.SelectedIndex = tabIndexInput;
                        }
                    }
                }
            }
        }
        private void MeDiag_KeyUp(object sender, KeyEventArgs e)
        {
            // Keys.Menu is the Alt key; releasing it hides the numbers shown on Alt key-down.
            if (e.KeyValue == (int)Keys.Menu)
            {
                this.HideTabsNumbers();
            }
        }

        //Event raised when tab page is changed - switching between Control and Reporting tab 
        private void OnTabPageChanged()
        {
            // Each save item is enabled only while its own tab is selected.
            saveLogToolStripMenuItem.Enabled = (tabConSMB.SelectedTab == tabPgCtrl) ? true : false;
            saveInfLogToolStripMenuItem.Enabled = (tabConSMB.SelectedTab == tabReports) ? true : false;
        }

        //Event handling legitimacy of tab content accesibility
        private void TabPageSelecting(object sender, TabControlCancelEventArgs e)
        {
            try
            {
                if (e.TabPageIndex >= 0) //otherwise TabControl changes SelectedTab to underfined inner null page
                {
                    // The availability hint is switched off on every selection attempt and
                    // switched on again only if this tab is refused.
                    this.toolTip_TabAvailability.Active = false;

                    TabControl tabControlChg = sender as TabControl;
                    // A sender that is not a TabControl is reported through the catch below with
                    // this method's caption.
                    if (tabControlChg == null) { throw new NullReferenceException(); }
                    TabPage tabPageChg = tabControlChg.TabPages[e.TabPageIndex];
                    var typeOfValiadtion = TypeOfValidation.NONE;
                    // TabAvailable also reports which rule failed through typeOfValiadtion, and
                    // that value picks the hint text built below.
                    if (!this.TabAvailable(tabPageChg, ref typeOfValiadtion))
                    {
                        if (typeOfValiadtion == TypeOfValidation.CHANNELS)
                        {
                            
                            StringBuilder strBuilder = new StringBuilder();
                            // The builder accumulates, so after the loop the text reads e.g.
                            // "[Name] tab available using: A, B, ". The trailing comma and space
                            // are trimmed before the suffix is added.
                            var hintStr = strBuilder.Append("[").Append(tabPageChg.Text).Append("] tab available using: ").ToString();                            
                            foreach (var channel in this._tabValidChannels[tabPageChg])
                            {
                                hintStr = strBuilder.Append(channel.ToString() + ", ").ToString();
                            }
                            hintStr = hintStr.TrimEnd(',', ' '); hintStr += " interface(s)";
                            this.toolTip_TabAvailability.Active = true;
                            this.toolTip_TabAvailability.ToolTipTitle = "Functionality not available via active interface";
                            tabPageChg.Tag = hintStr;
                        }
                        else if (typeOfValiadtion == TypeOfValidation.PLATFORMS)
                        {
                            StringBuilder strBuilder = new StringBuilder();
                            var hintStr = strBuilder.Append("[").Append(tabPageChg.Text).Append("] tab available using: ").ToString();
                            foreach (var platform in this._tabValidPlatforms[tabPageChg])
                            {
                                hintStr = strBuilder.Append(platform.ToString() + ", ").ToString();
                            }
                            hintStr = hintStr.TrimEnd(',', ' '); hintStr += " Platform(s)";
                            this.toolTip_TabAvailability.Active = true;
                            this.toolTip_TabAvailability.ToolTipTitle = "Functionality not available on active Platform";
                            tabPageChg.Tag = hintStr;
                        }else if (typeOfValiadtion == TypeOfValidation.EXPRESION)
                        {
                            StringBuilder strBuilder = new StringBuilder();
                            // For expression rules, the hint uses the second item of the page's
                            // stored tuple as the reason text.
                            var hintStr = strBuilder.Append("[").Append(tabPageChg.Text).Append("] tab unavailable: ").Append(this._tabValidExpresion[tabPageChg].Item2).ToString(); ;
                            this.toolTip_TabAvailability.Active = true;
                            this.toolTip_TabAvailability.ToolTipTitle = "Functionality not available";
                            tabPageChg.Tag = hintStr;                          
                        }
                        // The tab is refused whichever rule failed. A failed rule type that
                        // matches none of the three branches leaves the page's previous Tag
                        // unchanged.
                        e.Cancel = true;
                        // The hint is shown when the tab is drawn next (DrawOnTabPage); Mono does
                        // not redraw the tabs after a refused click by itself.
                        tabControlChg.Invalidate();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception here is reported with a fixed caption instead of escaping the
                // selecting event.
                DefaultExceptionHandler(ex, "Tab Page selecting");
            }
        }
    }
}
