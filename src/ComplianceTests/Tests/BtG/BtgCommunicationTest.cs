/*
 * Checks that the firmware's Boot Guard health report matches one fixed set of expected values.
 * The check runs only after the operator confirms the platform has been booted to the OS. A single
 * Get Boot Guard Health request goes over the test channel. The response must complete normally,
 * report Boot Guard enabled, and carry specific values in five policy fields. The first failed
 * check throws ComplianceTestException, and Run's catch turns it into the test result.
 */
using System;
using System.Windows.Forms;
using Common;
using Common.Communication;
using Common.Communication.Diagnostic;
using Common.Communication.IPMI;

namespace BELBERIA.ComplianceTests.Tests.BtG
{
    public class BtgCommunicationTest : ComplianceTest
    {
        public BtgCommunicationTest()
        {
            Name = "OOB BTG Communication Test";
            TestNrName = "BTG_003";
            Descripiton = "To verify that the SPS FW integration with BTG is successful in order to communicate OOB with BTG and that BTG is enabled on the platform with profile 4";

            RequiredPlatformType = new System.Collections.Generic.List<ServerSegment>() { ServerSegment.AC_Srv, ServerSegment.BC_Srv, ServerSegment.SCAC_Srv, ServerSegment.RS };

            RequiredFeatures = FWFeatures.IeBootGuard;
            Enable = true;
            Interactive = true;
            RequiredChannel = ChannelType.ACPI;
            Mandatory = true;
            TestGroup = TestsGroup.BOOT_GUARD;
        }

        protected override void Run()
        {
            try
            {
                // Any answer other than OK logs the interruption and throws, so no request is
                // sent.
                if (ShowMessage(string.Format("Boot platform to OS"), Name) != DialogResult.OK)
                {
                    ComplianceTestLogger.Logger.LogError("Test interrupted");
                    throw new ComplianceTestException("Test interrupted");
                }

                // Check Boot Guard status 
                var request = new GetBtgHealth();
                // If the channel returns some other response type, the cast throws
                // InvalidCastException, which lands in the generic catch as "Test internal error."
                var response = (GetBtgHealthResponse)Channel.SendRequest(request);
                
                if (response.Status != IPMIResponseStatus.CompletedNormally)
                {
                    // Enum.GetName returns null for a status value the enum does not define, so
                    // the ?? falls back to the raw value in hex.
                    throw new ComplianceTestException(string.Format("Sending Get Boot Guard Health failed, command response status: {0}", Enum.GetName(typeof(IPMIResponseStatus), response.Status) ?? response.Status.ToString("X")));
                }

                if (response.BtgDisabled != 0)
                {
                    throw new ComplianceTestException("Boot Guard is disabled");
                }

                // Each policy field is compared with one fixed value and printed as two hex
                // digits, so a value of 2 is reported as "02".
                if (response.BiosEnvironmentPolicy != 1)
                {
                    throw new ComplianceTestException(string.Format("Protect BIOS Environment Policy: {0:X2}", response.BiosEnvironmentPolicy));
                }

                if (response.ForceBtgAcmBootPolicy != 1)
                {
                    throw new ComplianceTestException(string.Format("Force Boot Guard ACM Boot Policy: {0:X2}", response.ForceBtgAcmBootPolicy));
                }

                if (response.ErrorEnforcementPolicy != 0x03)
                {
                    throw new ComplianceTestException(string.Format("Error Enforcement Policy: {0:X2}", response.ErrorEnforcementPolicy));
                }

                if (response.MeasuredBootPolicy != 0)
                {
                    throw new ComplianceTestException(string.Format("Measured Boot Policy: {0:X2}", response.MeasuredBootPolicy));
                }
                if (response.VerifiedBootPolicy != 1)
                {
                    throw new ComplianceTestException(string.Format("Verified Boot Policy: {0:X2}", response.VerifiedBootPolicy));
                }

                Result = TestResultType.Passed;
            }
            catch (ComplianceTestException cte)
            {
                // The exception carries its own TestResult, so the thrower decides the outcome
                // rather than this catch.
                Result = cte.TestResult;
                TestParamOut = cte.Message;
            }
            catch (Exception)
            {
                // The original exception's message is dropped and replaced with a fixed text.
                Result = TestResultType.Failed;
                TestParamOut = "Test internal error.";
            }
        }
    }
}
