/*
 * Checks PTU opt-in with one launchability-state request. The test passes only if the response
 * status is zero and both the manufacturer and BIOS opt-in fields equal exactly 1. The first check
 * that fails ends the run, and its message becomes the test output.
 */
using Common;
using Common.Communication;
using Common.Communication.Diagnostic;
using System;
using System.Collections.Generic;

namespace BELBERIA.ComplianceTests.Tests.PTU
{
    public class PtuManufacturerAndBiosOptInTest : PtuTestTemplate
    {
        public PtuManufacturerAndBiosOptInTest()
        {
            Name = "NM PTU Manufacturer and BIOS Opt-in test";
            TestNrName = "NM_PTU_001";
            Descripiton = "To verify NM PTU is manufacturer opted-in in the flash image built by FITC and BIOS opted-in for BIOS support";
            RequiredPlatformType = new List<ServerSegment> { ServerSegment.Brickland, ServerSegment.Barlow, ServerSegment.GreatLakesPlus, ServerSegment.GreatLakes };
            RequiredFeatures = FWFeatures.NM;
            Enable = true;
            Interactive = true;
            Mandatory = true;
            RequiredChannel = ChannelType.All;
            TestGroup = TestsGroup.PTU;
        }

        protected override void Run()
        {
            try
            {
                NmPtuLaunchAbilityStateRequest ptuLaunchAbilityStateRequest = new NmPtuLaunchAbilityStateRequest();
                NmPtuLaunchAbilityStateResponse ptuLaunchAbilityStateResponse = (NmPtuLaunchAbilityStateResponse)Channel.SendRequest(ptuLaunchAbilityStateRequest);

                // A nonzero status stops the test before the opt-in fields are read.
                if ((byte)ptuLaunchAbilityStateResponse.Status != 0)
                {
                    // No hex fallback is used here. For a status outside the enum, GetName returns
                    // null, which String.Format writes as an empty string.
                    string statusMsg = Enum.GetName(typeof(DiagnosticResponseStatus), ptuLaunchAbilityStateResponse.Status);
                    throw new ComplianceTestException(string.Format("Sending NM PTU Launchability State failed, response status: {0}", statusMsg));
                }

                // Only the value 1 counts as enabled. For example, 0 or 2 both fail.
                if (ptuLaunchAbilityStateResponse.ManufacturerOptIn != 1)
                {
                    throw new ComplianceTestException("Manufacturer Opt-in is not enabled");
                }

                // This check runs only after the manufacturer opt-in check has passed.
                if (ptuLaunchAbilityStateResponse.BiosOptIn != 1)
                {
                    throw new ComplianceTestException("BIOS Opt-in is not enabled");
                }

                Result = TestResultType.Passed;
            }
            catch (ComplianceTestException e)
            {
                // The result comes from the exception itself. Unexpected exceptions fall through
                // to the generic handler below.
                Result = e.TestResult;
                TestParamOut = e.Message;
            }
            catch (Exception)
            {
                Result = TestResultType.Failed;
                TestParamOut = "Test internal error.";
            }
        }
    }
}
