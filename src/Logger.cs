/*
 * Checks and adjusts the ME firmware event logger settings through the shared platform object, and
 * restores them later. LoggerInit reads the current settings with LoggerGetConfig and tests them
 * with LoggerCheckConfig: logger on, no error filter, passive mode, group buffering, and every
 * crucial group enabled. When the logger is in passive mode but other settings differ, it asks the
 * user, saves the settings it read, writes the required ones and resets the ME. LoggerUninit
 * reverses this using the saved settings, after another confirmation and reset. Questions use a
 * message box when a MeDiag was supplied, and the console otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using Common.Communication;
using Common.Communication.Trace;

namespace BELBERIA
{
    /* THIS FRAME IS COMMON FOR ALL SKUS !!! */
    public class LogParFrame
    {                   //External logger parameters frame
        /// <summary>
        /// The constructor does not allocate the parameters array, so it stays null until it is
        /// assigned elsewhere.
        /// </summary>
        public const byte MAX_LOG_PARAMS_NR = 6;                    //Max number of parameters in frame
        public const byte HEADER_BYTES_NUMBER = 18;
        public SMBusLogShortStatNrType statNr_sh;     //Additional bytes counter '9' - max number
        public SMBusLogParamType timestamp;            //Timestamp 
        public byte stringID;                   //Frame identifier '0x1B'
        public byte paramsCnt;                  //Number of paramerets accumulated in frame
        public MeFwSTS fwSTS;                       //Byte depicts ME FW status
        public SMBusLogParamType[] parameters;           //MAX_LOG_PARAMS_NR by 9 Byte 
        public byte tmp_paramsCnt;
        public int logFrameCnt;
        public Status status;
        public enum Status
        {
            IN_PROGRESS = 1,
            READY = 2,
            DATA_TRUNCATED = 3,
            DATA_TOO_LONG = 4,
            UNKNOWN = 255
        }
        /// <summary>
        /// Only status is set here. Counters start at zero and reference fields start at null by
        /// language default.
        /// </summary>
        public LogParFrame()
        {
            status = Status.UNKNOWN;
        }
    }

    class Logger
    {
        #region Variables

        private System.Timers.Timer testResponseTimer;
        public bool testResponseTimerExpired;

        /// <summary>
        /// Also acts as the UI switch for the two prompt methods: non-null gives message boxes,
        /// null gives console prompts.
        /// </summary>
        public MeDiag diag;

        /// <summary>
        /// Holds the settings read before LoggerInit overwrote them. It stays null if nothing was
        /// changed, and LoggerUninit then skips the restore.
        /// </summary>
        public LoggerConfigType LoggerConfigDefault;

        /// <summary>
        /// Set only when the settings read already match the requirements. A reconfiguration that
        /// ends in a reset leaves it false.
        /// </summary>
        public bool LoggerInitialized;


        #endregion

        #region Types

        /// <summary>
        /// Snapshot of the logger settings, filled by LoggerGetConfig and compared by
        /// LoggerCheckConfig.
        /// </summary>
        public class LoggerConfigType : ICloneable
        {
            public bool LoggerIsOn;
            public ERROR_FILTER ErrorFilter;
            public LoggerMode LoggerMode;
            public BufferMode BufferMode;
            public Dictionary<MDESEventGroup, bool> EventFilter;

            public LoggerConfigType()
            {
                EventFilter = new Dictionary<MDESEventGroup, bool>();
            }

            /// <summary>
            /// EventFilter is copied into a new dictionary, so changing the clone's filters leaves
            /// this instance untouched. The other fields are assigned directly.
            /// </summary>
            public object Clone()
            {
                return new LoggerConfigType
                {
                    EventFilter = new Dictionary<MDESEventGroup, bool>(this.EventFilter),
                    LoggerMode = this.LoggerMode,
                    LoggerIsOn = this.LoggerIsOn,
                    ErrorFilter = this.ErrorFilter,
                    BufferMode = this.BufferMode,
                };
            } 
        }

        #endregion

        public Logger(MeDiag meDiag)
        {
            diag = meDiag;

            testResponseTimer = new System.Timers.Timer();

            LoggerConfigDefault = null;

        }
        /// <summary>
        /// Every Logger instance works on the same MeDiag.Platform object.
        /// </summary>
        static PlatformConfig Platform { get { return MeDiag.Platform; } }

        /// <summary>
        /// Builds a new array on each call. These five groups must be enabled, and they are the
        /// only groups that init and restore write.
        /// </summary>
        public MDESEventGroup[] crucialGroups
        {
            get { return new MDESEventGroup[] { MDESEventGroup.CS_ERROR, MDESEventGroup.GENERIC,
                                                MDESEventGroup.MKHI, MDESEventGroup.HECI, MDESEventGroup.BUP_MSG }; }
        }

        public bool LoggerIsInit { get { return LoggerInitialized; } }

        /// <summary>
        /// Initializes logger to work in "Buffer" mode.
        /// </summary>
        /// <returns>"0" if everythin was OK. "-1" is there was a communication error. "-2" if logger is configured but ME was rebooted. "-3", "-4" only can be returned if logger is already switched on and its not configured to right mode.</returns>
        public int LoggerInit()
        {
            int RetVal = 0;
            LoggerConfigType InitLoggerConfig;
            // On a communication failure the config is null, so the method returns before the
            // config is used.
            RetVal = LoggerGetConfig(out InitLoggerConfig);
            if (RetVal == -1)
            {
                return RetVal;
            }

            if (LoggerCheckConfig(InitLoggerConfig))
            {
                LoggerInitialized = true;
            }
            else
            {
                // The configuration does not match, so the action depends on the current work
                // mode.
                switch (InitLoggerConfig.LoggerMode)
                {
                    case LoggerMode.PassiveMode:                                        /*Need to reconfigure logger*/
                        // If the user answers No, the query returns -1, and that value is
                        // returned.
                        RetVal = LoggerShowQuery("Logger configuration must be changed.\nDo you want to reset ME firmware to apply new settings?");
                        if (RetVal != 0)
                        {
                            break;
                        }
                        // Saved before any write so that LoggerUninit can put the old settings
                        // back.
                        LoggerConfigDefault = InitLoggerConfig;
                        // LoggerInitConfig does not write the work mode. In this case the logger
                        // is already in passive mode.
                        RetVal = LoggerInitConfig();
                        if (RetVal != 0)
                        {
                            break;
                        }
                        try
                        {
                            Platform.MEReset();
                            // After the reset LoggerInitialized is still false. A later LoggerInit
                            // call, once the firmware is back with the new settings, takes the
                            // matching path and sets it.
                            RetVal = -2;
                        }
                        catch (CommChannelException)
                        {
                            RetVal = -1;
                        }
                        break;

                    // SMBus and watchdog modes are not reconfigured. They are reported as -3 and
                    // -4 so the caller can tell them apart.
                    case LoggerMode.SMBusMode:
                        RetVal = -3;
                        break;

                    case LoggerMode.WatchdogMode:
                        RetVal = -4;
                        break;

                    // Any other mode is reported with the same -1 as a communication error.
                    default:
                        RetVal = -1;
                        break;
                }
            }

            return RetVal;
        }

        /// <summary>
        /// Returns 0, or -1 if the user declines, the restore fails or the reset fails. The
        /// initialized flag is cleared in every case.
        /// </summary>
        public int LoggerUninit()
        {
            int RetVal = 0;
            if (LoggerInitialized)
            {
                // Restores only if settings were saved and they differ from the required ones. For
                // example, saved settings with the logger off fail the check, so they are
                // restored. Saved settings that already matched are left alone.
                if ((LoggerConfigDefault != null) && (!LoggerCheckConfig(LoggerConfigDefault)))
                {
                    RetVal = LoggerShowQuery("Logger configuration should be restored.\nDo you want to reset ME firmware to restore old settings?");
                    if (RetVal == 0)
                    {
                        // If writing fails, -1 is returned and no reset is attempted.
                        RetVal = LoggerRestoreConfig(LoggerConfigDefault);
                        if (RetVal == 0)
                        {
                            try
                            {
                                MeDiag.Platform.MEReset();
                            }
                            catch (CommChannelException)
                            {
                                RetVal = -1;
                            }
                        }
                    }
                }
                // Cleared even when the user declines or the restore fails.
                LoggerInitialized = false;
            }
            return RetVal;
        }

        /// <summary>
        /// Get logger configuration.
        /// </summary>
        /// <returns>error code. "-1" if request failed.</returns>
        public int LoggerGetConfig(out LoggerConfigType LoggerConfig)
        {
            // Each Refresh call pulls the current value from the firmware before the matching
            // property is read. Any CommChannelException produces a null config and -1.
            try
            {
                Platform.LoggerStateRefresh();
                Platform.LoggerWorkModeRefresh();
                Platform.BufferModeRefresh();
                Platform.ErrorFilterRefresh();

                LoggerConfig = new LoggerConfigType
                {
                    LoggerIsOn = Platform.IsLoggerOn,
                    LoggerMode = Platform.LoggerWorkMode,
                    BufferMode = Platform.BufferMode,
                    ErrorFilter = Platform.ErrorFilter,
                    EventFilter = new Dictionary<MDESEventGroup, bool>(Platform.GetEventFilters(MeDiag.SupprotedEventGroups, true))
                };
                return 0;
            }
            catch (CommChannelException)
            {
                LoggerConfig = null;
                return -1;
            }
        }

        /// <summary>
        /// Check if event loger is correctly configured.
        /// </summary>
        private bool LoggerCheckConfig(LoggerConfigType LoggerConfig)
        {
            // All five conditions must hold. For example, logger on, NONE filter, passive mode and
            // BUFFER_LOG_GROUPS but HECI disabled gives false. A crucial group missing from
            // EventFilter makes the Dictionary indexer throw KeyNotFoundException.
            return LoggerConfig.LoggerIsOn && (LoggerConfig.ErrorFilter == ERROR_FILTER.NONE) && (LoggerConfig.LoggerMode == LoggerMode.PassiveMode) && (LoggerConfig.BufferMode == BufferMode.BUFFER_LOG_GROUPS) && crucialGroups.All(g => LoggerConfig.EventFilter[g] == true);
        }

        /// <summary>
        /// Initialize event loger configuration to work in "Buffer" mode.
        /// </summary>
        private int LoggerInitConfig()
        {
            int RetVal;

            // Writes happen one at a time. If one throws, the earlier writes stay applied and -1
            // is returned.
            try
            {
                Platform.IsLoggerOn = true;
                Platform.ErrorFilter = ERROR_FILTER.NONE;
                Platform.BufferMode = BufferMode.BUFFER_LOG_GROUPS;
                foreach (MDESEventGroup g in crucialGroups)
                    Platform.SetEventFilter(g, true);
                RetVal = 0;
            }
            catch (CommChannelException)
            {
                RetVal = -1;
            }

            return RetVal;
        }

        /// <summary>
        /// Values are taken from LoggerConfigDefault. The work mode is not written, and only the
        /// crucial groups' filter flags are written back.
        /// </summary>
        private int LoggerRestoreConfig(LoggerConfigType LoggerConfig)
        {
            int RetVal;
            try
            {
                Platform.IsLoggerOn = LoggerConfigDefault.LoggerIsOn;
                Platform.ErrorFilter = LoggerConfigDefault.ErrorFilter;
                Platform.BufferMode = LoggerConfigDefault.BufferMode;
                foreach (MDESEventGroup g in crucialGroups)
                {
                    Platform.SetEventFilter(g, LoggerConfigDefault.EventFilter[g]);
                }
                RetVal = 0;
            }
            catch (CommChannelException)
            {
                RetVal = -1;
            }

            return RetVal;
        }

        #region MISC functions

        /// <summary>
        /// Shows a warning with only an OK button in GUI mode. In console mode it waits until a
        /// line is entered empty, that is Enter pressed alone.
        /// </summary>
        public int LoggerShowInfo(string text)
        {
            int retVal = 0;
            string read_str;

            if (diag != null)
            {
                DialogResult res = MessageBox.Show(text, "Logger configuration", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                if (res == DialogResult.No) { retVal = -1;}
            }
            else
            {
                // Holding Program.mutexLock keeps this prompt and its reads from interleaving with
                // other code that takes the same lock.
                lock (Program.mutexLock)
                {
                    System.Console.WriteLine("\n--- Configuration ---");
                    System.Console.WriteLine(text);
                    System.Console.WriteLine("Press 'enter' key to continue");

                    do
                    {
                        read_str = System.Console.ReadLine();
                        System.Threading.Thread.Sleep(10);
                    }
                    while (read_str.Length != 0);

                    retVal = 0;
                }
            }

            return retVal;            
        } 

        /// <summary>
        /// Returns 0 for yes and -1 for no. A message box answer of No gives -1.
        /// </summary>
        public int LoggerShowQuery(string text)
        {
            int retVal = 0;
            string read_str;

            if (diag != null)
            {
                DialogResult res = MessageBox.Show(text, "Logger configuration", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (res == DialogResult.No) { retVal = -1; }
            }
            else
            {
                // The lock is held for the whole question and answer, so other users of
                // Program.mutexLock wait until an answer is given.
                lock (Program.mutexLock)
                {
                    System.Console.WriteLine("\n--- Configuration ---");
                    System.Console.WriteLine(text);
                    System.Console.WriteLine("Press the key 'y' to perform this action or otherwise press the key 'n', and confirm with press 'enter'");

                    while (true)
                    {
                        read_str = System.Console.ReadLine();

                        // Only the first character counts, so "yes" gives 0 and "No thanks" gives
                        // -1. Empty lines and other input such as "maybe" are ignored, and the
                        // loop reads again.
                        if (read_str.Length != 0)
                        {
                            if (read_str[0] == 'n' || read_str[0] == 'N')
                            {
                                retVal = -1;
                                break;
                            }
                            else if (read_str[0] == 'y' || read_str[0] == 'Y')
                            {
                                retVal = 0;
                                break;
                            }
                        }
                        // A short pause between rejected answers before the next read.
                        System.Threading.Thread.Sleep(10);
                    }
                       
                }
            }

            return retVal;
        }
        #endregion
    }
  
}
