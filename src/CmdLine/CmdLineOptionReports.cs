/*
 * Parses the command-line switches for running reports and then runs them through CmdLineReports.
 * ParseAndRun works out the output file name, the channel, an optional port number, optional
 * config and token file paths and an optional report short name, in that order. A bare file name
 * goes into the reports folder under the start-up path, and with no file switch a time-stamped
 * default name is built. The channel starts as the last used interface setting. The chosen
 * parameters are printed, then a CmdLineReports is built for the channel and port, runs the
 * reports and is disposed. Any invalid value throws a plain Exception with a message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Common;
using Common.Communication;

using Convert = System.Convert;

namespace BELBERIA.CmdLine
{
    class CmdLineOptionReports : CmdLineOption
    {
        /// <summary>
        /// Matches one or more forward or back slashes; a file name that contains any slash is
        /// taken as a path and used as given.
        /// </summary>
        private const string PathPattern = @"[/\\]+";

        public CmdLineOptionReports()
            : base()
        {
            _mainAttr.Add(CmdLineReports.ReportSwitchName);
            // The report switch may be followed by a value, a report short name; without it the
            // report id stays NONE.
            _mainAttrOptionalParam = true;

            // Switches accepted beside the main one; each is read below as the switch followed by
            // its value in the next argument.
            _optionalAttrs.AddRange(new List<string> { CmdLineReports.FileSwitchName, "-interface", "-aardvarkPort", CmdLineReports.ConfigFileSwitchName, CmdLineReports.TokenFileSwitchName });
        }

        #region ICmdLineOption Members

        public override void ParseAndRun(string[] sysargs)
        {
            ChannelType channel = (ChannelType)Properties.Settings.Default.LastUsedInterface;
            uint? aardvarkPort = null;

            int idx = 0;

            string filename = null;
            // The value is read from sysargs[idx + 1], the entry after the position that
            // FindArgument hands back through idx.
            string arg = FindArgument(sysargs, CmdLineReports.FileSwitchName, ref idx);
            if (arg != null)
            {
                filename = sysargs[idx + 1];
                var pattern = new Regex(PathPattern);
                var results = pattern.Match((filename));
                if (!results.Success)
                {
                    // Example: "-file out.txt" has no slash, so it becomes the start-up path, then
                    // the reports folder with its first character dropped, then out.txt.
                    filename = Path.Combine(Application.StartupPath, MeDiagUtils.REPORTS_LOGS_DIR.Substring(1), filename);
                    // The reports folder is created here as for the default name below.
                    Directory.CreateDirectory(Path.GetDirectoryName(filename));
                }
            }
            else
            {
                var currentTime = DateTime.Now;
                // The stamp has one-second resolution, so two runs started in the same second get
                // the same default name.
                var timeAsString = currentTime.ToString("yyyy-MM-dd-HH-mm-ss");
                // The name is the start-up path, the reports folder, a slash, the Logs_fileName
                // setting, "-information-" and the stamp; no extension is added.
                filename = string.Format("{2}{3}/{0}-information-{1}", Properties.Settings.Default.Logs_fileName, timeAsString, Application.StartupPath, MeDiagUtils.REPORTS_LOGS_DIR);
                var directory = Path.GetDirectoryName(filename);
                // GetDirectoryName can return null; the folder is created only when a directory
                // was found and does not exist yet.
                if (directory != null && !Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
            }

            arg = FindArgument(sysargs, "-interface", ref idx);
            if (arg != null)
            {
                // The value is compared in lower case, so "SMBus" and "smbus" both pass; any value
                // other than smbus, ipmb or rmcpp throws.
                switch (sysargs[idx + 1].ToLower())
                {
                    case "smbus":
                        channel = ChannelType.SMBUS;
                        break;
                    case "ipmb":
                        channel = ChannelType.IPMB;
                        break;
                    case "rmcpp":
                        channel = ChannelType.RMCPP;
                        break;
                    default:
                        throw new Exception("Invalid value of -interface switch.");
                }
            }

            arg = FindArgument(sysargs, "-aardvarkPort", ref idx);
            if (arg != null)
            {
                // The check uses the channel after -interface has been applied, so "-interface
                // rmcpp -aardvarkPort 1" throws even when the last used interface was SMBUS.
                switch (channel)
                {
                    case ChannelType.SMBUS:
                    case ChannelType.IPMB:
                        try
                        {
                            // Convert.ToUInt32 throws on text that is not a number or is out of
                            // the uint range; every such failure is rethrown with one message.
                            aardvarkPort = Convert.ToUInt32(sysargs[idx + 1]);
                        }
                        catch
                        {
                            throw new Exception("Invalid value of -aardvarkPort switch.");
                        }
                        break;
                    default:
                        throw new Exception(string.Format("Cannot use -aardvarkPort on {0} interface.", channel));
                }
            }

            arg = FindArgument(sysargs, CmdLineReports.ConfigFileSwitchName, ref idx);
            if (arg != null)
            {
                OemCaptureXml.OemCaptureXmlPath = sysargs[idx + 1];
            }

            arg = FindArgument(sysargs, CmdLineReports.TokenFileSwitchName, ref idx);
            if (arg != null)
            {
                OemTokenBin.OemTokenBinPath = sysargs[idx + 1];
            }

            ReportsId id = ReportsId.NONE;
            // The short name is looked up only when the main switch came with a value; an unknown
            // name throws, while no name leaves id as NONE.
            if (MainAttrOptionalParamFound)
            {
                arg = FindArgument(sysargs, SelectedMainAttr, ref idx);
                if (arg != null)
                {
                    id = CmdLineReports.FindReportByShortName(sysargs[idx + 1]);
                    if (id == ReportsId.NONE)
                    {
                        throw new Exception("Invalid report name");
                    }
                }
            }

            Console.WriteLine("PARAMETERS USED FOR REPORTS:");
            Console.WriteLine("channel:".PadRight(25) + "{0}", channel);
            if (channel == ChannelType.SMBUS || channel == ChannelType.IPMB)
            {
                // For SMBUS and IPMB a missing port becomes 0 and is printed and passed on; other
                // channels pass null.
                aardvarkPort = aardvarkPort ?? 0;
                Console.WriteLine("aardvarkPort:".PadRight(25) + "{0}", aardvarkPort);
            }
            Console.WriteLine((CmdLineReports.FileSwitchName.Replace("-", "") + ":").PadRight(25) + filename);
            Console.WriteLine();

            // The using block disposes CmdLineReports even when ReportsRun throws.
            using (var cmdLineReports = new CmdLineReports(channel, aardvarkPort))
            {
                cmdLineReports.ReportsRun(filename, id);
            }
        }
        #endregion
    }
}
