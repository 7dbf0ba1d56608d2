// Stands in for the firmware's own bookkeeping behind the diagnostic and HECI commands: traffic counters, code-coverage hits and small register maps.
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Communication;
using Common.Communication.Diagnostic;
using Common.Communication.HECI;

namespace Common.Simulation
{
    public sealed partial class SimulatedFirmware
    {
        /// <summary>Node Manager polls every CPU (PECI GetTemp) and every PSU (PMBus READ_PIN) this often.</summary>
        private const int DgNmPollsPerSecond = 10;
        /// <summary>Coverage condition of a plain statement (BranchCondition.Undefined).</summary>
        private const byte DgCoverageStatement = 0xFF;
        private const byte DgCoverageTrue = 1;
        private const byte DgCoverageFalse = 0;

        /// <summary>
        /// Commands left out of the coverage records: the coverage commands (they read the records)
        /// and the identification reads the tool sends on every connection before any job
        /// (version, configuration, features). So the records are what the jobs run since the last
        /// clear executed, and a get right after a clear finds none.
        /// </summary>
        private static readonly HashSet<string> DgNotMeasured = new HashSet<string>
        {
            "GetCoverageData", "CheckCoverageNumber", "GetVersion", "GetMEConfig", "GetMEFeatures",
        };

        private readonly object _dgLock = new object();
        private int _dgResetCount = -1;
        private SimCommand _dgLastDone;

        // DgRequests answered per channel since the last ME reset (counted by the handlers of this file set).
        private readonly Dictionary<ChannelType, uint> _dgRequests = new Dictionary<ChannelType, uint>();
        private readonly Dictionary<ChannelType, uint> _dgRequestBytes = new Dictionary<ChannelType, uint>();
        private readonly Dictionary<ChannelType, uint> _dgResponseBytes = new Dictionary<ChannelType, uint>();

        // Requests answered in each second of ME uptime (page-fault rates).
        private readonly Dictionary<long, uint> _dgRequestsPerSecond = new Dictionary<long, uint>();

        // PECI transactions sent by the host (raw / aggregated PECI), per CPU index.
        private readonly Dictionary<int, DgPeciCounters> _dgPeci = new Dictionary<int, DgPeciCounters>();
        private uint _dgPeciInband;

        // HECI traffic of HECI1: the last messages each way (header dword + payload).
        private readonly List<byte[]> _dgHostToMe = new List<byte[]>();
        private readonly List<byte[]> _dgMeToHost = new List<byte[]>();
        private uint _dgHeciUnrecognized;

        private sealed class DgPeciCounters
        {
            public uint Transactions, BytesSent, BytesReceived, BitsSent, BitsReceived, Failed;
        }

        /// <summary>RAM statistics start again after an ME reset.</summary>
        private void DgSyncReset()
        {
            if (_dgResetCount == State.ResetCount)
                return;
            _dgResetCount = State.ResetCount;
            _dgRequests.Clear();
            _dgRequestsPerSecond.Clear();
            _dgRequestBytes.Clear();
            _dgResponseBytes.Clear();
            _dgPeci.Clear();
            _dgPeciInband = 0;
            _dgHostToMe.Clear();
            _dgMeToHost.Clear();
            _dgHeciUnrecognized = 0;
        }

        /// <summary>
        /// Ends every diagnostic/HECI handler: counts the request on its channel and records the
        /// command as executed code (unit = group/module, statement = command code) with the branch
        /// its status took.
        /// </summary>
        partial void OnAnswered(SimCommand cmd) { DgDone(cmd); }

        private void DgDone(SimCommand c)
        {
            lock (_dgLock)
            {
                // Once per command, also when the engine reports every answered command.
                if (ReferenceEquals(c, _dgLastDone))
                    return;
                _dgLastDone = c;
                DgSyncReset();
                var definition = c.Definition;
                if (definition == null)
                    return;
                var responsePayload = definition.ResponseFields
                    .SelectMany(f => c.Get(f.Name) ?? new byte[Math.Max(0, f.Size)]).ToArray();
                uint n;
                _dgRequests.TryGetValue(c.Channel, out n);
                _dgRequests[c.Channel] = n + 1;
                long second = (long)State.MeUptime.TotalSeconds;
                _dgRequestsPerSecond.TryGetValue(second, out n);
                _dgRequestsPerSecond[second] = n + 1;
                _dgRequestBytes.TryGetValue(c.Channel, out n);
                _dgRequestBytes[c.Channel] = n + (uint)c.Request.Wire.Length;
                _dgResponseBytes.TryGetValue(c.Channel, out n);
                _dgResponseBytes[c.Channel] = n + 5 + (uint)responsePayload.Length;
                if (c.Channel == ChannelType.HECI)
                    DgRecordHeci(c, responsePayload);

                if (DgNotMeasured.Contains(definition.Name))
                    return;
                int unit = definition.Protocol == FrameProtocol.Heci ? 0x100 + definition.Module : definition.Group;
                State.AddCoverage(unit, definition.Command, DgCoverageStatement);
                State.AddCoverage(unit, definition.Command, c.Status == 0 ? DgCoverageTrue : DgCoverageFalse);
            }
        }

        private uint DgRequests(ChannelType channel)
        {
            uint n;
            return _dgRequests.TryGetValue(channel, out n) ? n : 0;
        }

        /// <summary>Node Manager polling cycles since the ME started (none when NM is off).</summary>
        private uint DgNmPolls
        {
            get { return State.NmEnabled ? (uint)Math.Min(uint.MaxValue / 64, State.MeUptime.TotalSeconds * DgNmPollsPerSecond) : 0; }
        }

        private static uint DgUnixTime(DateTime time)
        {
            return (uint)Math.Max(0, (time.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds);
        }

        /// <summary>Stable 32-bit hash (FNV-1a) used for identity-derived IDs.</summary>
        private static uint DgFnv(string text)
        {
            uint h = 2166136261;
            foreach (char ch in text)
            {
                h ^= ch;
                h *= 16777619;
            }
            return h;
        }
    }
}
