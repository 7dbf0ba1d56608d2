/*
 * Checks that the node manager quickly holds platform power down while the system is under load.
 * Run starts CPU and memory load, sets a power limit at 80% of the present platform reading and
 * waits one second. It then reads the power again and passes if that reading is within 5% of the
 * limit. The finally block removes the limit and stops the load, but only for the steps that were
 * reached.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Common;
using Common.Communication;

namespace BELBERIA.ComplianceTests.Tests.NM
{
    public class NmFastLimitingTest : NmTestTemplate
    {
        public NmFastLimitingTest() : base()
        {
            this.Name            = "NM fast limiting test";
            this.TestNrName      = "NM_014";
            this.Descripiton     = "Verify that Fast NM Limiting is working correctly";
            this.RequiredPlatformType   = new List<ServerSegment>() { ServerSegment.CFFWI, ServerSegment.CFFWE, ServerSegment.CFFWH };
            this.RequiredFeatures = FWFeatures.SDRS;
            this.Enable          = true;
            this.Interactive     = true;
            this.Mandatory       = true;
            this.RequiredChannel = ChannelType.SDO;
            this.TestGroup       = TestsGroup.NM;
            this.ExternalParam   = ExternalParameters.CPU_POWER_LOAD | ExternalParameters.MEMORY_POWER_LOAD;
        }

        protected override void Run()
        {
            bool limitingRunning = false;
            bool loadRunning = false;
            const NodeManagerDomain domain = NodeManagerDomain.Platform;

            try
            {
                this.RunExternalApp(ExternalParameters.CPU_POWER_LOAD);
                // Set after the first load starts, so the finally block still stops the load if
                // starting the memory load throws.
                loadRunning = true;
                this.RunExternalApp(ExternalParameters.MEMORY_POWER_LOAD);

                PowerStats stats = this.GetNodeManagerPowerStatsForDomain(domain, 1);
                // Example: a reading of 300 gives a limit of 240, and the cast drops any fraction.
                UInt16 newLimit = (UInt16)((double)stats.CurrentValue * 0.8);

                this.SetNodeManagerPowerDrawRange(domain, 1, newLimit);
                limitingRunning = true;

                // Gives the limit only one second to take effect before the power is checked
                // again.
                Thread.Sleep(1000);

                PowerStats newStats = this.GetNodeManagerPowerStatsForDomain(domain, 1);

                long diff        = Math.Abs((long)(newLimit - newStats.CurrentValue));
                // Integer division rounds down: a reading of 250 against a limit of 240 gives diff
                // 10 and 1000 / 240 = 4, which passes.
                long diffPercent = diff * 100 / newLimit;
                if (diffPercent <= 5)
                {
                    this.Result = TestResultType.Passed;
                }
                else
                {
                    throw new ComplianceTestException(string.Format("Policy does not limit correctly actual power value is {0} but it should be {1}.", newStats.CurrentValue, newLimit));
                }
            }
            catch (ComplianceTestException ce)
            {
                // The exception carries its own result, so the outcome comes from whatever result
                // the thrower set.
                this.Result = ce.TestResult;
                this.TestParamOut = ce.Message;
            }
            catch (Exception)
            {
                this.Result = TestResultType.Failed;
                this.TestParamOut = "Test internal error.";
            }
            finally
            {
                try
                {
                    if (limitingRunning)
                    {
                        this.SetNodeManagerPowerDrawRange(domain, 0, 0);
                    }
                }
                catch
                {
                    // Appends rather than overwrites, so any failure message already set is kept.
                    this.TestParamOut += " Problem with removing policy used in test";
                }

                if (loadRunning)
                {
                    this.MakeSureLoadHasEnded();
                }
            }
        }
    }
}
