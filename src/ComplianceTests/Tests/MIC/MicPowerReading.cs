/*
 * Asks the diagnostic channel once for Node Manager statistics of the high-power I/O subsystem
 * domain. The test passes only when the reply has a success status, the expected manufacturer ID,
 * and non-zero current, minimum, maximum and average values. The constructor fills in the
 * descriptive and selection properties inherited from ComplianceTest. Run records every outcome,
 * including exceptions, in Result and TestParamOut.
 */
using Common;
using Common.Communication;
using Common.Communication.IPMI;

namespace BELBERIA.ComplianceTests.Tests.MIC
{
    public class MicPowerReading : ComplianceTest
    {
        public MicPowerReading()
        {
            Name = "MIC power reading test";
            TestNrName = "MIC_004";
            Descripiton = "Verify that Intel ME is able to obtain the total power statistics including MIC power. Intel ME communicates to MIC through BMC";
            RequiredPlatformType = new System.Collections.Generic.List<ServerSegment>
                {
                    ServerSegment.Blade_DualSocket2U
                };
            RequiredFeatures = FWFeatures.NM;
            Enable = true;
            Interactive = true;
            Mandatory = true;
            RequiredChannel = ChannelType.HECI;
            TestGroup = TestsGroup.MIC;
        }

        protected override void Run()
        {
            try
            {
                GetNodeManagerStatisticsRequest req = new GetNodeManagerStatisticsRequest
                {
                    Mode = 0x01,
                    DomainID = (byte)NodeManagerDomain.HighPowerIOSubsystemDomain,
                    PolicyID = 0
                };
                // The direct cast throws InvalidCastException if the channel returns another
                // response type. A null reply fails on resp.Status instead. Both cases land in the
                // generic catch and are reported as an internal error.
                GetNodeManagerStatisticsResponse resp = (GetNodeManagerStatisticsResponse)MeDiag.Channel.SendRequest(req);
                if (resp.Status != IPMIResponseStatus.Success)
                {
                    Result = TestResultType.Failed;
                    TestParamOut = "Response is not valid.";
                }
                else if (resp.ManufacturerID != NodeManager.INTEL_MANUFACTURER_ID)
                {
                    Result = TestResultType.Failed;
                    TestParamOut = "Manufacturer ID is not valid.";
                }
                else if (resp.CurrentValue != 0 && resp.MinimumValue != 0 && resp.MaximumValue != 0 && resp.AverageValue != 0)
                {
                    // All four values must be non-zero. A single zero, such as a minimum of 0 with
                    // the other three set, falls through to the "not valid" branch.
                    Result = TestResultType.Passed;
                    TestParamOut = "Frame data is ok.";
                }
                else
                {
                    Result = TestResultType.Failed;
                    TestParamOut = "Frame data is not valid";
                }
            }
            catch (ComplianceTestException ex)
            {
                // A ComplianceTestException carries its own verdict, so the result is taken from
                // the exception rather than being fixed to Failed.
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
}
