/*
 * Walks the operator from S0 to S5 and back to S0 through dialogs. At each of the three points it
 * checks the operational state and the firmware condition against the value expected for that
 * state. A dialog closed with anything but OK logs an error and ends the test as interrupted. The
 * test passes only when all six checks return without throwing.
 */
using BELBERIA.ComplianceTests;
using Common;
using Common.Communication;
using Common.Communication.IPMI;
using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace BELBERIA.ComplianceTests.Tests.SiEn
{
    public class MePowerStateAfterShutdown : ResetTestTemplate
    {
        public MePowerStateAfterShutdown()

        {
            Name = "ME power state after shutdown"; //fixed values!!!          
            TestNrName = "ME_Power_States_001";
            Descripiton = "Verify whether platform and ME FW is compliant with ACPI specification";
            RequiredPlatformType = new List<ServerSegment>() { ServerSegment.MerlinFalls, ServerSegment.ME95Xe_EP, ServerSegment.Intel_ME10, ServerSegment.Grizzly_Pass };
            Enable = true;
            Interactive = true;
            Mandatory = true;
            RequiredChannel = ChannelType.IPMB;
            TestGroup = TestsGroup.SIEN;
        }

        protected override void Run()
        {
            // The expected values passed to CheckFwCondition: hfsmcrValueS0 is used while the
            // platform is in S0, and hfsmcrValueS5 after shutdown.
            const ushort hfsmcrValueS0 = 0x245;
            const ushort hfsmcrValueS5 = 0x305;
            try
            {
                CheckOperationalState();
                CheckFwCondition(hfsmcrValueS0);
                if (ShowMessage("Please issue shutdown from OS, and wait until platform will finish the transition from S0 to S5 state, then click OK button.", this.Name, true, true) != DialogResult.OK)
                    {
                        // Logged as an error in the activity log, then also stored in TestParamOut
                        // by the catch block below.
                        ComplianceTestLogger.Logger.LogError("Test interrupted");
                        throw new ComplianceTestException("Test interrupted");
                    }

                CheckOperationalState();
                CheckFwCondition(hfsmcrValueS5);
                if (ShowMessage("Wake up the platform using power button and wait until DUT will boot to OS", this.Name, true, true) != DialogResult.OK)
                {
                    ComplianceTestLogger.Logger.LogError("Test interrupted");
                    throw new ComplianceTestException("Test interrupted");
                }
                CheckOperationalState();
                CheckFwCondition(hfsmcrValueS0);

                Result = TestResultType.Passed;
            }
            catch (ComplianceTestException ex)
            {
                Result = ex.TestResult;
                TestParamOut = ex.Message;
            }
            catch (Exception)
            {
                Result = TestResultType.Failed;
                TestParamOut = "Test internal error.";
            }
        }
    }
}
