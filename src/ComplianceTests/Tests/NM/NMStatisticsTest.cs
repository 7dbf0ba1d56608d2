/*
 * Tests Node Manager statistics for the platform domain. It first forces an ME restart with
 * restore and waits, then reads the statistics for policy 1. It then starts CPU and memory load,
 * waits, and reads again. The reading taken under load must be strictly higher than the first one.
 * After that the statistics are reset and read once more, and only an exception from those calls
 * can fail the test. Load that was started is always ended in finally.
 */
using System;
using Common;
using Common.Communication;
using Common.Communication.IPMI;
using System.Threading;

namespace BELBERIA.ComplianceTests.Tests.NM
{
    public class NMStatisticsTest : NmTestTemplate
    {
        public NMStatisticsTest()
        {
            Name = "Get/Reset Node Manager Statistics";
            TestNrName = "NM_Statistics_001";
            Descripiton = "";
            RequiredPlatformType = new System.Collections.Generic.List<ServerSegment>() { ServerSegment.AC_Srv, ServerSegment.BC_Srv, ServerSegment.MP_Blade, ServerSegment.UP_Srv, ServerSegment.RS };
            RequiredFeatures = FWFeatures.BMC;
            Enable = true;
            Interactive = true;
            Mandatory = false;
            RequiredChannel = ChannelType.ACPI;
            TestGroup = TestsGroup.NM;
            // Both flags are combined because Run starts both kinds of load.
            ExternalParam = ExternalParameters.CPU_POWER_LOAD | ExternalParameters.MEMORY_POWER_LOAD;
        }

        protected override void Run()
        {
            bool loadGenerated = false;
            try
            {

                // The restart comes before the first reading, and RESET_ME_DELAY lets the firmware
                // come back before it is queried.
                ForceMeRecovery(ForceMeOption.RESTART_AND_RESTORE);
                Thread.Sleep(RESET_ME_DELAY);

                // read statistics
                PowerStats stats = GetNodeManagerPowerStatsForDomain(NodeManagerDomain.PLATFORM, POLICY_ID_1);
                
                // generate appropriate power consumption
                RunExternalApp(ExternalParameters.CPU_POWER_LOAD);
                // The flag is set after the CPU load starts and before the memory load. If
                // starting the memory load throws, finally still ends the load.
                loadGenerated = true;
                RunExternalApp(ExternalParameters.MEMORY_POWER_LOAD);

                // read statistics again
                Thread.Sleep(READ_STATS_DELAY);
                // READ_STATS_DELAY gives the started load time to show up in the statistics.
                PowerStats stats2 = GetNodeManagerPowerStatsForDomain(NodeManagerDomain.PLATFORM, POLICY_ID_1);

                // verify consumption showed by statistics changes appropriately
                if (stats.CurrentValue >= stats2.CurrentValue)
                {
                    // Equal readings also fail: 120 W before and 120 W after gives this message.
                    // The placeholders put the later reading first.
                    throw new ComplianceTestException(string.Format("CurrentValue({0}[W]) after applying power load should be grater then CurrentValue({1}[W]) before",stats2.CurrentValue,stats.CurrentValue));
                }
                // reset stats
                ResetNodeManagerStatsForDomain(NodeManagerDomain.PLATFORM);
                // get stats again
                GetNodeManagerPowerStatsForDomain(NodeManagerDomain.PLATFORM, POLICY_ID_1);

                // The statistics returned after the reset are not inspected.
                Result = TestResultType.Passed;
            }
            catch (ComplianceTestException ex)
            {
                // Unlike the other tests, this catch always sets Failed and appends the message
                // with += instead of using the exception's TestResult.
                Result = TestResultType.Failed;
                TestParamOut += ex.Message;
            }
            catch (CommChannelException ex)
            {
                // Communication failures are reported the same way as test failures, with their
                // message appended.
                Result = TestResultType.Failed;
                TestParamOut += ex.Message;
            }
            catch (Exception)
            {
                Result = TestResultType.Failed;
                TestParamOut = "Test internal error.";
            }
            finally
            {
                if (loadGenerated)
                {
                    MakeSureLoadHasEnded();
                }
            }
        }
    }
}
