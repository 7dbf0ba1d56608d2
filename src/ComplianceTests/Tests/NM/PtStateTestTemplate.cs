/*
 * Base for node manager tests that change the maximum allowed CPU P/T-state, or the logical
 * processor count, of the platform domain and then put it back. Initialize chooses the control
 * knob and records the current values. The Different* properties derive values that differ from
 * the recorded ones. SetMaxCpuPTState and GetMaxCpuPTState build the IPMI requests for the chosen
 * knob, and RestoreInitialPTState writes the recorded values back. Initialize must be called
 * first, because both requests send the stored knob and the restore uses the stored values.
 */
using Common;
using Common.Communication;
using Common.Communication.IPMI;

namespace BELBERIA.ComplianceTests.Tests.NM
{
    public abstract class PtStateTestTemplate : ComplianceTest
    {
        public enum ControlKnob : byte { PTStates, LogicalProcessors };

        /// <summary>
        /// Holds the P-state for the PTStates knob, or the core count for LogicalProcessors, as
        /// read by Initialize.
        /// </summary>
        private byte initialPStateOrCores;
        /// <summary>
        /// Holds the T-state for the PTStates knob; for LogicalProcessors, Initialize forces it to
        /// 0.
        /// </summary>
        private byte initialTStateOrPackage;
        private PtStateTestTemplate.ControlKnob controlKnob;

        public byte DifferentPState { get { return (byte)(initialPStateOrCores == 0 ? 1 : 0); } }

        public byte DifferentTState { get { return (byte)(initialTStateOrPackage == 0 ? 1 : 0); } }

        public byte DifferentNrCores
        {
            get
            {
                // Moves the core count by two and never goes below zero: 0 becomes 2, 2 becomes 4,
                // 3 becomes 1 and 10 becomes 8.
                return (byte)(initialPStateOrCores <= 2 ? initialPStateOrCores + 2 : initialPStateOrCores - 2);
            }
        }

        protected void Initialize(ControlKnob ctrlKnob)
        {
            controlKnob = ctrlKnob;
            GetMaxCpuPTState(out initialPStateOrCores, out initialTStateOrPackage);
            if (controlKnob == ControlKnob.LogicalProcessors)
            {
                // With this knob, the second value read is the knob sequence number, so it is
                // cleared and not kept as an initial setting.
                initialTStateOrPackage = 0;
            }
        }

        public void SetMaxCpuPTState(byte pStateOrCores, byte tStateOrPackage)
        {
            SetMaxAllowePTStatesRequest request = new SetMaxAllowePTStatesRequest();
            request.IntelManufacturerID = Intel_ManufacturerID;
            request.DomainID = (byte)Common.Communication.NodeManagerDomain.PlatformDomain;
            request.ControlKnob = (byte)controlKnob;
            if ((byte)controlKnob == (byte)ControlKnob.PTStates)
            {
                request.PState = pStateOrCores;
                request.TState = tStateOrPackage;
            }
            else
            {
                // For the LogicalProcessors knob, only the core count is sent and tStateOrPackage
                // is not used.
                request.Cores = pStateOrCores;
            }
            // A missing reply, or one of another type, becomes null and throws; a non-success
            // status throws with the requested values and the status in hex.
            var resp = MeDiag.Channel.SendRequest(request) as SetMaxAllowePTStatesResponse;
            if (resp == null)
            {
                throw new ComplianceTestException(string.Format("Cannot get response for {0} command", request.Name));
            } 
            if (resp.Status != IPMIResponseStatus.SUCCESS)
            {
                if ((byte)controlKnob == (byte)ControlKnob.PTStates)
                    throw new ComplianceTestException(string.Format("Failed to set P/T-State to: {0}, {1}; Status: 0x{2:X}", pStateOrCores, tStateOrPackage, resp.Status));
                else
                    throw new ComplianceTestException(string.Format("Failed to set Cores to: {0}; Status: 0x{1:X}", pStateOrCores, resp.Status));
            }
        }
        public void GetMaxCpuPTState(out byte pStateOrCores, out byte tStateOrKnowSeqNr)
        {
            GetMaxAllowePTStatesRequest request = new GetMaxAllowePTStatesRequest();
            request.IntelManufacturerID = Intel_ManufacturerID;
            request.DomainID = (byte)Common.Communication.NodeManagerDomain.PlatformDomain;
            request.ControlKnob = (byte)controlKnob;
            var resp = MeDiag.Channel.SendRequest(request) as GetMaxAllowePTStatesResponse;
            if (resp == null)
            {
                throw new ComplianceTestException(string.Format("Cannot get response for {0} command", request.Name));
            }
            if (resp.Status != IPMIResponseStatus.SUCCESS)
            {
                if ((byte)controlKnob == (byte)ControlKnob.PTStates)
                    throw new ComplianceTestException(string.Format("Failed to get P/T-State; Status: 0x{0:X}", resp.Status));
                else
                    throw new ComplianceTestException(string.Format("Failed to get Cores; Status: 0x{0:X}", resp.Status));
            }
            // What the out values hold depends on the knob: the P-state and T-state, or the core
            // count and the knob sequence number.
            if ((byte)controlKnob == (byte)ControlKnob.PTStates)
            {
                pStateOrCores = resp.PState;
                tStateOrKnowSeqNr = resp.TState;
            }
            else
            {
                pStateOrCores = resp.Cores;
                tStateOrKnowSeqNr = resp.KnobSequenceNr;
            }
        }

        public void RestoreInitialPTState()
        {
            // A failure here goes to the shared handler and is not rethrown, so the
            // ComplianceTestException does not escape from a caller's finally block.
            try { SetMaxCpuPTState(initialPStateOrCores, initialTStateOrPackage); }
            catch (ComplianceTestException ex) { MeDiag.DefaultExceptionHandlerForStatics(ex, true); }
        }
    }
}
