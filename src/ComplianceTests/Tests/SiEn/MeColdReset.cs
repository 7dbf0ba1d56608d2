/*
 * Non-interactive ME reset test. It checks that the firmware is operational, sends a Cold Reset
 * command over the ME diagnostic channel, waits 5 s, and checks the operational state again. No
 * operator prompt is used.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using Common;
using Common.Communication;
using Common.Communication.IPMI;

namespace BELBERIA.ComplianceTests.Tests.SiEn
{
    public class MeColdReset : ResetTestTemplate
    {
        public MeColdReset()
        {
            Name = "ME Cold Reset";
            TestNrName = "ME_Reset_003";
            Descripiton = "Verify whether ME FW is able to perform ME Cold Reset";
            RequiredPlatformType = new System.Collections.Generic.List<ServerSegment>() { ServerSegment.RS, ServerSegment.AC_Srv, ServerSegment.BC_Srv, ServerSegment.SCAC_Srv };
            Enable = true;
            Interactive = false;
            Mandatory = true;
            RequiredChannel = ChannelType.ACPI;
            TestGroup = TestsGroup.SIEN;
        }

        protected override void Run()
        {
            try
            {               
                CheckOperationalState();

                SendColdReset();
                // This is a fixed wait with no polling. If the firmware has not come back within 5
                // s, the second check fails.
                Thread.Sleep(5000);

                CheckOperationalState();

                Result = TestResultType.Passed;
            }
            catch (ComplianceTestException cte)
            {
                // The thrown exception's TestResult decides the outcome, whether it came from the
                // status check or the reset command.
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
