using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Common;
using Common.Communication;
using Common.Communication.SMBUS;
using Common.Communication.SvenFrames;
using Common.Communication.Trace;

namespace BELBERIA.NmDebugModuleHelpers
{
    /// <summary>
    /// The NM Debug Module tab: starts and stops capturing the firmware's NM debug readings from the
    /// channel into a DataController, lists the newest of them decoded with NmDbgStyles.xml, and
    /// saves them to CSV at once or continuously (SavingOptionDialog).
    /// </summary>
    public class NmDebugView : UserControl
    {
        private readonly MeDiag _meDiag;
        private readonly DataController _controller;
        private readonly Button buttonStart = new Button { Text = "Start", AutoSize = true };
        private readonly Button buttonStop = new Button { Text = "Stop", AutoSize = true, Enabled = false };
        private readonly Button buttonClear = new Button { Text = "Clear", AutoSize = true };
        private readonly Button buttonSave = new Button { Text = "Save CSV", AutoSize = true };
        private readonly Button buttonOptions = new Button { Text = "Saving options...", AutoSize = true };
        private readonly Button buttonLoadStyles = new Button { Text = "Load styles...", AutoSize = true };
        private readonly Label labelStatus = new Label { AutoSize = true, Margin = new Padding(10, 8, 3, 3) };
        private readonly ListView listFrames = new ListView { View = View.Details, FullRowSelect = true, GridLines = true, Dock = DockStyle.Fill };
        private readonly Timer refreshTimer = new Timer { Interval = 500 };
        private INmDebug _lastShown;
        private INmDebug _clearedAfter;
        private bool _capturing;
        private string _lastSave = string.Empty;

        public NmDebugView(MeDiag meDiag)
        {
            _meDiag = meDiag;
            _controller = new DataController(meDiag);

            listFrames.Columns.Add("Message", 70);
            listFrames.Columns.Add("Timestamp [ms]", 110);
            listFrames.Columns.Add("Reading type", 110);
            listFrames.Columns.Add("Domain", 90);
            listFrames.Columns.Add("Values", 260);
            listFrames.Columns.Add("Raw value", 90);

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true, WrapContents = false };
            buttons.Controls.AddRange(new Control[] { buttonStart, buttonStop, buttonClear, buttonSave, buttonOptions, buttonLoadStyles, labelStatus });
            Controls.Add(listFrames);
            Controls.Add(buttons);

            buttonStart.Click += (s, e) => Run(StartCapture);
            buttonStop.Click += (s, e) => Run(StopCapture);
            buttonClear.Click += (s, e) => Run(ClearFrames);
            buttonSave.Click += (s, e) => Run(SaveFrames);
            buttonOptions.Click += (s, e) => Run(EditSavingOptions);
            buttonLoadStyles.Click += (s, e) => Run(LoadStyles);
            refreshTimer.Tick += (s, e) => RefreshFrames();
            refreshTimer.Start();
            RefreshFrames();
        }

