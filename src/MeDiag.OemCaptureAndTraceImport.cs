/*
 * Handlers for the diagnostic form's command capture, trace import/export and menu actions. Adding
 * a command to the OEM capture XML also sets a flag and starts a one-second timer that repaints
 * the tab control twice, once when set and once after the tick clears it. Trace import loads the
 * SVEN dictionary first, then parses the chosen XML on a background worker, keeping the bottom
 * trace controls disabled until the worker completes. Export copies logged frames from the
 * reference frame onward into a new XML file.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Common;
using Common.Communication;
using Common.Communication.SvenFrames;
using Common.Communication.Trace;
using BELBERIA.Properties;
using System.ComponentModel;

namespace BELBERIA
{
    public partial class MeDiag 
    {

        /// <summary>
        /// The selected item is cast to T, and the group name comes from the first checked radio
        /// button. First throws if none is checked, and Cast throws if the panel holds a control
        /// that is not a RadioButton.
        /// </summary>
        private void HandleAddToOemCaptureClick<T>(ComboBox cmdBox, FlowLayoutPanel groupPanel) where T : Frame 
        {
            OemCaptureXml.AddCommandToOemCaptureXml(
                (T)cmdBox.SelectedItem,
                groupPanel.Controls.Cast<RadioButton>().First(rb => rb.Checked).Text);

            // A new timer is started only while the flag is clear, so clicks during the one-second
            // highlight do not start more timers.
            if (!HighlightReportsTab)
			{
				HighlightReportsTab = true;

				// The lambda passes the HighlightReportsTab field by reference, so the tick
				// handler clears that field itself.
				EventHandler eventHandler = (s, ev) => highlightTab(s, ev, ref HighlightReportsTab);
				ButtonFeedback(eventHandler);
			}
        }

        
		private void ButtonFeedback(EventHandler eventHandler)
        {
            // Each call replaces the FeedbackTimer reference with a new timer. Invalidate repaints
            // the tab control now, with the flag set, before the tick fires.
            FeedbackTimer = new Timer { Interval = 1000 };
			FeedbackTimer.Tick += eventHandler;
            tabConSMB.Invalidate();
            FeedbackTimer.Start();         
        }
                
        private void highlightTab(object sender, EventArgs e, ref bool tab)
		{
			// The timer is stopped on its first tick, so the flag is cleared and the tab repainted
			// only once, about 1000 ms after the click.
			var timerToStop = sender as Timer;
			if (timerToStop != null)
			{
				timerToStop.Stop();
				tab = false;

				tabConSMB.Invalidate();
			}
		}

		private void LoadDictionary(object sender, EventArgs e)
		{
			// When the combo shows the load-from-file item, the user is asked first. Choosing No
			// resets the dictionary and skips loading. Choosing Yes runs the selection-changed
			// handler, then loads whatever value the combo then holds.
			if (object.Equals(
						comboBoxSvenCatalogFile.SelectedItem,
						SvenMsgDecoder.LoadFromFileComboBoxItem))
			{
				if (DialogResult.Yes != MessageBox.Show(
											"No SVEN Dictionary chosen. Do you want to load dictionary now?",
											"Warning",
											MessageBoxButtons.YesNo,
											MessageBoxIcon.Exclamation))
				{
					SvenMsgDecoder.ResetDictionary();
					return;
				}
				//else reload dictionary now
				ComboBoxeSvenCatalogFileSelectedItemChanged(sender, e);
			}
			// Only AggregateException is passed to the SVEN error handler; any other exception
			// from loading propagates to the caller.
			try
			{
				SvenMsgDecoder.LoadDictionary(
							comboBoxSvenCatalogFile.SelectedValue.ToString());
			}
			catch (AggregateException ex)
			{
				SvenMsgDecoder.HandleSvenParsingErrors(ex);
			}
		}

		
        private void importTraces_Click(object sender, EventArgs e)
        {
            // The dictionary is loaded before the file is picked, so the background parse can use
            // it.
            LoadDictionary(sender, e);
            
            // TRACE_LOGS_DIR is appended to the directory path with no separator added.
            using (var openFileDialog1 = new OpenFileDialog
                {
                    Filter = "(*.xml)|*.xml",
                    InitialDirectory = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + MeDiagUtils.TRACE_LOGS_DIR, 
                    RestoreDirectory = true, 
                    Title = "Select trace xml file log"
                })
            {
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    // The loading flag and the disabled controls are undone in
                    // BW_LoadTrace_RunWorkerCompleted.
                    IsTraceLogLoading = true;
                    foreach (Control c in traceCtrlsBottomPanel.Controls)
                    {
                        c.Enabled = false;
                    }
                    BW_LoadTrace.RunWorkerAsync(openFileDialog1.FileName);
                }
            }
        }

        private void exportTracesBtn_Click(object sender, EventArgs e)
        {
            // The log file is created on the first export only. Its path is StartupPath +
            // TRACE_LOGS_DIR + "/" + Logs_fileName + "-" + a yyyy-MM-dd-HH-mm-ss stamp + ".xml",
            // and the closing tag returned is kept in _xmlLogFileClosingTag.
            if (_xmlLogFilePath == null)
            {
                DateTime now = DateTime.Now;
                _xmlLogFilePath = String.Format("{2}{3}/{0}-{1}.xml",
                    Settings.Default.Logs_fileName,
                    now.ToString("yyyy-MM-dd-HH-mm-ss"),
                    Application.StartupPath,
                    MeDiagUtils.TRACE_LOGS_DIR);
                _xmlLogFileClosingTag = CreateXMLLogFile(_xmlLogFilePath, now);
            }

            if (ReferenceEquals(referenceFrame, null))
            {
                MessageBox.Show(
                    "No frames has been captured.",
                    "Warning",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation,
                    MessageBoxDefaultButton.Button1);
                return;
            }

            using (var saveFileDialog = new SaveFileDialog
                {
                    Filter = "(*.xml)|*.xml",
                    InitialDirectory = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + MeDiagUtils.TRACE_LOGS_DIR,
                    RestoreDirectory = true
                })
            {
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    XDocument log = XDocument.Load(_xmlLogFilePath);
                    var export = new XDocument();
                    var comparer = new XNodeEqualityComparer();
                    XElement reference = referenceFrame.ToXmlNode();

                    // SkipWhile drops frames until one is deeply equal to the reference node. For
                    // logged frames A, B, R, C with reference R, it exports R and C. If nothing
                    // matches, the list is empty and the file holds only an empty Logs root.
                    List<XElement> frames = log.Root.Elements("Frame")
                        .SkipWhile(node => !comparer.Equals(node, reference))
                        .ToList();

                    export.Add(new XElement("Logs"));
                    export.Root.Add(frames);
                    export.Save(saveFileDialog.FileName);
                }
            }
        }

        // Executed on a separate thread!
        private void BW_LoadTrace_DoWork(object sender, DoWorkEventArgs e)
        {
            // Do not access the form's BackgroundWorker reference directly.
            // Instead, use the reference provided by the sender parameter.
            
            SvenXmlParser parser = new SvenXmlParser();
            // The parser is handed the form's text controls directly while running on the worker
            // thread.
            parser.Parse(e.Argument.ToString(), tabPgCtrl_txtLog, txtRes);
        }

        // This event handler deals with the results of the background operation.
        private void BW_LoadTrace_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // This handler runs once the worker finishes. Stop stays disabled while the other
            // panel controls are re-enabled.
            IsTraceLogLoading = false;

            // Re-enable all controls but Stop
            foreach (Control c in traceCtrlsBottomPanel.Controls)
            {
                if (!c.Equals(Stop))
                {
                    c.Enabled = true;
                }
            }
        }
        //----------------------------------------------------------------------------
        /// <summary>
        /// Reinit Diagnostic, Ipmi, Sps collections and reload buttons
        /// </summary>
        private void refreshUserCommandsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PlatformConfig platformConfig = PlatformConfig.ConfigInstance;

            // Each of the three collections is rebuilt from the same server segment and FW
            // features before the buttons and command groups are refreshed from them.
            ReInitDiagnostic(platformConfig.PlatformType.ServerSegment, platformConfig.FWFeatures);

            ReInitIpmi(platformConfig.PlatformType.ServerSegment, platformConfig.FWFeatures);

            ReInitHeci(platformConfig.PlatformType.ServerSegment, platformConfig.FWFeatures);

            RefreshCommandButtons();

            RefreshCommandsGroup();
        }

        //----------------------------------------------------------------------------
        private void susramParserConfigurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (SettingsSusramParser settingsSusramParser = new SettingsSusramParser())
            {
                // The using block disposes the dialog once its modal loop returns.
                settingsSusramParser.ShowDialog();
            }
        }

        //----------------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            // The components are disposed only on an explicit Dispose call, where disposing is
            // true, and not when the finalizer calls it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
