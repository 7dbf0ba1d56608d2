/*
 * Checks that the firmware stays operational across a host warm reset. The operator is asked to
 * boot into UEFI, the operational state is checked, the operator is told to run the warm reset
 * shell command, and the state is checked again. Both checks must pass for the test to pass.
 */
using Common;
using System;
using System.Collections.Generic;

namespace BELBERIA.ComplianceTests.Tests.SiEn
{
    //Host Warm Reset
    public class HostWarmReset : ResetTestTemplate
    {
        public HostWarmReset()
        {
            Name = "Host Warm Reset";
            TestNrName = "ME_Reset_002";
            Descripiton = "Verify whether platform and ME FW is compliant with ACPI specification";

            RequiredPlatformType = new List<ServerSegment>()
            {
                ServerSegment.SS_M,
                ServerSegment.SS_S,
                ServerSegment.MP_NB,
                ServerSegment.EP4P
            };
            Enable = true;
            Interactive = true;
            Mandatory = true;
            RequiredChannel = Common.Communication.ChannelType.IPMI| Common.Communication.ChannelType.K4NS;
            TestGroup = TestsGroup.SIEN;
        }

        protected override void Run()
        {

            try
            {
                ShowBootToUefiMessage();
                // Checking before the reset means a failure in the later check can be put down to
                // the reset rather than to an earlier state.
                CheckOperationalState();
                // The reset is carried out by the operator from the shell using the command passed
                // here, so this step depends on the UEFI boot asked for above.
                ShowPerformResetMessage("Warm Reset", "reset -w");
                CheckOperationalState();

                Result = TestResultType.Passed;
            }
            catch (ComplianceTestException cte)
            {
                Result = cte.TestResult;
                TestParamOut = cte.Message;
            }
            catch (Exception)
            {
                Result = TestResultType.Failed;
                TestParamOut = "Test internal error.";
            }

        }
    }
}
