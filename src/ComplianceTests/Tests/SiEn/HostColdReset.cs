/*
 * Interactive ACPI reset test. The operator boots to the UEFI Shell and the firmware is checked to
 * be operational. The operator then performs a cold reset with the shell's reset command and waits
 * for the boot to UEFI. The firmware must be operational again afterwards. Any check or prompt
 * failure throws ComplianceTestException.
 */
using System;
using Common;
using Common.Communication;

namespace BELBERIA.ComplianceTests.Tests.SiEn
{
    public class HostColdReset : ResetTestTemplate
    {
        public HostColdReset() 
        {
            Name = "Host Cold Reset";
            TestNrName = "ME_Reset_001";
            Descripiton = "Verify whether platform and ME FW is compliant with ACPI specification";
            RequiredPlatformType = new System.Collections.Generic.List<ServerSegment>() { ServerSegment.RS, ServerSegment.AC_Srv, ServerSegment.BC_Srv, ServerSegment.SCAC_Srv };
            Enable = true;
            Interactive = true;
            Mandatory = true;
            RequiredChannel = ChannelType.ACPI;
            TestGroup = TestsGroup.SIEN;
        }

        protected override void Run()
        {
            try
            {
                ShowBootToUefiMessage();

                CheckOperationalState();

                // The arguments fill the prompt template, producing "Type "reset" into UEFI Shell
                // to perform Cold Reset…".
                ShowPerformResetMessage("Cold Reset", "reset");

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
