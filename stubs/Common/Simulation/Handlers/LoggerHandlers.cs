// Stands in for the real firmware's event logger settings: logger on/off, error filter, buffer mode, event filters and logging interface, kept in FirmwareState.
using System.Text;
using Common.Communication.Trace;

namespace Common.Simulation
{
    public sealed partial class SimulatedFirmware
    {
        private const string LoggerKey = "Logger";
        private const string EventFilterKey = "EventFilter/";
        /// <summary>Logging interface bits: 2 = SMBus, 4 = host (HECI and the other channels).</summary>
        private const ulong DefaultLoggingInterface = 6;

        private bool LoggerOn { get { return State.StoredValue(LoggerKey, "IsLoggerOn", 0) != 0; } }
        private byte ErrorFilterLevel { get { return (byte)State.StoredValue(LoggerKey, "ErrorFilter", 0); } }
        private BufferMode LoggerBufferMode { get { return (BufferMode)State.StoredValue(LoggerKey, "BufferMode", (ulong)BufferMode.Blocking); } }
        private byte LoggingInterface { get { return (byte)State.StoredValue(LoggerKey, "LoggingInterface", DefaultLoggingInterface); } }

        /// <summary>Filter mask of a trace event group; every event is on until set otherwise.</summary>
        private uint EventFilterMask(byte group)
        {
            return (uint)State.StoredValue(EventFilterKey + group, "Filter", 0xFFFFFFFF);
        }

        [CommandHandler("GetLoggerState")]
        private void GetLoggerState(SimCommand c)
        {
            c.Set("IsLoggerOn", LoggerOn ? 1UL : 0UL);
        }

        [CommandHandler("TurnLoggerOn")]
        private void TurnLoggerOn(SimCommand c)
        {
            if (LoggerOn) return;
            State.Store(LoggerKey, "IsLoggerOn", 1, 1);
            StartTraceTimer();
            LogEvent(MDESEventGroup.GENERIC, SeverityLow, TraceEventFilter.Others, MsgLoggerOn);
            LogFwStatus();
            FlushTrace(false);
        }

        [CommandHandler("TurnLoggerOff")]
        private void TurnLoggerOff(SimCommand c)
        {
            if (!LoggerOn) return;
            LogEvent(MDESEventGroup.GENERIC, SeverityLow, TraceEventFilter.Others, MsgLoggerOff);
            FlushTrace(true);
            State.Store(LoggerKey, "IsLoggerOn", 0, 1);
            StopTraceTimer();
        }

        [CommandHandler("GetErrorFilter")]
        private void GetErrorFilter(SimCommand c)
        {
            c.Set("ErrorFilter", ErrorFilterLevel);
        }

        /// <summary>Level 0 lets every event through; level n only events of severity n and above.</summary>
        [CommandHandler("SetErrorFilter")]
        private void SetErrorFilter(SimCommand c)
        {
            State.Store(LoggerKey, "ErrorFilter", c.Req("ErrorFilter"), 1);
            LogSetting(SettingErrorFilter, (uint)c.Req("ErrorFilter"));
        }

        [CommandHandler("GetBufferMode")]
        private void GetBufferMode(SimCommand c)
        {
            c.Set("BufferMode", (ulong)LoggerBufferMode);
        }

        /// <summary>Blocking sends every event at once; buffered modes collect them and send once a second.</summary>
        [CommandHandler("SetBufferMode")]
        private void SetBufferMode(SimCommand c)
        {
            State.Store(LoggerKey, "BufferMode", c.Req("BufferMode"), 1);
            LogSetting(SettingBufferMode, (uint)c.Req("BufferMode"));
        }

        /// <summary>The group's filter mask: one bit per kind of event (TraceEventFilter).</summary>
        [CommandHandler("GetEventFilter")]
        private void GetEventFilter(SimCommand c)
        {
            var group = (byte)c.Req("EventGroup");
            c.Set("Group", group);
            c.Set("Filter", EventFilterMask(group));
        }

        [CommandHandler("SetEventFilter")]
        private void SetEventFilter(SimCommand c)
        {
            var group = (byte)c.Req("Group");
            var mask = (uint)c.Req("Filter");
            State.Store(EventFilterKey + group, "Filter", mask, 4);
            LogSetting(SettingEventFilter, mask);
        }

        [CommandHandler("GetLoggingInterface")]
        private void GetLoggingInterface(SimCommand c)
        {
            c.Set("LoggingInterface", LoggingInterface);
        }

        /// <summary>Without a logging interface bit (2 SMBus, 4 host) the logger sends nothing.</summary>
        [CommandHandler("SetLoggingInterface")]
        private void SetLoggingInterface(SimCommand c)
        {
            State.Store(LoggerKey, "LoggingInterface", c.Req("LoggingInterface"), 1);
            LogSetting(SettingLoggingInterface, (uint)c.Req("LoggingInterface"));
        }

        private void LogSetting(uint setting, uint value)
        {
            LogEvent(MDESEventGroup.GENERIC, SeverityLow, TraceEventFilter.Others, MsgLoggerSetting, setting, value);
            FlushTrace(false);
        }
    }
}
