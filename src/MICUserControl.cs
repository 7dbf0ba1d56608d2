/*
 * Polls one of eight devices, selected in comboBoxMIC, over the diagnostic channel and shows the
 * readings as labels and as two MICPictureBox graphs. The On/Off radio pair drives
 * SetMICUtilState, which validates the frequency and calls ReqStart or ReqStop. Those start or
 * cancel the BackgroundWorker BW_MIC, whose loop sends five requests per cycle, checks every
 * response and hands a MICData snapshot to the UI thread through ReportProgress, where UpdateGUI
 * shows it. Any failed check throws inside the loop, which ends the worker, and RunWorkerCompleted
 * then switches the controls back to Off and reports the error. Mouse handlers store a hover
 * x-position per graph, which UpdateGUIFields turns into the stored entry to show beside that
 * graph.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

using Common;
using Common.Communication;
using Common.Communication.Diagnostic;


namespace BELBERIA
{
    /// <summary>
    /// Graph presentation
    /// </summary>
    public partial class MICUserControl : UserControl
    {
        #region Internal class to store sensor data

        /// <summary>
        /// Snapshot built once per polling cycle in BW_MIC_DoWork. Address is byte 17, Slot byte 22
        /// and Uptime bytes 4..7 of the offset-0 discovery data. MaxPwr, MinPwr and TimeFromS0 come
        /// from bytes 0, 4 and 8 of the offset-46 data, and Connection from byte 12. CurPwr is the
        /// raw reading for format 0. For format 1 it is (value + 0x800) &gt;&gt; 12, which rounds
        /// the Q12 value to the nearest whole number: 0x3800 gives 0x4000 &gt;&gt; 12 = 4. Jitter
        /// values are divided by 50, so a raw maximum of 125 becomes 2.5.
        /// </summary>
        public class MICData
        {
            /// <summary>
            /// MIC address is the resolved address; all sensors may report same address
            /// </summary>
            public byte Address { get; set; }

            /// <summary>
            /// Logical slot number where MIC installed; all sensors may report same slot
            /// </summary>
            public byte Slot { get; set; }

            /// <summary>
            /// 10 msec resolution, 60 bits, but (STAR0001650734) cover only ~8 hours run
            /// </summary>
            public uint Uptime { get; set; }

            /// <summary>
            /// Taken from the PscData of the PSC response and shown unchanged in the throttle
            /// label.
            /// </summary>
            public uint Trottle { get; set; }

            /// <summary>
            /// BMC or Direct
            /// </summary>
            public byte Connection { get; set; }

            /// <summary>
            /// Stored raw; UpdateGUI divides it by 50 only for display.
            /// </summary>
            public uint TimeFromS0 { get; set; }

            /// <summary>
            /// Instant Power consumed by MIC [Watt]
            /// </summary>
            public float CurPwr { get; set; }

            /// <summary>
            /// Package Power Maximum [Watt]
            /// </summary>
            public float MaxPwr { get; set; }

            /// <summary>
            /// Package Power Minimum [Watt]
            /// </summary>
            public float MinPwr { get; set; }

            /// <summary>
            /// Jitter Average [ms]
            /// </summary>
            public float AvgJitter { get; set; }

            /// <summary>
            /// Jitter Maximum [ms]
            /// </summary>
            public float MaxJitter { get; set; }

            /// <summary>
            /// Jitter Minimum [ms]
            /// </summary>
            public float MinJitter { get; set; }
        }
        #endregion Internal class to store sensor data

        #region Public property

        /// <summary>
        /// These six getters report the state of the graph check boxes, which all start checked.
        /// They let code outside this control decide which series to draw.
        /// </summary>
        public bool CurPwrEnabled
        {
            get { return checkBoxMICCurPwr.Checked; }
        }

        public bool MinPwrEnabled
        {
            get { return checkBoxMICMinPwr.Checked; }
        }

        public bool MaxPwrEnabled
        {
            get { return checkBoxMICMaxPwr.Checked; }
        }

        public bool MinJitterEnabled
        {
            get { return checkBoxMICMinJitter.Checked; }
        }

        public bool MaxJitterEnabled
        {
            get { return checkBoxMICMaxJitter.Checked; }
        }

        public bool AvgJitterEnabled
        {
            get { return checkBoxMICAvgJitter.Checked; }
        }

        /// <summary>
        /// Reads the static MeDiag.Channel on every access, so each null or IsOpen check sees the
        /// channel as it is at that moment.
        /// </summary>
        private CommChannel Channel { get { return MeDiag.Channel; } }
        #endregion Public property

        /// <summary>
        /// Used for logging, for error reporting and for the IsMICWorking flag that the worker sets
        /// and clears.
        /// </summary>
        private MeDiag _meDiag;
        /// <summary>
        /// Hover x-position in pixels over pictureBoxMIC1. The value -1 means no mouse, and the
        /// latest entry is shown.
        /// </summary>
        private int _mousePosX1;
        /// <summary>
        /// Same as _mousePosX1, but for pictureBoxMIC2.
        /// </summary>
        private int _mousePosX2;

        /// <summary>
        /// InitializeComponent must run first, because every line below touches controls it
        /// creates.
        /// </summary>
        internal MICUserControl(MeDiag meDiag)
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();

            // Gives each graph a reference back to this control.
            pictureBoxMIC1.UserControl = this;
            pictureBoxMIC2.UserControl = this;
            
            // Selects device "0". With a DropDownList the index can then never be -1 when it is
            // cast to a sensor id.
            comboBoxMIC.SelectedIndex = 0;

            // The subscription keeps the enabled state of the controls in step with the channel
            // opening and closing.
            _meDiag = meDiag;
            _meDiag.ChannelStateChanged += 
                new MeDiag.ChannelStateChangedHandler(_meDiag_ChannelStateChanged);

            // Both graphs start in "show latest entry" mode.
            _mousePosX1 = _mousePosX2 = -1;
        }

        /// <summary>
        /// Enables all user inputs while the channel is open and disables them while it is closed.
        /// This applies whether or not monitoring is running.
        /// </summary>
        void _meDiag_ChannelStateChanged(object sender, MeDiag.ChannelStateChangedEventArgs e)
        {
            radioButtonMICOn.Enabled = e.IsOpen;
            radioButtonMICOff.Enabled = e.IsOpen;
            textBoxMICFreq.Enabled = e.IsOpen;

            comboBoxMIC.Enabled = e.IsOpen;

            buttonMICClear.Enabled = e.IsOpen;
            buttonMICDiscovery.Enabled = e.IsOpen;

            checkBoxMICAvgJitter.Enabled = e.IsOpen;
            checkBoxMICCurPwr.Enabled = e.IsOpen;
            checkBoxMICMaxJitter.Enabled = e.IsOpen;
            checkBoxMICMaxPwr.Enabled = e.IsOpen;
            checkBoxMICMinJitter.Enabled = e.IsOpen;
            checkBoxMICMinPwr.Enabled = e.IsOpen;
        }

        /// <summary>
        /// Runs both when On becomes checked and when it becomes unchecked because Off was clicked.
        /// So this handler serves both start and stop, and Off needs no handler of its own.
        /// MeDiagException from ReqStart or ReqStop, such as "busy" or "already stopped", is only
        /// logged. Other exceptions go to the default handler.
        /// </summary>
        private void radioButtonMICOn_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // When the channel is missing or closed, nothing is started or stopped.
                if ((Channel == null) || (!Channel.IsOpen))
                {
                    MessageBox.Show("Communication interface not initialized.", "Interface");
                    return;
                }

                SetMICUtilState();
            }
            catch (MeDiagException measureException)
            {
                _meDiag.LogWindowAppend(measureException.Message, true);
            }
            catch (Exception ex)
            {
                _meDiag.DefaultExceptionHandler(ex, null);
            } // end try-catch
        }

        /// <summary>
        /// Restores the designer default text of the status labels and empties both graphs' data.
        /// </summary>
        private void buttonMICClear_Click(object sender, EventArgs e)
        {
            labelMICAddrVal.Text = "0";
            labelMICConnVal.Text = "UNKNOWN";

            labelMICSlotVal.Text = "0";
            labelMICThrottleVal.Text = "0";
            labelMICTimeS0Val.Text = "0";
            labelMICUptimeVal.Text = "0";

            labelMICPkgPwrValMax.Text = "0";
            labelMICPkgPwrValMin.Text = "0";

            pictureBoxMIC1.ClearData();
            pictureBoxMIC2.ClearData();

            // Invalidate only queues a repaint, so the empty graphs appear on the next paint
            // cycle.
            pictureBoxMIC1.Invalidate();
            pictureBoxMIC2.Invalidate();
        }

        /// <summary>
        /// These two properties expose the graph controls to code outside this control.
        /// </summary>
        public MICPictureBox FirstPicture
        {
            get { return pictureBoxMIC1; }
        }

        public MICPictureBox SecondPicture
        {
            get { return pictureBoxMIC2; }
        }

        /// <summary>
        /// Sets the radio pair and the input lock without triggering a new start or stop. The
        /// CheckedChanged handler is detached while Checked changes and attached again afterwards.
        /// Without this, setting Checked here would run radioButtonMICOn_CheckedChanged, and so
        /// ReqStop, a second time.
        /// </summary>
        private void ChangeCtrlMIC(bool onOff)
        {
            radioButtonMICOn.CheckedChanged -= 
                new EventHandler(radioButtonMICOn_CheckedChanged);

            radioButtonMICOn.Checked = onOff;
            radioButtonMICOff.Checked = !onOff;

            // Device and frequency are locked only while monitoring is on, because the worker
            // keeps the values it was started with.
            comboBoxMIC.Enabled = !onOff;
            textBoxMICFreq.Enabled = !onOff;

            radioButtonMICOn.CheckedChanged += 
                new EventHandler(radioButtonMICOn_CheckedChanged);
        }

        /// <summary>
        /// Chooses start or stop from the On button's current state. Every rejected start ends with
        /// ChangeCtrlMIC(false), so the radio buttons show Off again.
        /// </summary>
        private void SetMICUtilState()
        {
            if (radioButtonMICOn.Checked)
            {
                #region Request value checkings

                // An empty or whitespace-only frequency is refused before parsing, with its own
                // message.
                if (String.IsNullOrWhiteSpace(textBoxMICFreq.Text))
                {
                    _meDiag.LogWindowAppend("MIC Monitoring request " +
                        "frequency must be defined", true);

                    ChangeCtrlMIC(false);
                    return;
                }

                int freqVal;
                // Accepts only integers from 1 to 10. For example "0", "11" or "a" are refused.
                // MaxLength 2 limits the text to two characters.
                if ((!Int32.TryParse(textBoxMICFreq.Text, out freqVal)) ||
                    ((freqVal < 1) ||
                     (freqVal > 10)))
                {
                    _meDiag.LogWindowAppend("MIC Monitoring request " +
                        "frequency must be in range of 1 .. 10", true);

                    ChangeCtrlMIC(false);
                    return;
                }

                #endregion Request value checkings

                // If the worker is still busy, ReqStart throws. The radio buttons go back to Off,
                // and the exception is rethrown for the handler to log.
                try
                {
                    this.ReqStart(freqVal, (byte)comboBoxMIC.SelectedIndex);
                }
                catch (MeDiagException)
                {
                    ChangeCtrlMIC(false);
                    throw;
                }

                // The inputs are locked only after the worker has started successfully.
                comboBoxMIC.Enabled = false;
                textBoxMICFreq.Enabled = false;
            }
            else // Off
            {
                // The controls are reset before ReqStop, so the UI shows Off even when ReqStop
                // throws because the worker is stopped or already stopping.
                ChangeCtrlMIC(false); // Off
                this.ReqStop();
            }

        }

        /// <summary>
        /// Converts the frequency to a sleep interval in milliseconds using integer division: 4 Hz
        /// gives 250 ms and 3 Hz gives 333 ms. The request round trips add to each cycle, so the
        /// real rate is lower.
        /// </summary>
        private void ReqStart(int freq, byte sensorId)
        {
            // A worker that was cancelled stays busy until its loop returns. A quick Off then On
            // can therefore land here.
            if (BW_MIC.IsBusy)
                throw new MeDiagException("MIC Monitoring is busy.");

            int timerInterval = (1000 / freq);

            // The arguments are packed as { interval, sensorId }, the same order BW_MIC_DoWork
            // unpacks them in.
            BW_MIC.RunWorkerAsync(new object[] { timerInterval, sensorId });
        }

        /// <summary>
        /// Runs on a worker thread. Each cycle sends two discovery queries, a sensor value query, a
        /// jitter query and a PSC query, in that order. Any bad status, state, length, id or type
        /// throws a CommChannelException. BackgroundWorker passes that exception to
        /// RunWorkerCompleted as e.Error, so one failed cycle ends monitoring.
        /// </summary>
        private void BW_MIC_DoWork(object sender, DoWorkEventArgs e)
        {
            // Set here on the worker thread, and cleared in BW_MIC_RunWorkerCompleted on the UI
            // thread.
            _meDiag.IsMICWorking = true;

            // worker background thread ...
            BackgroundWorker worker = sender as BackgroundWorker;
            if (worker == null)
                throw new NullReferenceException();

            // These values come from ReqStart, which is the only place in this code that calls
            // RunWorkerAsync.
            object[] __params = e.Argument as object[];
            
            int __timerInterval = (int)__params[0];
            Byte __sensorId = (Byte)__params[1];

            // The loop ends only on cancellation or on an exception. Cancellation is also checked
            // after each report.
            while (!worker.CancellationPending)
            {
                //
                // Send a request to get MIC slot and address
                //

                GetSensorDiscoveryDataRequest request =
                    new GetSensorDiscoveryDataRequest();
                // The sensor id is 179 plus the device index. Index 2 gives 181, and indices 0..7
                // give 179..186, which fit in a byte.
                request.SensorId = (UInt32)(Byte)(179 + __sensorId);
                request.Offset = (Byte)0; // as per DMI spec, para 7.5.1 
                GetSensorDiscoveryDataResponse rspSD =
                    MeDiag.Channel.SendRequest(request)
                    as GetSensorDiscoveryDataResponse;
                // NotFound is tested before the general Success test, so it gets its own message.
                if (rspSD.Status == DiagnosticResponseStatus.NotFound)
                    throw new CommChannelException(
                        String.Format(
                            "{1} (0x{2:X}) response status {0} (0x{0:X}), MIC not found",
                            rspSD.Status, rspSD.Definition.Name, rspSD.Definition.Command),
                        Channel.Type);

                if (rspSD.Status != DiagnosticResponseStatus.Success)
                    throw new CommChannelException(
                        String.Format(
                            "{1} (0x{2:X}) response status {0} (0x{0:X})",
                            rspSD.Status, rspSD.Definition.Name, rspSD.Definition.Command),
                        Channel.Type);

                // Only discovery state 0 lets the cycle continue. States 1 and 2 get specific
                // messages, and any other value is shown as unknown.
                if (rspSD.DiscoveryState != 0)
                {
                    if (rspSD.DiscoveryState == 1)
                        throw new CommChannelException(
                            String.Format(
                                "{1} (0x{2:X}) response status {0} (0x{0:X}), " +
                                "MIC not present",
                                rspSD.Status, rspSD.Definition.Name,
                                rspSD.Definition.Command),
                            Channel.Type);
                    else if (rspSD.DiscoveryState == 2)
                        throw new CommChannelException(
                            String.Format(
                                "{1} (0x{2:X}) response status {0} (0x{0:X}), " +
                                "Platform in Sx state",
                                rspSD.Status, rspSD.Definition.Name,
                                rspSD.Definition.Command),
                            Channel.Type);
                    else
                        throw new CommChannelException(
                            String.Format(
                                "{1} (0x{2:X}) response status {0} (0x{0:X}), " +
                                "unknown discovery state {3}",
                                rspSD.Status, rspSD.Definition.Name,
                                rspSD.Definition.Command, rspSD.DiscoveryState),
                            Channel.Type);
                }
                
                // The length must be at least 23, because the snapshot reads byte 22 (Slot), byte
                // 17 and bytes 4..7 of this data.
                if (rspSD.DiscoveryData.Length < 23)
                    throw new CommChannelException(
                        String.Format(
                            "{1} (0x{2:X}) response status {0} (0x{0:X}), " +
                            "not expected length of response",
                            rspSD.Status, rspSD.Definition.Name, rspSD.Definition.Command),
                        Channel.Type);

                // The reply must be for the device that was requested, and its reading type must
                // be 52. Otherwise the data is rejected.
                if (rspSD.DeviceIdx != __sensorId)
                    throw new CommChannelException(
                        String.Format(
                            "{1} (0x{2:X}) response status {0} (0x{0:X}), " +
                            "not expected device id from response",
                            rspSD.Status, rspSD.Definition.Name, rspSD.Definition.Command),
                        Channel.Type);

                if (rspSD.ReadingType != 52)
                    throw new CommChannelException(
                        String.Format(
                            "{1} (0x{2:X}) response status {0} (0x{0:X}), " +
                            "not expected reading type",
                            rspSD.Status, rspSD.Definition.Name, rspSD.Definition.Command),
                        Channel.Type);

                //
                // Send a request to get MIC Uptime, MinPwr, MaxPwr,
                // TimeFromS0, Connection
                //

                request.SensorId = (UInt32)(Byte)(179 + __sensorId);
                // The same request object is sent again with offset 46. This second reply supplies
                // bytes 0..12: MaxPwr, MinPwr, TimeFromS0 and Connection.
                request.Offset = (Byte)46; // as per DMI spec, para 7.5.1 
                GetSensorDiscoveryDataResponse rspPW =
                    MeDiag.Channel.SendRequest(request)
                    as GetSensorDiscoveryDataResponse;
                if (rspPW.Status == DiagnosticResponseStatus.NotFound)
                    throw new CommChannelException(
                        String.Format(
                            "{1} (0x{2:X}) response status {0} (0x{0:X}), MIC not found",
                            rspPW.Status, rspPW.Definition.Name, rspPW.Definition.Command),
                        Channel.Type);

                if (rspPW.Status != DiagnosticResponseStatus.Success)
                    throw new CommChannelException(
                        String.Format(
                            "{1} (0x{2:X}) response status {0} (0x{0:X})",
                            rspPW.Status, rspPW.Definition.Name, rspPW.Definition.Command),
                        Channel.Type);

                if (rspPW.DiscoveryState != 0)
                {
                    if (rspPW.DiscoveryState == 1)
                        throw new CommChannelException(
                            String.Format(
                                "{1} (0x{2:X}) response status {0} (0x{0:X}), " +
                                "MIC not present",
                                rspPW.Status, rspPW.Definition.Name,
                                rspPW.Definition.Command),
                            Channel.Type);
                    else if (rspPW.DiscoveryState == 2)
                        throw new CommChannelException(
                            String.Format(
                                "{1} (0x{2:X}) response status {0} (0x{0:X}), " +
                                "Platform in Sx state",
                                rspPW.Status, rspPW.Definition.Name,
                                rspPW.Definition.Command),
                            Channel.Type);
                    else
                        throw new CommChannelException(
                            String.Format(
                                "{1} (0x{2:X}) response status {0} (0x{0:X}), " +
                                "unknown discovery state {3}",
                                rspPW.Status, rspPW.Definition.Name,
                                rspPW.Definition.Command, rspPW.DiscoveryState),
                            Channel.Type);
                }
                
                // The length must be at least 18, which covers the highest byte read from this
                // data, byte 12.
                if (rspPW.DiscoveryData.Length < 18)
                    throw new CommChannelException(
                        String.Format(
                            "{1} (0x{2:X}) response status {0} (0x{0:X}), " +
                            "not expected length of response",
                            rspPW.Status, rspPW.Definition.Name, rspPW.Definition.Command),
                        Channel.Type);

                if (rspPW.DeviceIdx != __sensorId)
                    throw new CommChannelException(
                        String.Format(
                            "{1} (0x{2:X}) response status {0} (0x{0:X}), " +
                            "not expected device id from response",
                            rspPW.Status, rspPW.Definition.Name, rspPW.Definition.Command),
                        Channel.Type);

                if (rspPW.ReadingType != 52)
                    throw new CommChannelException(
                        String.Format(
                            "{1} (0x{2:X}) response status {0} (0x{0:X}), " +
                            "not expected reading type",
                            rspPW.Status, rspPW.Definition.Name, rspPW.Definition.Command),
                        Channel.Type);

                //
                // Send a request to get MIC power consumed in instant, in Watt
                //

                GetSensorValueRequest request1 = new GetSensorValueRequest();
                // Uses the same 179-based sensor id as the discovery queries. The format check
                // below accepts only formats 0 and 1, the two cases the CurPwr conversion handles.
                request1.SensorId = (UInt32)(Byte)(179 + __sensorId);
                GetSensorValueResponse rspVal =
                    MeDiag.Channel.SendRequest(request1) as GetSensorValueResponse;
                if (rspVal.Status != DiagnosticResponseStatus.Success)
                    throw new CommChannelException(
                        String.Format(
                            "{1} (0x{2:X}) response status {0} (0x{0:X})",
                            rspVal.Status, rspVal.Definition.Name, rspVal.Definition.Command),
                        Channel.Type);

                // Reading format in 0 indicates 16 unsigned integers adjusted to the left;
                // rounding when shifting 16 bit to 12 bit numbers.
                // Reading format in 1 indicates 16 signed integers
                // as two's compliment in Q12 format.
                if ((rspVal.ReadingFormat != 0) &&
                    (rspVal.ReadingFormat != 1))
                    throw new CommChannelException(
                        String.Format(
                            "{1} (0x{2:X}) response status {0} (0x{0:X}), " +
                            "not expected format of output {3}",
                            rspVal.Status, rspVal.Definition.Name, rspVal.Definition.Command,
                            rspVal.ReadingType),
                        Channel.Type);

                //
                // Send a request to get Jitter ...
                //

                GetMicJitterPerSensorRequest request2 = new GetMicJitterPerSensorRequest();
                // Only the status of the jitter reply is checked. Its three raw values are divided
                // by 50 in the snapshot.
                request2.SensorId = (UInt32)(Byte)(179 + __sensorId);
                GetMicJitterPerSensorResponse rspJitter =
                    MeDiag.Channel.SendRequest(request2) as GetMicJitterPerSensorResponse;
                if (rspJitter.Status != DiagnosticResponseStatus.Success)
                    throw new CommChannelException(
                        String.Format(
                            "{1} (0x{2:X}) response status {0} (0x{0:X})",
                            rspJitter.Status, rspJitter.Definition.Name, rspJitter.Definition.Command),
                        Channel.Type);
                
                //
                // Send a request to get Trottle ...
                //

                NMGetPscDataRequest request3 = new NMGetPscDataRequest();
                // Unlike the other requests, the PSC query takes the plain device index 0..7, not
                // 179 plus the index.
                request3.DataID = (byte) 0x30; // from STAR 1406366252
                request3.DataSubID = (byte) __sensorId; // GSV is BMC controller ID, 0 .. 7
                NMGetPscDataResponse rspPSC =
                    MeDiag.Channel.SendRequest(request3) as NMGetPscDataResponse;
                if (rspPSC.Status != DiagnosticResponseStatus.Success)
                    throw new CommChannelException(
                        String.Format(
                            "{1} (0x{2:X}) response status {0} (0x{0:X})",
                            rspPSC.Status, rspPSC.Definition.Name, rspPSC.Definition.Command),
                        Channel.Type);
                
                //
                // Fill temp buffer to session thread
                //

                worker.ReportProgress(0, new MICData()
                {
                    Address = rspSD.DiscoveryData[17],
                    Slot = rspSD.DiscoveryData[22],
                    Uptime = BitConverter.ToUInt32(rspSD.DiscoveryData, 4),
                    MinPwr = BitConverter.ToUInt32(rspPW.DiscoveryData, 4),
                    MaxPwr = BitConverter.ToUInt32(rspPW.DiscoveryData, 0),
                    TimeFromS0 = BitConverter.ToUInt32(rspPW.DiscoveryData, 8),
                    Connection = rspPW.DiscoveryData[12],
                    CurPwr = (rspVal.ReadingFormat == 0) ?
                        (float)rspVal.ReadingValue :
                        ((float)((rspVal.ReadingValue + 0x800u) >> 12)),
                    MinJitter = (float)rspJitter.JitterValueMin / 50f,
                    MaxJitter = (float)rspJitter.JitterValueMax / 50f,
                    AvgJitter = (float)rspJitter.JitterValueAvg / 50f,
                    Trottle = (UInt32) rspPSC.PscData
                });

                // Checking here after the report means a Stop that arrives during the requests
                // does not also wait for the sleep.
                if (worker.CancellationPending)
                    return;

                // Pause between cycles. At 2 Hz it sleeps 500 ms, plus the time the five requests
                // took.
                Thread.Sleep(__timerInterval);
            }
        } // BW_MIC_DoWork ...

        /// <summary>
        /// BackgroundWorker raises this on the UI thread, so UpdateGUI can touch the controls. Any
        /// UserState that is not a MICData throws.
        /// </summary>
        private void BW_MIC_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            MICData micData = e.UserState as MICData;
            if (micData == null)
                throw new NullReferenceException();

            UpdateGUI(micData);
        }

        /// <summary>
        /// Runs after a cancel or after an exception in the loop, and in both cases clears
        /// IsMICWorking.
        /// </summary>
        private void BW_MIC_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _meDiag.IsMICWorking = false;

            if (e.Error != null)
            {
                // ChangeCtrlMIC detaches the handler while it resets the radio buttons, so this
                // reset does not call ReqStop on the worker that has just finished.
                ChangeCtrlMIC(false);
                _meDiag.DefaultExceptionHandler(e.Error, null);
            }
        }

        /// <summary>
        /// Throws when no worker is running, or when cancel was already requested. CancelAsync only
        /// sets CancellationPending, and the loop notices it at its next check.
        /// </summary>
        private void ReqStop()
        {
            if (!BW_MIC.IsBusy)
                throw new MeDiagException("MIC Monitoring is already stopped.");

            if (BW_MIC.CancellationPending)
                throw new MeDiagException("MIC Monitoring is stopping ...");

            BW_MIC.CancelAsync();
        }

        /// <summary>
        /// Appends the snapshot to both graphs, then updates the status labels. A Connection of 0
        /// shows "BMC", and any other value shows "DIRECT". Refresh repaints the graphs
        /// immediately, not at the next idle paint.
        /// </summary>
        private void UpdateGUI(MICData data)
        {
            pictureBoxMIC1.AddPlotData(data);
            pictureBoxMIC2.AddPlotData(data);

            labelMICAddrVal.Text = data.Address.ToString();
            labelMICSlotVal.Text = data.Slot.ToString();
            labelMICUptimeVal.Text = data.Uptime.ToString();
            labelMICThrottleVal.Text = data.Trottle.ToString();
            labelMICConnVal.Text = (data.Connection == 0) ? "BMC" : "DIRECT";
            labelMICPkgPwrValMin.Text = data.MinPwr.ToString();
            labelMICPkgPwrValMax.Text = data.MaxPwr.ToString();
            // Example: a raw TimeFromS0 of 1000 is shown as 20.
            labelMICTimeS0Val.Text = ((float)data.TimeFromS0 / 50f).ToString();

            pictureBoxMIC1.Refresh();
            pictureBoxMIC2.Refresh();
        }

        /// <summary>
        /// Fills the value labels beside one graph. The entry shown is the latest one, or the one
        /// under the stored mouse x-position. If that entry does not exist, the labels are blanked.
        /// Any box other than pictureBoxMIC1 is handled as the jitter graph.
        /// </summary>
        public void UpdateGUIFields(MICPictureBox picBox)
        {
            MICData plotDt;
            int __pos;

            if (picBox == pictureBoxMIC1)
            {
                // The hover position maps onto 50 slots. For a width of 856, one slot is (856 - 3)
                // / 50 = 17.06 px, so x = 100 gives slot 5.
                if (_mousePosX1 == -1)
                {
                    // no active mouse ..., showing last entry
                    __pos = picBox.numberOfEntries - 1;
                }
                else
                {
                    // 3 is the picture border
                        __pos = (int)(_mousePosX1 / ((picBox.Size.Width - 3) /
                            50f));
                }

                // A null entry, for example when no data has been added yet, leaves the power
                // labels blank and without a border.
                plotDt = picBox.getPlotData(__pos);
                if (plotDt == null)
                {
                    // NA value
                    labelMICCurPwrVal.BorderStyle = labelMICMaxPwrVal.BorderStyle =
                        labelMICMinPwrVal.BorderStyle = BorderStyle.None;

                    labelMICCurPwrVal.Text =
                        labelMICMinPwrVal.Text =
                        labelMICMaxPwrVal.Text = "";

                    return;
                }

                // A border marks that the labels show the latest reading; no border marks a
                // hovered, historical reading.
                if (_mousePosX1 == -1)
                {
                    labelMICCurPwrVal.BorderStyle = labelMICMaxPwrVal.BorderStyle =
                        labelMICMinPwrVal.BorderStyle = BorderStyle.FixedSingle;
                }
                else
                {
                    labelMICCurPwrVal.BorderStyle = labelMICMaxPwrVal.BorderStyle =
                        labelMICMinPwrVal.BorderStyle = BorderStyle.None;
                }
                
                labelMICCurPwrVal.Text = plotDt.CurPwr.ToString();
                // Max and Min come from fields of the picture box, not from the selected entry.
                // Only Cur follows the hover position.
                labelMICMaxPwrVal.Text = picBox.maxPwr.ToString();
                labelMICMinPwrVal.Text = picBox.minPwr.ToString();
                return;
            }
            else // pictureBoxMIC2 ...
            {
                // Same slot calculation as for the power graph, using _mousePosX2.
                if (_mousePosX2 == -1)
                {
                    // no active mouse ..., showing last entry
                    __pos = picBox.numberOfEntries - 1;
                }
                else
                {
                    // 3 is the picture border
                        __pos = (int)(_mousePosX2 / ((picBox.Size.Width - 3) /
                            50f));
                }

                plotDt = picBox.getPlotData(__pos);
                if (plotDt == null)
                {
                    // NA value
                    labelMICAvgJitterVal.BorderStyle = labelMICMaxJitterVal.BorderStyle =
                        labelMICMinJitterVal.BorderStyle = BorderStyle.None;

                    labelMICAvgJitterVal.Text =
                        labelMICMaxJitterVal.Text =
                        labelMICMinJitterVal.Text = "";

                    return;
                }

                if (_mousePosX2 == -1)
                {
                    labelMICAvgJitterVal.BorderStyle = labelMICMaxJitterVal.BorderStyle =
                        labelMICMinJitterVal.BorderStyle = BorderStyle.FixedSingle;
                }
                else
                {
                    labelMICAvgJitterVal.BorderStyle = labelMICMaxJitterVal.BorderStyle =
                        labelMICMinJitterVal.BorderStyle = BorderStyle.None;
                }
                
                // All three jitter values come from the selected entry.
                labelMICAvgJitterVal.Text = plotDt.AvgJitter.ToString();
                labelMICMaxJitterVal.Text = plotDt.MaxJitter.ToString();
                labelMICMinJitterVal.Text = plotDt.MinJitter.ToString();
            }
        }

        /// <summary>
        /// Sends one offset-0 discovery request with Flags set to 1 for the device currently
        /// selected in the combo box. A status other than Success is only logged, and the reply
        /// data is not used.
        /// </summary>
        private void buttonMICDiscovery_Click(object sender, EventArgs e)
        {
            //
            // Send a request to get MIC slot and address
            //

            GetSensorDiscoveryDataRequest request =
                new GetSensorDiscoveryDataRequest();
            request.SensorId = (UInt32)(Byte)(179 + comboBoxMIC.SelectedIndex);
            request.Offset = (Byte)0; // as per DMI spec, para 7.5.1 
            request.Flags = (Byte) 1;
            GetSensorDiscoveryDataResponse rspSD =
                MeDiag.Channel.SendRequest(request)
                as GetSensorDiscoveryDataResponse;
            if (rspSD.Status != DiagnosticResponseStatus.Success)
            {
                string outputMsg = String.Format(
                    "{1} (0x{2:X}) response status {0} (0x{0:X})",
                    rspSD.Status, rspSD.Definition.Name, rspSD.Definition.Command);
                _meDiag.LogWindowAppend("Force MIC Discovery failed. "+outputMsg,true);
            }
        }
        
        /// <summary>
        /// The designer connects this handler, and the MouseLeave handler, to both graphs. The
        /// sender decides which position field is updated.
        /// </summary>
        private void pictureBoxMIC1_MouseMove(object sender, MouseEventArgs e)
        {
            if (sender == null)
                return;

            MICPictureBox picBox = sender as MICPictureBox;
            if (picBox == pictureBoxMIC1)
                _mousePosX1 = e.X;
            else
                _mousePosX2 = e.X;

            // Refresh repaints immediately, so the hover readout follows the mouse.
            picBox.Refresh();
        }

        /// <summary>
        /// Setting -1 returns the graph to showing its latest entry.
        /// </summary>
        private void pictureBoxMIC1_MouseLeave(object sender, EventArgs e)
        {
            if (sender == null)
                return;

            MICPictureBox picBox = sender as MICPictureBox;
            if (picBox == pictureBoxMIC1)
                _mousePosX1 = -1;
            else
                _mousePosX2 = -1;

            picBox.Refresh();
        }
    }
}