        private void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                if (_meDiag != null)
                    _meDiag.DefaultExceptionHandler(ex, "NM Debug Console");
                else
                    MessageBox.Show(ex.Message, "NM Debug Console", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The firmware sends its NM debug readings as MDES events of the Debug filter while its
        /// logger is on: both are switched on, then every received frame goes to the controller.
        /// </summary>
        private void StartCapture()
        {
            if (MeDiag.Channel == null || MeDiag.Platform == null)
                throw new MeDiagException("Connect to the ME first.");
            MeDiag.Platform.SetEventFilter(TraceEventGroup.CSME, TraceEventFilter.Debug, true);
            MeDiag.Platform.LoggerStateRefresh();
            if (!MeDiag.Platform.IsLoggerOn)
                MeDiag.Platform.IsLoggerOn = true;

            foreach (var type in SMBusFrame.AllFrameTypes)
            {
                CommChannel.ReceiveQueue[type].FrameEnqueueing -= _controller.TraceFrameReceived;
                CommChannel.ReceiveQueue[type].FrameEnqueueing += _controller.TraceFrameReceived;
            }
            _controller.CapturingStarted();
            SetCapturing(true);
        }

        private void StopCapture()
        {
            foreach (var type in SMBusFrame.AllFrameTypes)
                CommChannel.ReceiveQueue[type].FrameEnqueueing -= _controller.TraceFrameReceived;
            _controller.CapturingStopped();
            SetCapturing(false);
        }

        private void SetCapturing(bool capturing)
        {
            _capturing = capturing;
            buttonStart.Enabled = !capturing;
            buttonStop.Enabled = capturing;
            buttonLoadStyles.Enabled = !capturing;
        }

        private void ClearFrames()
        {
            _controller.Clear();
            _clearedAfter = _controller.ShowedFrames.LastOrDefault();
            RefreshFrames();
        }

        private void SaveFrames()
        {
            // Without the styles the controller cannot build the tables and the frames would be lost.
            if (_controller.Styles == null)
                throw new MeDiagException("NmDbgStyles.xml is not loaded: load it with \"Load styles...\" first.");
            var count = _controller.GetFramesCount();
            _controller.Save();
            _lastSave = count > 0 ? string.Format(", {0} saved to {1}", count, Application.StartupPath) : ", nothing to save";
            RefreshFrames();
        }

        private void EditSavingOptions()
        {
            using (var dialog = new SavingOptionDialog(_controller))
                dialog.ShowDialog(this);
            // The options rebuild the saving timer; it runs while capturing.
            if (_capturing)
                _controller.CapturingStarted();
        }

        private void LoadStyles()
        {
            using (var dialog = new OpenFileDialog { Filter = "XML files (*.xml)|*.xml|All files (*.*)|*.*", InitialDirectory = Application.StartupPath })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                _controller.LoadStyles(dialog.FileName);
            }
            _lastShown = null;
            RefreshFrames();
        }

        /// <summary>Lists the newest frames (those after the last Clear) when new ones came in.</summary>
        private void RefreshFrames()
        {
            var frames = _controller.ShowedFrames;
            var clearedAt = frames.IndexOf(_clearedAfter);
            if (clearedAt >= 0)
                frames = frames.Skip(clearedAt + 1).ToList();
            labelStatus.Text = string.Format("{0} frames to save, {1} shown{2}{3}", _controller.GetFramesCount(), frames.Count,
                _controller.Styles == null ? ", no NmDbgStyles.xml loaded" : string.Empty, _lastSave);

            var last = frames.LastOrDefault();
            if (last == _lastShown && listFrames.Items.Count == frames.Count)
                return;
            _lastShown = last;

            listFrames.BeginUpdate();
            listFrames.Items.Clear();
            listFrames.Items.AddRange(frames.Select(frame => new ListViewItem(Decode(frame).ToArray())).ToArray());
            listFrames.EndUpdate();
            if (listFrames.Items.Count > 0)
                listFrames.EnsureVisible(listFrames.Items.Count - 1);
        }

        /// <summary>A frame's cells: message number, time stamp, reading type, domain, decoded values, raw value.</summary>
        private List<string> Decode(INmDebug frame)
        {
            var styles = _controller.Styles;
            XmlReadingTypeDefinition definition = null;
            if (styles != null)
                styles.XmlReadingFormats.TryGetValue(frame.ReadingType, out definition);

            string domain = frame.IsDomainApplicable ? frame.DomainId.ToString() : "-";
            string domainName;
            if (frame.IsDomainApplicable && styles != null && styles.DomainStringDictionary.TryGetValue(frame.DomainId, out domainName))
                domain = domainName;

            string values;
            if (definition == null)
            {
                values = "(reading type not in styles)";
            }
            else
            {
                var decoded = definition.GetValues(frame.CurrentValue);
                values = string.Join(", ", decoded.Select((v, i) => string.Format("{0} = {1}", definition.FieldNameSizeTuple[i].Item1, v)));
            }

            return new List<string>
            {
                frame.MdesNmDbgMsgNum.ToString(),
                frame.NmTimestamp.ToString(),
                definition != null ? definition.Name : frame.ReadingType.ToString(),
                domain,
                values,
                "0x" + frame.CurrentValue.ToString("X8"),
            };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                StopCapture();
                refreshTimer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
