/*
 * Runs diagnostic reports from the command line and saves their output to a text file. The
 * constructor picks and opens a channel, initializes diagnostics twice (first with defaults, then
 * with the server segment and features read from the ME configuration), and resets the static
 * DefaultReports to SYS_INFO, adding NM_STATE_CHECK when NM is enabled. ReportsRun then selects
 * reports from MeDiag.ReportsList by flag and runs each one into a RichTextBoxProxy, with
 * timestamped start and end banners that are also echoed to the console. It then copies the
 * collected text into a RichTextBox and writes it to the file. Disposing closes the channel if it
 * is open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Text;
using System.Windows.Forms;
using Common;
using Common.Communication;
using IgnitionDiagnostics;
using BELBERIA.Reports;
namespace BELBERIA
{
    internal class CmdLineReports : IDisposable
    {
        /// <summary>
        /// Command-line switch names; GetHelpText prints each one followed by its argument
        /// placeholder.
        /// </summary>
        public static readonly string ReportSwitchName = "-stateReport";
        public static readonly string FileSwitchName = "-logFile";
        public static readonly string ConfigFileSwitchName = "-oemCaptureConfig";
        public static readonly string TokenFileSwitchName = "-tokenBinary";

        /// <summary>
        /// Shared by all instances and reset by every constructor call; ReportsRun uses it when no
        /// report is requested and to limit which reports may run when the server segment is
        /// undefined.
        /// </summary>
        public static ReportsId DefaultReports { get; private set; }

        public CmdLineReports(ChannelType channel = ChannelType.UNDEFINED, uint? aaPort = null)
        {
            BelberiaPrepare(channel, aaPort);
        }

        /// <summary>
        /// GetMEConfig is read only after the default initialization, and its result feeds the
        /// second initialization, which repeats Diagnostic and IPMI but not HECI.
        /// </summary>
        private void BelberiaPrepare(ChannelType channel = ChannelType.UNDEFINED, uint? aaPort = null)
        {
            DefaultReports = ReportsId.SYS_INFO;

            try
            {
                InterfaceConfigureAndOpen(channel, aaPort);

                MeDiag.Platform.Channel = MeDiag.Channel;

                // --- init GTLv5+ for default SS=255 feature=NONE test report
                MeDiag.InitializeDiagnostic();
                MeDiag.InitializeIpmi();
                MeDiag.InitializeHeci();

                // If this or any later step throws, the catch below decides whether construction
                // fails; the second initialization is then skipped.
                MeConfigType me = MeDiag.Platform.GetMEConfig(true);
                if (MeDiag.Platform.NMEnabled)
                {
                    // Set before the second initialization, so it survives a failure there.
                    DefaultReports |= ReportsId.NM_STATE_CHECK;
                }

                // --- init GTLv5+ for real server segment and features
                MeDiag.InitializeDiagnostic(me.PlatformType.ServerSegment, me.Features);
                MeDiag.InitializeIpmi(me.PlatformType.ServerSegment, me.Features);
            }
            catch (Exception)
            {
                // Any exception is swallowed as long as the channel exists and is open; only a
                // missing or closed channel makes construction fail.
                if (MeDiag.Channel == null || !MeDiag.Channel.IsOpen)
                {
                    throw new ReportsException("Interface initialization error. Please set up connection in GUI mode.");
                }

                // The recovery message is printed only for HECI and IPMI over KCS; in every other
                // case the failure passes silently.
                if (MeDiag.Platform.GetFWState() == Fwsts1CurrentStateType.RECOVERY)
                {
                    if (MeDiag.Channel.Type == ChannelType.HECI || MeDiag.Channel.Type == ChannelType.IPMI_OVER_KCS)
                    {
                        Console.WriteLine("Could not get ME configuration due to FW recovery state.");
                    }
                }
            }
        }

        /// <summary>
        /// UNDEFINED falls back to the stored LastUsedInterface setting; aaPort is passed only to
        /// the SMBus and IPMB initializers.
        /// </summary>
        private void InterfaceConfigureAndOpen(ChannelType channel = ChannelType.UNDEFINED, uint? aaPort = null)
        {
            if (channel == ChannelType.UNDEFINED)
            {
                channel = (ChannelType)Properties.Settings.Default.LastUsedInterface;
            }

            switch (channel)
            {
                case ChannelType.SMBUS:
                    MeDiag.SMBusInitialization("SMBus", aaPort);
                    break;
                case ChannelType.IPMB:
                    MeDiag.IPMBInitialization("IPMB", aaPort);
                    break;
                case ChannelType.HECI:
                    MeDiag.HECIInitialization();
                    break;
                case ChannelType.RMCP_PLUS:
                    MeDiag.RMCPPInitialization();
                    break;
                case ChannelType.IPMI_OVER_KCS:
                    MeDiag.AgentInitialization();
                    break;
                case ChannelType.IPMI_OVER_EC:
                    MeDiag.IPMIoverECInitialization();
                    break;
            }

            // If the stored value matches no case, nothing is initialized here, but an already
            // existing MeDiag.Channel is still opened.
            if (channel != ChannelType.UNDEFINED && MeDiag.Channel != null)
            {
                MeDiag.Channel.Open();
            }
        }
        public void ReportsRun(string filePath, ReportsId reportId = ReportsId.NONE)
        {
            // An undefined server segment (for example when the ME configuration could not be
            // read) allows only reports within DefaultReports.
            if (MeDiag.Platform.PlatformType.ServerSegment == ServerSegment.Undefined &&
                !DefaultReports.HasFlag(reportId))
            {
                throw new ReportsException("Could not run this report.");
            }
            // A report is kept when its Id flag is contained in the requested mask, or in
            // DefaultReports when reportId is NONE; the Select step sets GuiMode to false on the
            // shared report objects themselves.
            List<IReport> reports =
                MeDiag.ReportsList.Where(
                        r => (reportId == ReportsId.NONE ? DefaultReports : reportId).HasFlag(r.Id))
                      .Select(r =>
                      {
                          r.GuiMode = false;
                          return r;
                      })
                      .ToList();

            // Both conditions are needed to write anything; the else branch reports which one
            // failed.
            if (reports.Count > 0 && MeDiag.Channel != null && MeDiag.Channel.IsOpen)
            {
                using (RichTextBoxProxy rtbOutput = new RichTextBoxProxy())
                {
                    // Compared case-insensitively: "log" becomes "log.txt", while "LOG.TXT" is
                    // kept as is.
                    if (!filePath.EndsWith(".txt", StringComparison.OrdinalIgnoreCase))
                    {
                        filePath += ".txt";
                    }
                    // An existing file is replaced only when the user answers "y"; any other
                    // answer leads to the exception below and leaves the file untouched.
                    if (!File.Exists(filePath) || (File.Exists(filePath) &&
                        CmdLineTests.askCmdLineYesNoQuestion(string.Format("{0} already exists. Do you want to override this file ?", filePath), "y", "n")))
                    {
                        // FileMode.Create creates the file or truncates an existing one, so the
                        // file exists before any report runs.
                        using (FileStream fs = new FileStream(filePath, FileMode.Create))
                        {
                            // Passed to every ExecuteReport call as its second argument and
                            // disposed after the last report.
                            using (TextBox tbDummy = new TextBox())
                            {
                                foreach (IReport report in reports)
                                {
                                    // The timestamp uses a two-digit year and millisecond
                                    // precision.
                                    string msg = "-= [" + report.Name + "] report generation start: " + DateTime.Now.ToString("yy/MM/dd HH:mm:ss.fff") + " =-\r\n";

                                    rtbOutput.SelectionColor = Color.DarkGray;
                                    rtbOutput.AppendText(msg);
                                    Console.Write(msg);

                                    // A failing report only prints its message, so its end banner
                                    // is still written and the following reports still run.
                                    try
                                    {
                                        report.ExecuteReport(rtbOutput, tbDummy);
                                    }
                                    catch (Exception e)
                                    {
                                        Console.WriteLine(e.Message);
                                    }

                                    msg = "-= [" + report.Name + "] report generation end:   " + DateTime.Now.ToString("yy/MM/dd HH:mm:ss.fff") + " =-\r\n";

                                    rtbOutput.SelectionColor = Color.DarkGray;
                                    rtbOutput.AppendText(msg);
                                    rtbOutput.AppendText(Environment.NewLine);
                                    Console.Write(msg);
                                }
                            }

                            // The proxy's contents are applied to a real RichTextBox with a fixed
                            // monospace font, and that control is what gets saved.
                            using (RichTextBox save = new RichTextBox() { Font = new Font("Courier New", 7.8f, FontStyle.Regular, GraphicsUnit.Point, 238) })
                            {
                                rtbOutput.ApplyTo(save);
                                // Reapplies the access rules of the file on disk, which exists by
                                // now because of FileMode.Create.
                                // Access rules are Windows ACLs; Mono does not support them.
                                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                                    fs.SetAccessControl(new FileSecurity(filePath, AccessControlSections.Access));
                                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                                    save.SaveFile(fs, RichTextBoxStreamType.PlainText);
                                else
                                {
                                    // Mono saves plain text as ASCII ("µs" becomes "?s"); write it in
                                    // the system encoding, as Windows does.
                                    byte[] text = Encoding.Default.GetBytes(save.Text);
                                    fs.Write(text, 0, text.Length);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Reached only when the user declines to overwrite an existing file.
                        throw new ReportsException("Could not create reports log file. Reports execution has been interrupted.");
                    }
                }
            }
            else
            {
                // An empty selection is reported before a channel problem.
                if (reports.Count == 0)
                {
                    throw new ReportsException("There is no report to run.");
                }
                if (MeDiag.Channel == null || !MeDiag.Channel.IsOpen)
                {
                    throw new ReportsException("Interface initialization error. Please set up connection in GUI mode.");
                }
            }
        }

        public static ReportsId FindReportByShortName(string shortName)
        {
            // Exact, case-sensitive match on ShortName; the first match wins, and NONE is returned
            // when nothing matches.
            IReport report = MeDiag.ReportsList.FirstOrDefault(ir => ir.ShortName.Equals(shortName));
            return report == null ? ReportsId.NONE : report.Id;
        }

        /// <summary>
        /// pad is the width of the switch column: with 27, "-stateReport &lt;report&gt;" (21
        /// characters) gets 6 trailing spaces, and each report line is indented by 27 spaces so
        /// that it aligns with the descriptions.
        /// </summary>
        public static string GetHelpText(int pad = 27)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append((CmdLineReports.ReportSwitchName + " <report>").PadRight(pad));
            sb.Append("Run report(s)" + Environment.NewLine);

            foreach (IReport report in MeDiag.ReportsList)
            {
                sb.Append(string.Empty.PadLeft(pad));
                sb.AppendFormat("<{0}> - {1}", report.ShortName, report.Name);
                sb.AppendLine();
            }

            sb.Append((FileSwitchName + " <file>").PadRight(pad));
            sb.AppendFormat("Set file log name. Default: {0}-information-<date>-<time>", Properties.Settings.Default.Logs_fileName);
            sb.Append(Environment.NewLine);

            sb.Append((ConfigFileSwitchName + " <file>").PadRight(pad));
            // The continuation line is indented by pad so that "Default:" sits under the
            // description text.
            sb.Append(string.Format("Set configuration file name for Oem Capture report.{0}{1}", Environment.NewLine, string.Empty.PadRight(pad)));
            sb.Append("Default: OEM_CAPTURE.xml");
            sb.Append(Environment.NewLine);

            sb.Append((TokenFileSwitchName + " <file>").PadRight(pad));
            sb.Append("Set binary file name for Token report.");

            // The last line has no trailing newline.
            return sb.ToString();
        }

        /// <summary>
        /// Explicit implementation, so it runs only through an IDisposable reference or a using
        /// block; it closes the channel only if it is open and leaves DefaultReports unchanged.
        /// </summary>
        void IDisposable.Dispose()
        {
            if (MeDiag.Channel != null && MeDiag.Channel.IsOpen)
            {
                MeDiag.Channel.Close();
            }
        }
    }
}
