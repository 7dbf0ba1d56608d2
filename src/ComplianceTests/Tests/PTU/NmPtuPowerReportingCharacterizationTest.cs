/*
 * Reads the Node Manager power characterization range for one domain and judges whether the values
 * are plausible. The abstract template owns the flow. Run sends the request for the subclass's
 * DomainID and rejects a failed status, a wrong manufacturer ID or an invalid timestamp. Only then
 * does it hand the response to CheckPowerDraws, which subclasses may override.
 * NmPtuReportingPlatformDomainCharacterization supplies domain 0 and the selection properties.
 */
using Common;
using Common.Communication;
using Common.Communication.IPMI;

namespace BELBERIA.ComplianceTests.Tests.PTU
{
    public abstract class NmPtuPowerReportingCharacterizationTemplate : ComplianceTest
    {
        /// <summary>
        /// This value is sent unchanged as the request's DomainID, and each concrete test fixes it.
        /// </summary>
        protected abstract byte DomainID { get; }

        /// <summary>
        /// The checks run in order, and the first one that fails sets the message. All three draws
        /// must be non-zero, the maximum must exceed both the efficient and minimum draws, and the
        /// efficient draw must be at least the minimum. For example, max 300, efficient 200 and min
        /// 200 pass because efficient may equal minimum. Max 200 with efficient 200 fails as an
        /// incorrect maximum.
        /// </summary>
        protected virtual void CheckPowerDraws(GetNMPowerCharacterizationRangeResponse resp)
        {
            uint maxPowerDraw = resp.MaxPowerDraw;
            uint minPowerDraw = resp.MinPowerDraw;
            uint efficientPowerDraw = resp.EffPowerDraw;

            if (maxPowerDraw == 0)
            {
                Result = TestResultType.Failed;
                TestParamOut = "Maximum power draw == 0";
            }
            else if (minPowerDraw == 0)
            {
                Result = TestResultType.Failed;
                TestParamOut = "Minimum power draw == 0";
            }
            else if (efficientPowerDraw == 0)
            {
                Result = TestResultType.Failed;
                TestParamOut = "Efficient power draw == 0";
            }
            else if (maxPowerDraw <= efficientPowerDraw || maxPowerDraw <= minPowerDraw)
            {
                Result = TestResultType.Failed;
                TestParamOut = "Maximum power draw value is incorrect";
            }
            else if (efficientPowerDraw < minPowerDraw)
            {
                Result = TestResultType.Failed;
                TestParamOut = "Effiecient power draw value is incorrect";
            }
            else
            {
                Result = TestResultType.Passed;
                TestParamOut = "Platform power draw is correct.";
            }
        }

        protected override void Run()
        {
            try
            {
                GetNMPowerCharacterizationRangeRequest req = new GetNMPowerCharacterizationRangeRequest { DomainID = DomainID };
                // A reply of another type makes the cast throw, which is reported as a test
                // internal error.
                GetNMPowerCharacterizationRangeResponse resp = (GetNMPowerCharacterizationRangeResponse)MeDiag.Channel.SendRequest(req);
                if (resp.Status != IPMIResponseStatus.Success)
                {
                    Result = TestResultType.Failed;
                    TestParamOut = "Cannot get proper response";
                    // Each failed precondition returns early, so CheckPowerDraws never overwrites
                    // that verdict.
                    return;
                }

                if (resp.ManufacturerID != NodeManager.INTEL_MANUFACTURER_ID)
                {
                    Result = TestResultType.Failed;
                    TestParamOut = "Manufacturer ID is not valid";
                    return;
                }

                // No characterization result carries a zero or all-ones timestamp.
                if (resp.NMCTimeStamp == 0 || resp.NMCTimeStamp == uint.MaxValue)
                {
                    Result = TestResultType.Failed;
                    TestParamOut = "Timestamp is not valid";
                    return;
                }

                CheckPowerDraws(resp);
            }
            catch (ComplianceTestException ex)
            {
                Result = ex.TestResult;
                TestParamOut = ex.Message;
            }
            catch (System.Exception)
            {
                Result = TestResultType.Failed;
                TestParamOut = "Test internal error.";
            }
        }
    }

    public class NmPtuReportingPlatformDomainCharacterization : NmPtuPowerReportingCharacterizationTemplate
    {
        public NmPtuReportingPlatformDomainCharacterization()
        {
            Name = "NM PTU reporting platform domain characterization test";
            TestNrName = "NM_PTU_004";
            Descripiton = "To verify NM PTU reporting functionality is operational";
            RequiredPlatformType = new System.Collections.Generic.List<ServerSegment>
            {
                ServerSegment.Server_QuadSocket, ServerSegment.Blade_DualSocket2U,
                ServerSegment.Stacked_Server, ServerSegment.MicroServer
            };
            RequiredFeatures = FWFeatures.NM;
            Enable = true;
            Interactive = true;
            Mandatory = true;
            RequiredChannel = ChannelType.HECI;
            TestGroup = TestsGroup.PTU;
        }

        protected override byte DomainID
        {
            get { return 0; }
        }
    }
}
