// Stands in for the real firmware's event logger output: MDES trace frames of its own activity (timer, FW status, bring-up, logger settings, NM debug readings), passed through its logger settings and sent unasked.
using System;
using System.Collections.Generic;
using System.Threading;
using Common.Communication.SMBUS;
using Common.Communication.Trace;

namespace Common.Simulation
{
    public sealed partial class SimulatedFirmware
    {
        // Message ids of the firmware's events; their texts are in SvenCatalogs/simulated_firmware.xml.
        public const uint MsgLoggerOn = 0x00010001;
        public const uint MsgLoggerOff = 0x00010002;
        public const uint MsgLoggerSetting = 0x00010003;
        public const uint MsgTimerAlive = 0x00010010;
        public const uint MsgBringUpDone = 0x00040001;
        public const uint MsgFwStatus = 0x00050001;

        // First parameter of MsgLoggerSetting: which setting changed.
        private const uint SettingErrorFilter = 1;
        private const uint SettingBufferMode = 2;
        private const uint SettingEventFilter = 3;
        private const uint SettingLoggingInterface = 4;

        // Event severities (compared with the error filter level).
        private const byte SeverityInfo = 0;
        private const byte SeverityLow = 1;
        private const byte SeverityHigh = 2;
        private const byte SeverityCritical = 3;

        /// <summary>Reading type of the NM debug power readings, and the NM domains they cover.</summary>
        private const byte NmReadingPower = 1;
        /// <summary>NM debug message number of the power reading (one message, sent for each domain every tick: the NM debug view puts each message number in its own table).</summary>
        private const uint NmDebugMsgPowerReading = 1;
        private static readonly int[] NmDebugDomains = { FirmwareState.PlatformDomain, FirmwareState.CpuDomain, FirmwareState.MemoryDomain };

        private const int TracePeriodMs = 1000;
        private const int FwStatusEveryTicks = 5;

        private readonly List<SMBusFrame> _traceHeld = new List<SMBusFrame>();
        private readonly List<SMBusFrame> _traceOut = new List<SMBusFrame>();
        private Timer _traceTimer;
        private int _traceTicks;
        private int _traceResetCount;

        /// <summary>ME uptime in the 10 µs units of MDES time stamps.</summary>
        private uint FwTimeStamp { get { return (uint)(State.MeUptime.Ticks / 100); } }

        private void StartTraceTimer()
        {
            _traceResetCount = State.ResetCount;
            if (_traceTimer == null)
                _traceTimer = new Timer(TraceTick, null, TracePeriodMs, TracePeriodMs);
        }

        private void StopTraceTimer()
        {
            if (_traceTimer != null) _traceTimer.Dispose();
            _traceTimer = null;
        }

        /// <summary>Once a second while the logger is on: timer alive, NM debug readings, FW status every 5 s, bring-up after an ME reset.</summary>
        private void TraceTick(object unused)
        {
            lock (_sync)
            {
                if (!LoggerOn) return;
                _traceTicks++;
                if (State.ResetCount != _traceResetCount)
                {
                    _traceResetCount = State.ResetCount;
                    LogEvent(MDESEventGroup.BUP_MSG, SeverityLow, TraceEventFilter.BUP, MsgBringUpDone, (uint)State.ResetCount);
                    LogFwStatus();
                }
                LogEvent(MDESEventGroup.GENERIC, SeverityInfo, TraceEventFilter.Others, MsgTimerAlive, (uint)State.MeUptime.TotalMilliseconds);
                if (_traceTicks % FwStatusEveryTicks == 0)
                    LogFwStatus();
                if (State.NmEnabled)
                {
                    foreach (var domain in NmDebugDomains)
                    {
                        LogEvent(MDESEventGroup.GENERIC, SeverityInfo, TraceEventFilter.Debug, MDES.NmDebugMessageId,
                                 NmDebugMsgPowerReading, (uint)(NmReadingPower | domain << 8 | 1 << 16),
                                 State.DomainPower(domain), (uint)State.MeUptime.TotalMilliseconds);
                    }
                }
                FlushTrace(true);
            }
            SendTrace();
        }

        private void LogFwStatus()
        {
            var errorCode = (State.FwStatus >> 12) & 0xF;
            LogEvent(MDESEventGroup.ME_FW_STATUS_LOW_REGISTER, errorCode != 0 ? SeverityCritical : SeverityLow,
                     TraceEventFilter.FwStatus, MsgFwStatus, State.FwStatus, State.FwStatusExt);
        }

        /// <summary>
        /// Builds one MDES event if the logger lets it through: logger on, a logging interface set,
        /// severity at or above the error filter level and its filter bit on in the CSME group's mask.
        /// </summary>
        private void LogEvent(MDESEventGroup group, byte severity, TraceEventFilter filter, uint messageId, params uint[] parameters)
        {
            if (!LoggerOn || (LoggingInterface & 6) == 0)
                return;
            if (ErrorFilterLevel != 0 && severity < ErrorFilterLevel)
                return;
            if ((EventFilterMask((byte)TraceEventGroup.CSME) & (uint)filter) == 0)
                return;
            _traceHeld.Add(TraceFrame.Parse(MDES.Build(group, severity, FwTimeStamp, messageId, parameters)));
        }

        /// <summary>Moves held events to the output: at once in blocking mode, on the timer tick when buffered.</summary>
        private void FlushTrace(bool tick)
        {
            if (!tick && LoggerBufferMode != BufferMode.Blocking)
                return;
            _traceOut.AddRange(_traceHeld);
            _traceHeld.Clear();
            if (_processing > 0)
                SendTrace();
        }

        /// <summary>Sends the output (inside a command: after its answer).</summary>
        private void SendTrace()
        {
            SMBusFrame[] frames;
            lock (_sync)
            {
                frames = _traceOut.ToArray();
                _traceOut.Clear();
            }
            foreach (var frame in frames)
                PushFrame(frame);
        }
    }
}
