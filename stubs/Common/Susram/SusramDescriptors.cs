// Stands in for the SUSRAM file descriptors of the maker's Common library: typed views over the fields decoded by the SUSRAM definition file.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.Susram
{
    public class SyserrorHeader
    {
        internal SyserrorHeader(SusramNode n) { CurrentLogIdx = (uint)n.Number("CurrentLogIdx"); }
        public uint CurrentLogIdx { get; private set; }
    }

    public class SyserrorDescriptor
    {
        internal SyserrorDescriptor(SusramNode n)
        {
            Header = new SyserrorHeader(n.Node("Header"));
            DebugData = n.Nodes("DebugData").Select(e => new SyserrorLogEntry(e)).ToList();
        }
        public SyserrorHeader Header { get; private set; }
        public IEnumerable<SyserrorLogEntry> DebugData { get; private set; }
    }

    public class SyserrorDescriptorSps50
    {
        internal SyserrorDescriptorSps50(SusramNode n)
        {
            Header = new SyserrorHeader(n.Node("Header"));
            DebugData = n.Nodes("DebugData").Select(e => new SyserrorLogEntrySps50(e)).ToList();
        }
        public SyserrorHeader Header { get; private set; }
        public IEnumerable<SyserrorLogEntrySps50> DebugData { get; private set; }
    }

    public class SyserrorLogEntry
    {
        internal SyserrorLogEntry(SusramNode n)
        {
            ErrorType = (SUSRAM_ERROR_TYPE)(uint)n.Number("ErrorType");
            CpuException = new SyserrorCpuException<SyserrorLogCommon>(n.Node("CpuException"), c => new SyserrorLogCommon(c));
            PageFault = new SyserrorPageFault<SyserrorLogCommon>(n.Node("PageFault"), c => new SyserrorLogCommon(c));
            SwException = new SyserrorSwException<SyserrorLogCommon>(n.Node("SwException"), c => new SyserrorLogCommon(c));
            IntegrityFailure = new SyserrorIntegrityFailure(n.Node("IntegrityFailure"));
            KernelStackCanary = new SyserrorKernelStackCanary(n.Node("KernelStackCanary"));
            SystemEvent = new SyserrorSystemEvent(n.Node("SystemEvent"));
            UnexpectedProcedureTermination = new SyserrorUnexpectedProcedureTermination(n.Node("UnexpectedProcedureTermination"));
            ProcessSysErrorLogEntrySpsExt = new ProcessSyserrorLogEntrySpsExt(n.Node("ProcessSysErrorLogEntrySpsExt"));
        }
        public SUSRAM_ERROR_TYPE ErrorType { get; private set; }
        public SyserrorCpuException<SyserrorLogCommon> CpuException { get; private set; }
        public SyserrorPageFault<SyserrorLogCommon> PageFault { get; private set; }
        public SyserrorSwException<SyserrorLogCommon> SwException { get; private set; }
        public SyserrorIntegrityFailure IntegrityFailure { get; private set; }
        public SyserrorKernelStackCanary KernelStackCanary { get; private set; }
        public SyserrorSystemEvent SystemEvent { get; private set; }
        public SyserrorUnexpectedProcedureTermination UnexpectedProcedureTermination { get; private set; }
        public ProcessSyserrorLogEntrySpsExt ProcessSysErrorLogEntrySpsExt { get; private set; }
    }

    public class SyserrorEntryHeader
    {
        internal SyserrorEntryHeader(SusramNode n) { Version = (ushort)n.Number("Version"); Size = (ushort)n.Number("Size"); }
        public ushort Version { get; private set; }
        public ushort Size { get; private set; }
    }

    public class SyserrorLogEntrySps50
    {
        internal SyserrorLogEntrySps50(SusramNode n)
        {
            EntryHeader = new SyserrorEntryHeader(n.Node("EntryHeader"));
            ErrorType = (SUSRAM_ERROR_TYPE)(uint)n.Number("ErrorType");
            CpuException = new SyserrorCpuException<SyserrorLogCommonSps50>(n.Node("CpuException"), c => new SyserrorLogCommonSps50(c));
            PageFault = new SyserrorPageFault<SyserrorLogCommonSps50>(n.Node("PageFault"), c => new SyserrorLogCommonSps50(c));
            SwException = new SyserrorSwException<SyserrorLogCommonSps50>(n.Node("SwException"), c => new SyserrorLogCommonSps50(c));
            IntegrityFailure = new SyserrorIntegrityFailure(n.Node("IntegrityFailure"));
            KernelStackCanary = new SyserrorKernelStackCanary(n.Node("KernelStackCanary"));
            ProcessSysErrorLogEntrySpsExt = new ProcessSyserrorLogEntrySpsExt(n.Node("ProcessSysErrorLogEntrySpsExt"));
        }
        public SyserrorEntryHeader EntryHeader { get; private set; }
        public SUSRAM_ERROR_TYPE ErrorType { get; private set; }
        public SyserrorCpuException<SyserrorLogCommonSps50> CpuException { get; private set; }
        public SyserrorPageFault<SyserrorLogCommonSps50> PageFault { get; private set; }
        public SyserrorSwException<SyserrorLogCommonSps50> SwException { get; private set; }
        public SyserrorIntegrityFailure IntegrityFailure { get; private set; }
        public SyserrorKernelStackCanary KernelStackCanary { get; private set; }
        public ProcessSyserrorLogEntrySpsExt ProcessSysErrorLogEntrySpsExt { get; private set; }
    }

    public class SyserrorLastBranch
    {
        internal SyserrorLastBranch(SusramNode n)
        {
            ModuleUid = (uint)n.Number("ModuleUid");
            IpFrom = (uint)n.Number("IpFrom");
            IpTo = (uint)n.Number("IpTo");
        }
        public uint ModuleUid { get; private set; }
        public uint IpFrom { get; private set; }
        public uint IpTo { get; private set; }
    }

    public class SyserrorLogCommon
    {
        internal SyserrorLogCommon(SusramNode n)
        {
            ModuleId = (uint)n.Number("ModuleId");
            CodeLasBase = (uint)n.Number("CodeLasBase");
            Eip = (uint)n.Number("Eip");
            Esp = (uint)n.Number("Esp");
            StackBase = (uint)n.Number("StackBase");
            FailingTid = (uint)n.Number("FailingTid");
            LastBranches = n.Nodes("LastBranches").Select(b => new SyserrorLastBranch(b)).ToList();
            ThreadName = n.Text("ThreadName");
            ThreadNameSps50 = n.Text("ThreadNameSps50");
        }
        public uint ModuleId { get; private set; }
        public uint CodeLasBase { get; private set; }
        public uint Eip { get; private set; }
        public uint Esp { get; private set; }
        public uint StackBase { get; private set; }
        public uint FailingTid { get; private set; }
        public IEnumerable<SyserrorLastBranch> LastBranches { get; private set; }
        public string ThreadName { get; private set; }
        public string ThreadNameSps50 { get; private set; }
    }

    public class SyserrorLogCommonSps50 : SyserrorLogCommon
    {
        internal SyserrorLogCommonSps50(SusramNode n) : base(n) { }
    }

    /// <summary>A CPU exception entry; TCommon is its common part (SyserrorLogCommon, or SyserrorLogCommonSps50 in the SPS 5.0 layout).</summary>
    public class SyserrorCpuException<TCommon>
    {
        internal SyserrorCpuException(SusramNode n, Func<SusramNode, TCommon> common)
        {
            Common = common(n.Node("Common"));
            Ecode = (uint)n.Number("Ecode");
            ExceptionVector = (uint)n.Number("ExceptionVector");
        }
        public TCommon Common { get; private set; }
        public uint Ecode { get; private set; }
        public uint ExceptionVector { get; private set; }
    }

    /// <summary>A page fault entry; TCommon is its common part (SyserrorLogCommon, or SyserrorLogCommonSps50 in the SPS 5.0 layout).</summary>
    public class SyserrorPageFault<TCommon>
    {
        internal SyserrorPageFault(SusramNode n, Func<SusramNode, TCommon> common)
        {
            Common = common(n.Node("Common"));
            Ecode = (uint)n.Number("Ecode");
            FailingAddress = (uint)n.Number("FailingAddress");
        }
        public TCommon Common { get; private set; }
        public uint Ecode { get; private set; }
        public uint FailingAddress { get; private set; }
    }

    /// <summary>A processor software exception entry; TCommon is its common part (SyserrorLogCommon, or SyserrorLogCommonSps50 in the SPS 5.0 layout).</summary>
    public class SyserrorSwException<TCommon>
    {
        internal SyserrorSwException(SusramNode n, Func<SusramNode, TCommon> common)
        {
            Common = common(n.Node("Common"));
            InternalCode = (uint)n.Number("InternalCode");
        }
        public TCommon Common { get; private set; }
        public uint InternalCode { get; private set; }
    }

    public class SyserrorIntegrityFailure
    {
        internal SyserrorIntegrityFailure(SusramNode n)
        {
            InternalCode = (uint)n.Number("InternalCode");
            NvmType = (uint)n.Number("NvmType");
            PageProperties = (uint)n.Number("PageProperties");
            ModuleId = (uint)n.Number("ModuleId");
        }
        public uint InternalCode { get; private set; }
        public uint NvmType { get; private set; }
        public uint PageProperties { get; private set; }
        public uint ModuleId { get; private set; }
    }

    public class SyserrorKernelStackCanary
    {
        internal SyserrorKernelStackCanary(SusramNode n) { TopOfStack = (uint)n.Number("TopOfStack"); }
        public uint TopOfStack { get; private set; }
    }

    public class SyserrorSystemEvent
    {
        internal SyserrorSystemEvent(SusramNode n)
        {
            InternalSystemEvents = (uint)n.Number("InternalSystemEvents");
            AdditionalInfo = (uint)n.Number("AdditionalInfo");
        }
        public uint InternalSystemEvents { get; private set; }
        public uint AdditionalInfo { get; private set; }
    }

    public class SyserrorUnexpectedProcedureTermination
    {
        internal SyserrorUnexpectedProcedureTermination(SusramNode n)
        {
            ModuleId = (uint)n.Number("ModuleId");
            ProcedureModuleId = (uint)n.Number("ProcedureModuleId");
        }
        public uint ModuleId { get; private set; }
        public uint ProcedureModuleId { get; private set; }
    }

    /// <summary>RTC registers latched with the entry: SrtcReg = hour:minute:second, SrtcuReg = year:month:day.</summary>
    public class SusramRtcTimeRegs
    {
        internal SusramRtcTimeRegs(SusramNode n) { SrtcReg = (uint)n.Number("SrtcReg"); SrtcuReg = (uint)n.Number("SrtcuReg"); }
        public uint SrtcReg { get; private set; }
        public uint SrtcuReg { get; private set; }

        /// <summary>Throws ArgumentOutOfRangeException when the registers hold no valid date.</summary>
        public DateTime GetTime()
        {
            return new DateTime((int)(SrtcuReg >> 16), (int)((SrtcuReg >> 8) & 0xFF), (int)(SrtcuReg & 0xFF),
                                (int)(SrtcReg >> 16), (int)((SrtcReg >> 8) & 0xFF), (int)(SrtcReg & 0xFF));
        }
    }

    public class ProcessSyserrorLogEntrySpsExt
    {
        internal ProcessSyserrorLogEntrySpsExt(SusramNode n)
        {
            Time = n.Number("Time");
            _rtcTimeRegs = new SusramRtcTimeRegs(n.Node("RtcTimeRegs"));
            Valid = (byte)n.Number("Valid");
            Busy = (byte)n.Number("Busy");
            FwStatus = (uint)n.Number("FwStatus");
            FwStatusEx = (uint)n.Number("FwStatusEx");
        }
        /// <summary>ME uptime at the entry, in microseconds.</summary>
        public ulong Time { get; private set; }
        public readonly SusramRtcTimeRegs _rtcTimeRegs;
        public byte Valid { get; private set; }
        public byte Busy { get; private set; }
        public uint FwStatus { get; private set; }
        public uint FwStatusEx { get; private set; }
    }

    public class CserstcntDescriptor
    {
        internal CserstcntDescriptor(SusramNode n) { Count = (uint)n.Number("Count"); }
        public uint Count { get; private set; }
    }

    public class CserstcntDescriptorSps50
    {
        internal CserstcntDescriptorSps50(SusramNode n)
        {
            Count = (uint)n.Number("Count");
            Timestamp1 = n.Number("Timestamp1");
            Timestamp2 = n.Number("Timestamp2");
        }
        public uint Count { get; private set; }
        public ulong Timestamp1 { get; private set; }
        public ulong Timestamp2 { get; private set; }
    }

    public class ReccauseDescriptor
    {
        internal ReccauseDescriptor(SusramNode n) { Cause = (uint)n.Number("Cause"); ExtendedErrorData = (uint)n.Number("ExtendedErrorData"); }
        public uint Cause { get; private set; }
        public uint ExtendedErrorData { get; private set; }
    }

    public class FwnoncestDescriptor
    {
        internal FwnoncestDescriptor(SusramNode n) { NonceRetrieved = (uint)n.Number("NonceRetrieved"); Reserverd = (uint)n.Number("Reserverd"); }
        public uint NonceRetrieved { get; private set; }
        public uint Reserverd { get; private set; }
    }

    public class EopDescriptor
    {
        internal EopDescriptor(SusramNode n) { Eop = (uint)n.Number("Eop"); }
        public uint Eop { get; private set; }
    }
}
