/*
 * Checks that the Node Manager power reading for the platform domain agrees with an external power
 * analyzer, first with the system as it is and again with a CPU load running. Run drives the
 * sequence, and CurrentPowerReadAndComparison does each comparison, throwing
 * ComplianceTestException when the two readings are 5% or more apart. Run turns that exception
 * into Result and TestParamOut. The finally block ends the load only if it was started, so a
 * failure in the first comparison leaves nothing to clean up.
 */
using Common;
using Common.Communication;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BELBERIA.ComplianceTests.Tests.NM
{
    public class PSUCurrentTotalInputPowerReadingTest : NmTestTemplate
    {
        public PSUCurrentTotalInputPowerReadingTest()
        {
            Name = "PSU Current Total Input Power Reading";
            TestNrName = "NM_PSU_005";
            Descripiton = "Power consumption readings are required for NM power limiting functionality. Correct power consumption power readings need to be provided for each defined  power domain";

            RequiredPlatformType = new List<ServerSegment>()
            {
                ServerSegment.SS_S,
                ServerSegment.MP_NB,
                ServerSegment.EP2P,
                ServerSegment.EBG,
                ServerSegment.SS_M
            };
            RequiredFeatures = FWFeatures.NodeManager;
            Enable = true;
            Interactive = true;
            Mandatory = true;
            RequiredChannel = ChannelType.IPMI | ChannelType.K4NS;
            TestGroup = TestsGroup.NM;
            ExternalParam = ExternalParameters.CPU_POWER_LOAD | ExternalParameters.EXTERNAL_POWER_ANALYZER;
        }

        protected override void Run()
        {
            // This is set only after RunExternalApp returns, so the finally block never tries to
            // end a load that was never launched.
            var isLadyBirdAppLaunched = false;

            try
            {
                CurrentPowerReadAndComparison();
                RunExternalApp(ExternalParameters.CPU_POWER_LOAD);
                isLadyBirdAppLaunched = true;
                // The pause comes before the second comparison so that it is taken while the load
                // is running, not at the moment the load starts.
                System.Threading.Thread.Sleep(RESET_ME_DELAY);
                CurrentPowerReadAndComparison();

                Result = TestResultType.Passed;
                TestParamOut = "Test passed.";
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
            finally
            {
                if (isLadyBirdAppLaunched)
                {
                    MakeSureLoadHasEnded();
                }
            }
        }

        private void CurrentPowerReadAndComparison()
        {
            var currentReading = ReadNodeManagerPowerStatsForDomain(NodeManagerDomain.Platform);
            var powerFromAnalyzer = ReadPower();

            // A zero analyzer reading counts as a failed read. This also keeps the percentage
            // calculation below from dividing by zero.
            if (powerFromAnalyzer != 0)
            {
                long diff = Math.Abs(powerFromAnalyzer - currentReading.CurrentValue);
                // The difference is a percentage of the analyzer value. For example, with an
                // analyzer reading of 200 W and a Node Manager reading of 211 W, diff is 11 and
                // pdiff is 5.5, so the check fails; a reading of 209 W gives 4.5 and passes.
                double pdiff = Math.Abs(diff) * 100.0 / powerFromAnalyzer;

                // The bound is inclusive, so 200 W against 210 W is exactly 5% and fails.
                if (pdiff >= 5)
                {
                    string info = string.Format("Mismatch between power read from analyzer: {0} [Watt] and Get Node Manager statistics {1} [Watt]",
                                powerFromAnalyzer, currentReading.CurrentValue);
                    ComplianceTestLogger.Logger.LogError(info);

                    throw new ComplianceTestException(info);
                }
            }
            else
            {
                ComplianceTestLogger.Logger.LogError("Can not read power from external analyzer");
                throw new ComplianceTestException("Can not read power from external analyzer");
            }

        }
    }
}
