/*
 * Polls device commands on background tasks and plots the selected response fields as live chart
 * series, optionally logging them to CSV files. AddCommand registers each request with its
 * settings object, the list of charts it draws on and its settings view, all keyed by the same
 * Frame. RunCommand starts one producer task per request; it sends the request every Interval
 * seconds and puts points into a shared concurrent queue. A single consumer task started by
 * AddPoints drains that queue and hands the points to the UI thread. Commands move through states:
 * started, paused by StopCommand, resumed by RunCommand, ended by EndCommand, then removable.
 * SaveSettings stores the settings as Base64 BinaryFormatter data, and DeserializeSettings with
 * GetRequest reads them back.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using BELBERIA.Charts;
using Common;
using System.Drawing;
using Common.Communication;
using Common.Communication.Diagnostic;
using Common.Communication.IPMI;
using Common.Communication.HECI;

namespace BELBERIA
{
    /// <summary>
    /// Keeps three dictionaries keyed by the same Frame (_setting, _charts, _views). AddCommand
    /// fills all three and RemoveCommand clears all three. Most members index them directly, so a
    /// request that was not added first throws KeyNotFoundException.
    /// </summary>
    public class ChartsControler : Charts.IChartsControler
    {
        /// <summary>
        /// Delegate for Appenig Log Event.
        /// </summary>
        /// <param name="message">message string</param>
        /// <param name="newLine">true or false for end of line</param>
		public delegate void MessageEventHandler(string message, bool newLine = true);

        /// <summary>
        /// Appends Log
        /// </summary>
        public event MessageEventHandler AppendToLog;
        /// <summary>
        /// Maximum points to draw on plane
        /// </summary>
        private const int MAX_NUMBER_OF_POINTS = 5000;

        /// <summary>
        /// Queue for points to add.
        /// </summary>
        private ConcurrentQueue<ChartPoint> _pointQueue;

        /// <summary>
        /// List of all charts possible.
        /// </summary>
        private List<BELBERIA.Charts.IChart> _allCharts;

		/// <summary>
		/// List of all charts where any command was drawn.
		/// </summary>
		private Dictionary<Frame, List<Charts.IChart>> _charts;

		/// <summary>
		/// Dictionary of commands and settings for Chart.
		/// </summary>
		private Dictionary<Frame, Charts.IChartCmdSettings> _setting;

		/// <summary>
		/// Dictionary of commands and controls for settings.
		/// </summary>
		private Dictionary<Frame, Charts.IChartCmdSettingsView> _views;

        /// <summary>
        /// The consumer task from AddPoints sets this to true while it runs and to false when it
        /// exits. Producer tasks read it in RunCommand to avoid starting a second consumer, which
        /// is why it is volatile.
        /// </summary>
        private volatile bool _addPointsIsWorking;

        /// <summary>
        /// View for charts.
        /// </summary>
        private ChartsView _view;

        /// <summary>
        /// Is thet any command running on charts.
        /// </summary>
		public bool IsAnyChartRunning
		{
			get
			{
				// Counts only RUNNNING. A paused (STOPED) command is not reported here, unlike in
				// CheckThatAnyCommandIsRuning.
				return _setting.Any(s => s.Value.DrowingThreadState == DrawingThreadState.RUNNNING);
			}
		}

        /// <summary>
        /// Constructor for Charts controler
        /// </summary>
		public ChartsControler(ChartsView view, List<Charts.IChart> charts)
		{
            _views = new Dictionary<Frame, IChartCmdSettingsView>();
            _charts = new Dictionary<Frame, List<Charts.IChart>>();
            _setting = new Dictionary<Frame, IChartCmdSettings>();
            _allCharts = charts;
            _view = view;
            _pointQueue = new ConcurrentQueue<ChartPoint>();
		}

		/// <summary>
		/// Add new command to drawing controler.
		/// </summary>
		/// <param name="req">Request to be drawn.</param>
		/// <param name="view">Controll for setting.</param>
		/// <param name="info">info for adding, nullable.</param>
		public Charts.IChartCmdSettings AddCommand(Frame req, Charts.IChartCmdSettingsView view, PlatformConfig config, ChartCmdSettingIBasicInfo info = null)
		{
			// The name gets a numeric suffix if another setting already uses the request name.
			// Series names and CSV file names are built from it.
			var setting = new ChartCmdSettings(req, GetNameForSetting(req));
			// Every state change pushes the new state to this request's view through
			// CheckEditbility, so that handler relies on the _views entry added below.
			setting.DrowingThreadStateChange += CheckEditbility;
			if (info != null)
			{
				setting.Interval = info.Interval;
				setting.SelectedRespFieldsAndColors = info.SelectedRespFieldsAndColors;
				setting.SelectedRespFieldsAndType = info.SelectedRespFieldsAndType;
				setting.Divider = info.Divider;
				setting.LogToCsv = info.LogToCsv;
				// Restoring saved fields moves each one from the available RespFields into a
				// visible Series. The name format '{Name} - {field}' must match the lookup
				// RunCommand uses to route points. Example: setting 'Temp' with field 'Value'
				// yields the series 'Temp - Value'.
				foreach (var field in setting.SelectedRespFieldsAndColors)
				{
					setting.RespFields.Remove(field.Key);
					setting.Series.Add(new Series()
					{
						Name = String.Format("{0} - {1}", setting.Name, field.Key),
						ChartType = setting.SelectedRespFieldsAndType[field.Key],
						Color = field.Value,
						BorderWidth = 3,
						IsVisibleInLegend = true
					});
				}
			}

			// Dictionary.Add throws if the same Frame is already registered, so a request can be
			// added only once until RemoveCommand removes it.
			_charts.Add(req, new List<Charts.IChart>());
			_setting.Add(req, setting);
			_views.Add(req, view);

            // Runs last because ValidateCommand reads the view from _views.
            ValidateCommand(req, config);
			return setting;
		}

        /// <summary>
        /// Opens setting window for request
        /// </summary>
        /// <param name="request">Request for setting.</param>
        public void SettingsChange(Frame request)
        {
            // Shows a modal dialog for this request's setting; the call blocks until the dialog
            // closes.
            using (var p = new ChartCmdFields(_setting[request]))
            {
                p.ShowDialog();
            }
        }

        /// <summary>
        /// Run command.
        /// </summary>
        /// <param name="request">Request.</param>
		public void RunCommand(Frame request)
		{
			var setting = _setting[request];
			// Refuses to start without at least one selected field, since nothing would be polled
			// or drawn.
			if (setting.SelectedRespFieldsAndColors.Count == 0)
			{
				MessageBox.Show("Not selected response fields to display.  ", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

            if (_charts[request] == null)
            {
                MessageBox.Show("Any chart selected for command ", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

			// Only NOT_RUNNING or ENDED start a new polling task. STOPED resumes the existing task
			// by changing its state below, and RUNNNING or ENDING do nothing.
			if (setting.DrowingThreadState == DrawingThreadState.NOT_RUNNING || setting.DrowingThreadState == DrawingThreadState.ENDED)
			{
				Action toRun = () =>
				{
					try
					{
						// The state must be RUNNNING before AddPoints is called, because the
						// consumer loop runs only while some command is RUNNNING or STOPED.
						setting.DrowingThreadState = DrawingThreadState.RUNNNING;
                        _view.UpdateTabAndProgressBar();

                        if (!_addPointsIsWorking)
                        {
                            AddPoints();
                        }

						var logFiles = new Dictionary<string, string>();
						if (setting.LogToCsv)
						{
							foreach (var field in setting.SelectedRespFieldsAndColors.Keys)
							{
								// DateTime.Now gives each run its own file.
								// NormalizeFileNameAndAppendDir replaces any '/' and ':' that the
								// formatted date contains.
								var fileName = String.Format("{0}-{1}-{2}.csv", setting.Name, field, DateTime.Now);
                                fileName = NormalizeFileNameAndAppendDir(fileName);
								// Creates or appends the file with a CSV header. Each sample later
								// reopens the file to append one row.
								using (StreamWriter file = File.AppendText(fileName))
								{
									file.WriteLine("Time[s],Value");
								}
								logFiles.Add(field, fileName);
							}
						}

						foreach (var series in setting.Series)
						{
							// Each series is attached only to the first active chart of this
							// request that does not already hold it. Its old points are cleared so
							// the run starts from an empty line.
							var chart = _charts[request].FirstOrDefault(c => !c.Series.Contains(series) && c.Active);
							if (chart != null)
							{
								series.Points.Clear();
								chart.AddFunc(series);
							}
						}

						// This lock object is local to this run, so it only orders CSV writes
						// within this task.
						var lockOBJ = new Object();
						// The first iteration polls immediately; later iterations wait Interval
						// seconds first.
						var first = true;
						while (setting.DrowingThreadState != DrawingThreadState.ENDING)
                        {
                            if (!first)
                            {
								var time = DateTime.Now;
								var span = 0.0;
								// Waits in 1 ms sleeps until more than Interval seconds have
								// passed, and checks for ENDING on every step so an end request is
								// seen quickly. Example: an Interval of 0.5 waits until span
								// exceeds 500 ms.
								while (span <= setting.Interval * 1000)
								{
                                    if (setting.DrowingThreadState == DrawingThreadState.ENDING)
                                    {
                                        break;
                                    }
									var diff = DateTime.Now - time;
									Thread.Sleep(1);
									span = diff.TotalMilliseconds;
								}
                            }
                            first = false;
                            if (setting.DrowingThreadState == DrawingThreadState.ENDING)
                            {
                                break;
                            }

							// While STOPED, the loop keeps cycling through the interval wait
							// without sending requests, so resuming needs only a state change.
							if (setting.DrowingThreadState != DrawingThreadState.STOPED)
							{
								try
								{
									Frame resp;
									// The request is sent through the channel overload for its
									// concrete type. Any other type throws; the handler below logs
									// it, and the next interval throws again.
									if (setting.Request is DiagnosticRequest)
									{
										resp = MeDiag.Channel.SendRequest(setting.Request as DiagnosticRequest);
									}
									else if (setting.Request is IpmiRequest)
									{
										resp = MeDiag.Channel.SendRequest(setting.Request as IpmiRequest);
									}
                                    else if (setting.Request is HeciRequest)
                                    {
                                        resp = MeDiag.Channel.SendRequest(setting.Request as HeciRequest);
                                    }
									else
									{
										throw new Common.MeDiagException("Unknown command type");
									}

                                    // X is the seconds since the consumer was last started,
                                    // rounded to one decimal; for example, 12.34 s becomes 12.3.
                                    // All running commands share this time base.
                                    var xVal = Math.Round((DateTime.Now - _startTime).TotalSeconds, 1);

									foreach (var field in setting.SelectedRespFieldsAndColors.Keys)
									{
										// Null fields are skipped when checking names. A missing
										// field is reported through AppendToLog and produces no
										// point for that sample.
										if (resp.ValueFields.Where(d => d != null).Select(d => d.Name).Contains(field))
										{
											var yVal = Convert.ToDouble(resp.ValueFields.First(d => d.Name == field).Value);
											// Only the plotted value is divided by Divider; the
											// CSV gets the raw value. Example: a raw value of 2000
											// with Divider 1000 plots 2 and logs 2000.
											var point = new DataPoint(xVal, yVal / setting.Divider);
											var series = setting.Series.First(d => d.Name == String.Format("{0} - {1}", setting.Name, field));
                                            // Points are queued instead of drawn here because this
                                            // task is not the UI thread; the AddPoints consumer
                                            // delivers them.
                                            _pointQueue.Enqueue(new ChartPoint(request, point, series));


											if (setting.LogToCsv)
											{
												lock (lockOBJ)
												{
													using (StreamWriter file = File.AppendText(logFiles[field]))
													{
														// Add some text to file
														file.WriteLine(String.Format("{0},{1}", xVal, yVal));
													}
												}
											}
										}
										else
										{
											if (AppendToLog != null)
											{
												AppendToLog(String.Format("Cannot find field '{0}' in response for '{1}' command", field, setting.Name));
											}
										}
									}
								}
								catch (Exception ex)
								{
									// A failure in one sample is logged, and the loop continues
									// with the next interval.
									if (AppendToLog != null)
									{
										AppendToLog(ex.Message);
									}
								}
							}
						}

                        // After ENDING, waits one second, then detaches every series from every
                        // chart of this request before marking it ENDED. The ENDED state lets
                        // RemoveCommand or a new RunCommand proceed.
                        Thread.Sleep(1000);
                        foreach (var series in setting.Series)
                        {
                            foreach (var chart in _charts[request])
                            {
                                chart.RemoveFunc(series, true);
                            }
                        }
                        setting.DrowingThreadState = DrawingThreadState.ENDED;
                    }
					catch (Exception ex)
					{
						// Reports errors raised outside the per-sample handler; such an error ends
						// this task.
						if (AppendToLog != null)
						{
							AppendToLog(ex.Message);
						}
					}
				};

				// Runs the loop on a thread-pool task so RunCommand returns at once.
				new Task(toRun).Start();
			}
			else if (setting.DrowingThreadState == DrawingThreadState.STOPED)
			{
				// Resumes the command: the waiting loop starts sending requests again on its next
				// interval.
				setting.DrowingThreadState = DrawingThreadState.RUNNNING;
                _view.UpdateTabAndProgressBar();
			}
		}

        /// <summary>
        /// Noramlize file name and appends Charts log dir to.
        /// </summary>
        /// <param name="fileName">File name.</param>
        /// <returns>Whole path.</returns>
        private string NormalizeFileNameAndAppendDir(string fileName)
        {
            // '/' and ':' are path separators or reserved characters in Windows file names, so a
            // date formatted with them would break the path.
            fileName = fileName.Replace('/', '-');
            fileName = fileName.Replace(':', '-');
            // The log directory path is built by plain string concatenation with the startup path.
            var logDir = Application.StartupPath + MeDiagUtils.CHARTS_LOGS_DIR;
            fileName = Path.Combine(logDir, fileName);

            // Creates the directory on demand so the first CSV of a session can be written.
            if (!Directory.Exists(logDir))
            {
                Directory.CreateDirectory(logDir);
            }
            return fileName;
		}

        /// <summary>
        /// Stop running command.
        /// </summary>
        /// <param name="request">Request.</param>
		public void StopCommand(Frame request)
		{
			// Pauses only a RUNNNING command. The polling task stays alive, and RunCommand resumes
			// it.
			if (_setting[request].DrowingThreadState == DrawingThreadState.RUNNNING)
			{
				_setting[request].DrowingThreadState = DrawingThreadState.STOPED;
			}
            _view.UpdateTabAndProgressBar();
		}

        /// <summary>
        /// End commnad.
        /// </summary>
        /// <param name="request">Request.</param>
		public void EndCommand(Frame request)
		{
			// Sets ENDING, which the polling loop sees during its interval wait. The task sets
			// ENDED itself after cleanup, so the command cannot be removed until then.
			if (_setting[request].DrowingThreadState == DrawingThreadState.RUNNNING || _setting[request].DrowingThreadState == DrawingThreadState.STOPED)
			{
				_setting[request].DrowingThreadState = DrawingThreadState.ENDING;
			}
            _view.UpdateTabAndProgressBar();
		}

        /// <summary>
        /// Removes command.
        /// </summary>
        /// <param name="request">Request.</param>
        /// <returns>If yes or no.</returns>
        public bool RemoveCommand(Frame request)
        {
            // Only idle commands can be removed. A running, paused or ending command returns false
            // and keeps its entries, because its task still reads them.
            if (_setting[request].DrowingThreadState == DrawingThreadState.ENDED || _setting[request].DrowingThreadState == DrawingThreadState.NOT_RUNNING)
            {
                _setting.Remove(request);
                _charts.Remove(request);
                _views.Remove(request);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Stop all commands.
        /// </summary>
        public void StopAll()
        {
            // Requests ENDING for every running or paused command without waiting for their tasks
            // to finish.
            foreach (var req in _setting)
            {
                if (req.Value.DrowingThreadState == DrawingThreadState.RUNNNING || req.Value.DrowingThreadState == DrawingThreadState.STOPED)
                {
                    req.Value.DrowingThreadState = DrawingThreadState.ENDING;
                }
            }
            _view.UpdateTabAndProgressBar();
        }
		/// <summary>
		/// Checks editbility for controls.
		/// </summary>
		/// <param name="requset">Request.</param>
		public void CheckEditbility(Frame requset)
        {
            // Called through the DrowingThreadStateChange event, which may fire on a polling task.
            // Forwards the current state so the view can lock or unlock its controls.
            _views[requset].CheckControlsEditability(_setting[requset].DrowingThreadState);
        }

		/// <summary>
		/// Adds request to chart drawing.
		/// </summary>
		/// <param name="req">Request</param>
		/// <param name="chart">Chart.</param>
		public void AddCommandToChart(Frame req, Charts.IChart chart)
		{
			// Unknown requests are ignored, and a chart that is already linked is not linked
			// twice.
			if (_charts.Keys.Contains(req))
			{
				if (!_charts[req].Contains(chart))
				{
					_charts[req].Add(chart);
					foreach (var series in _setting[req].Series)
					{
						// Series appear on the chart at once only if the chart is active and the
						// command is running or paused; otherwise RunCommand attaches them when
						// the command starts.
						if (chart.Active)
						{
							if (_setting[req].DrowingThreadState == DrawingThreadState.RUNNNING
							    || _setting[req].DrowingThreadState == DrawingThreadState.STOPED)
							{
								chart.AddFunc(series);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Removes request from chart drawing.
		/// </summary>
		/// <param name="req">Request.</param>
		/// <param name="chart">Drawing chart.</param>
		public void RemoveCommandFromChart(Frame req, Charts.IChart chart)
		{
			if (_charts.Keys.Contains(req))
			{
				if (_charts[req].Contains(chart))
				{
					_charts[req].Remove(chart);
					foreach (var series in _setting[req].Series)
					{
						// Detaches all of the request's series from this chart with the flag
						// false, whereas the end of a run passes true.
						chart.RemoveFunc(series, false);
					}
				}
			}
		}

		/// <summary>
		/// Gets setting from request.
		/// </summary>
		/// <param name="request">Request.</param>
		/// <returns>Setting.</returns>
		public Charts.IChartCmdSettings GetSetting(Frame request)
		{
			// Throws KeyNotFoundException for a request that was never added or has been removed.
			return _setting[request];
		}

        /// <summary>
        /// Call when view change.
        /// </summary>
        /// <param name="chart">Chart.</param>
        public void OnViewChange(Charts.IChart chart)
        {
            // Empties every chart first. Then only the given chart, if it is active, gets back the
            // series of running or paused requests linked to it.
            foreach (var setting in _allCharts)
            {
                setting.RemoveAll();
            }
			var reqForChart = _charts.Where(item => item.Value.Contains(chart)).ToDictionary(k => k.Key, v => v.Value);
			if (reqForChart.Count() > 0)
            {
                foreach (var dict in reqForChart)
                {
                    var request = dict.Key;
					if (request != null)
                    {
						if (_setting[request].DrowingThreadState == DrawingThreadState.RUNNNING || _setting[request].DrowingThreadState == DrawingThreadState.STOPED)
						{
							foreach (var item in _setting[request].Series)
							{
								if (!chart.Contains(item) && chart.Active)
								{
									chart.AddFunc(item);
								}
							}
						}
                    }
                }
            }
        }

        /// <summary>
        /// Checks that any command is runned.
        /// </summary>
        /// <returns>Yes or no.</returns>
		public bool CheckThatAnyCommandIsRuning()
		{
			// Unlike IsAnyChartRunning, this counts paused commands; this condition keeps the
			// AddPoints consumer alive.
			return _setting.Values.Any(v => v.DrowingThreadState == DrawingThreadState.RUNNNING || v.DrowingThreadState == DrawingThreadState.STOPED);
		}

        #region Save/Deserialize

        /// <summary>
        /// Save all settings in properties.
        /// </summary>
        public void SaveSettings()
        {
            // Reduces each setting to a serializable basic info. It holds the request's name,
            // platform mask, raw data, type tag and required features, plus the field selections,
            // interval, divider and CSV flag.
            var toSave = new List<ChartCmdSettingIBasicInfo>();
            foreach (var setting in _setting.Values)
            {
                FrameBasicInfo req_info;
                if (setting.Request is DiagnosticRequest)
                {
                    var def = (setting.Request as DiagnosticRequest).Definition;
                    req_info = new FrameBasicInfo(
                       setting.Request.Name,
                       def.PlatformMask,
                       setting.Request.Data,
                       CommandType.DIAGNOSTIC,
                       def.FeaturesRequired);
                }
                else if (setting.Request is IpmiRequest)
                {
                    var def = (setting.Request as IpmiRequest).Definition;
                    req_info = new FrameBasicInfo(
                       setting.Request.Name,
                       def.PlatformMask,
                       setting.Request.Data,
                       CommandType.IPMI,
                       def.FeaturesRequired);
                }
                else if (setting.Request is HeciRequest)
                {
                    var def = (setting.Request as HeciRequest).Definition;
                    req_info = new FrameBasicInfo(
                        setting.Request.Name,
                        def.PlatformMask,
                        setting.Request.Data,
                        CommandType.HECI,
                        def.FeaturesRequired);
                }
                else
                {
                    // An unrecognised request type aborts the whole save.
                    throw new MeDiagException("Unknow frame type.");
                }

                toSave.Add(new ChartCmdSettingIBasicInfo(
                    req_info, 
                    setting.SelectedRespFieldsAndColors, 
                    setting.SelectedRespFieldsAndType, 
                    setting.Interval, 
                    setting.Divider, 
                    setting.LogToCsv));
            }

            using (var ms = new MemoryStream())
            {
                // Stores the list as a Base64 string in the application setting ChartSettings,
                // which DeserializeSettings reads back.
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(ms, toSave);
                ms.Position = 0;
                Properties.Settings.Default.ChartSettings = Convert.ToBase64String(ms.ToArray());
            }
        }

        /// <summary>
        /// Deserialize setting from properties.
        /// </summary>
        /// <returns>List of info.</returns>
        public List<ChartCmdSettingIBasicInfo> DeserializeSettings()
        {
            try
            {
                List<ChartCmdSettingIBasicInfo> retVal = null;
                // Returns null when nothing has been saved yet.
                if (!String.IsNullOrEmpty(Properties.Settings.Default.ChartSettings))
                {
                    using (var ms = new MemoryStream(Convert.FromBase64String(Properties.Settings.Default.ChartSettings)))
                    {
                        BinaryFormatter formatter = new BinaryFormatter();
                        // The binder rejects types from assemblies outside its list before
                        // deserialization creates them.
                        formatter.Binder = new SettingsBinder();
                        retVal = (List<ChartCmdSettingIBasicInfo>)formatter.Deserialize(ms);
                    }
                }
                return retVal;
            }
            catch (Exception ex)
            {
                // Any failure, including a rejected type or invalid Base64, is shown in a message
                // box and returns null, the same result as having no saved settings.
                ExceptionHandler(ex);
                return null;
            }
        }

        /// <summary>
        /// Get request from info.
        /// </summary>
        /// <param name="info">Info.</param>
        /// <returns>Request.</returns>
        public Frame GetRequest(ChartCmdSettingIBasicInfo info)
        {
            Frame frame = null;
            // Finds a template request by name and exact platform mask, loads the saved field data
            // into it with LoadData, and wraps it in a new request frame. An unknown type returns
            // null.
            switch (info.RequestInfo.Type)
            {
                case CommandType.DIAGNOSTIC:
                    {
                        var request = DiagnosticCommand.AllDiagnosticRequests.FirstOrDefault(i =>i.Name == info.RequestInfo.Name && i.Definition.PlatformMask.SequenceEqual(info.RequestInfo.PlatformMask));
                        request.LoadData(info.RequestInfo.Fields, 2, 0);
                        frame = new DiagnosticRequest(request);
                    }
                    break;
                case CommandType.IPMI:
                    {
                        var request = IpmiFrame.AllIpmiRequests.FirstOrDefault(i => i.Name == info.RequestInfo.Name && i.Definition.PlatformMask.SequenceEqual(info.RequestInfo.PlatformMask));
                        request.LoadData(info.RequestInfo.Fields, 0, 0);
                        frame = new IpmiRequest(request);
                    }
                    break;
                case CommandType.HECI:
                    {
                        var req = HeciFrame.AllHeciCommands.FirstOrDefault(i => i.Name == info.RequestInfo.Name && i.Definition.PlatformMask.SequenceEqual(info.RequestInfo.PlatformMask));
                        req.LoadData(info.RequestInfo.Fields, 0, 0);
                        frame = new HeciRequest(req);
                    }
                    break;
                default:
                    break;
            }
            return frame;
        }
        #endregion

        #region Validators

        /// <summary>
        /// Validates commads on change in connection.
        /// </summary>
        /// <param name="config">Config.</param>
        public void ValidateCommands(PlatformConfig config)
        {
            // Re-checks every registered request against the current connection and platform
            // configuration.
            foreach (var req in _views)
            {
                var request = req.Key;
                ValidateCommand(request, config);
            }
        }

        /// <summary>
        /// Validates specific command.
        /// </summary>
        /// <param name="req">Request.</param>
        /// <param name="config">Config.</param>
        private void ValidateCommand(Frame req, PlatformConfig config)
        {
            // A missing or closed channel counts as None, which disables the command in the check
            // below.
            var channel = ChannelType.None;
            if (config.Channel != null && config.Channel.IsOpen)
            {
                channel = config.Channel.Type;
            }

            var control = _views[req];
            var command = req as ICommand;

            if (command == null)
            {
                throw new Common.MeDiagException("Unknown frame type");
            }

            // Enables the command only when a channel is open, the command supports that channel
            // type (a flag test), and the platform type and firmware features match its
            // definition. Otherwise the view receives the command's requirements to display.
            if (channel != ChannelType.None &&
                command.SupportedChannelTypes.HasFlag(channel) &&
                command.CommandDefinition.IsConfigurationConsistent(config.PlatformType, config.FWFeatures))
            {
                control.SetAccessability(true, PlatformType.None, ChannelType.None, 0);
            }
            else
            {
                control.SetAccessability(false, command.CommandDefinition.PlatformMask, command.SupportedChannelTypes, command.CommandDefinition.FeaturesRequired);
            }
        }
        #endregion

        #region Utils
        /// <summary>
        /// Shows the message in a modal error box. It is called from the UI thread through
        /// BeginInvoke and also directly from the consumer task in AddPoint.
        /// </summary>
        private void ExceptionHandler(Exception ex)
        {
            MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Get name for setting.
        /// </summary>
        /// <param name="req">Request</param>
        /// <returns>Name.</returns>
        private string GetNameForSetting(Frame req)
        {
            // Appends the first free number, starting at 1. Example: if 'Temp' and 'Temp 1' are
            // taken, a new 'Temp' request becomes 'Temp 2'.
            var names = _setting.Values.Select(i => i.Name).ToList();
            if (names.Contains(req.Name))
            {
                var numb = 1;
                while (true)
                {
                    var name = String.Format("{0} {1}", req.Name, numb);
                    if (!names.Contains(name))
                    {
                        return name;
                    }
                    numb++;
                }
            }
            else
            {
                return req.Name;
            }
        }

        /// <summary>
        /// Adds points to chart or plane.
        /// </summary>
        /// <param name="series">Series - line.</param>
        /// <param name="point">Points to add.</param>
        private void AddPoint(Series series, ChartPoint point)
        {
            // A series found on a chart is updated on the UI thread through BeginInvoke, and the
            // chart is redrawn. A series on no chart still receives points on the consumer thread,
            // so it keeps its history for when it is shown again.
            var chart = GetChartForSeries(series);
            if (chart != null)
            {
                _view.BeginInvoke((Action)(() =>
                {
                    try
                    {
                        series.Points.Add(point.Point);
                        // Caps each series at MAX_NUMBER_OF_POINTS by dropping the oldest point:
                        // adding the 5001st point removes the first, leaving 5000.
                        if (series.Points.Count > MAX_NUMBER_OF_POINTS)
                        {
                            series.Points.Remove(series.Points.First());
                        }
                        if (chart != null)
                        {
                            chart.ChartUpdate();
                        }
                    }
                    catch(Exception ex)
                    {
                        ExceptionHandler(ex);
                    }
                }));
            }
            else
            {
                try
                {
                    series.Points.Add(point.Point);
                    if (series.Points.Count > MAX_NUMBER_OF_POINTS)
                    {
                        series.Points.Remove(series.Points.First());
                    }
                }
                catch(Exception ex)
                {
                    ExceptionHandler(ex);
                }
            }
        }

        /// <summary>
        /// Time origin for all X values; it is reset each time a consumer starts.
        /// </summary>
        private DateTime _startTime = DateTime.Now;

        /// <summary>
        /// Add points asynchynously in thread.
        /// </summary>
        private void AddPoints()
        {
            // Resetting here restarts the X axis at zero whenever a new consumer starts, which
            // happens only when no consumer was running.
            _startTime = DateTime.Now;
            new Task(() =>
            {
                _addPointsIsWorking = true;
                // Exits once no command is RUNNNING or STOPED. Points still queued at that moment
                // stay in the queue for the next consumer.
                while (this.CheckThatAnyCommandIsRuning())
                {
                    Thread.Sleep(100);

                    // Drains the queue with a 1 ms pause per point, then sleeps 100 ms before
                    // checking again.
                    while (_pointQueue.Count > 0)
                    {
                        Thread.Sleep(1);
                        ChartPoint point;
                        if (_pointQueue.TryDequeue(out point))
                        {
                            AddPoint(point.Series, point);
                        }
                    }
                }
                _addPointsIsWorking = false;
            }).Start();
        }

        /// <summary>
        /// Retruns current chart for serie.
        /// </summary>
        /// <param name="series">Serie - line.</param>
        /// <returns>Return null if chart is not active.</returns>
        private IChart GetChartForSeries(Series series)
        {
            // Searches all charts, not only those linked to a request, and returns the first one
            // that holds this series instance.
            foreach(var chart in _allCharts)
            {
                if (chart != null && chart.Series.Contains(series))
                {
                    return chart;
                }
            }
            return null;
        }
        #endregion

        /// <summary>
        /// Classe for points to drawon chart.
        /// </summary>
        private class ChartPoint
        {
            /// <summary>
            /// Carries a point, together with the series it belongs to, from a polling task to the
            /// consumer.
            /// </summary>
            public Frame Request { get; set; }
            public DataPoint Point { get; set; }
            public Series Series { get; set; }
            public ChartPoint(Frame request, DataPoint point, Series series)
            {
                Request = request;
                Point = point;
                Series = series;
            }
        }

        /// <summary>
        /// Limits stored chart settings to types from known assemblies.
        /// </summary>
        private sealed class SettingsBinder : SerializationBinder
        {
            /// <summary>
            /// Only short assembly names are compared, so any version of these assemblies passes
            /// the check.
            /// </summary>
            private static readonly string[] AllowedAssemblies =
            {
                typeof(object).Assembly.GetName().Name,
                typeof(Color).Assembly.GetName().Name,
                typeof(Series).Assembly.GetName().Name,
                typeof(ChartsControler).Assembly.GetName().Name,
                typeof(Frame).Assembly.GetName().Name
            };

            public override Type BindToType(string assemblyName, string typeName)
            {
                var shortName = new AssemblyName(assemblyName).Name;
                if (!AllowedAssemblies.Contains(shortName))
                {
                    throw new SerializationException(String.Format("Type '{0}' is not allowed in chart settings.", typeName));
                }
                // Returning null leaves the actual type loading to the formatter's default
                // resolution once the assembly check has passed.
                return null;
            }
        }
    }
}
