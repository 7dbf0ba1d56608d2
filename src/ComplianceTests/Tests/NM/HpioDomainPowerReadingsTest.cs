/*
 * Checks that the node manager gives a plausible current power reading for the IO subsystem
 * domain, both at idle and under an external load. Run asks the operator to bring the platform to
 * S0 and reads the domain's capabilities to get the upper bound. It then verifies the current
 * reading, starts the external load program, waits, and verifies the reading again. A
 * ComplianceTestException sets the result from the exception, any other exception becomes an
 * internal error, and a load that was started is ended in the finally block.
 */
using System;
using System.Threading;
using Common;
using Common.Communication;
using Common.Communication.IPMI;

namespace BELBERIA.ComplianceTests.Tests.NM
{
    public class HpioDomainPowerReadingsTest : NmTestTemplate
    {
        /// <summary>
        /// Upper bound for valid readings, taken from MaxPowerThermalTime in the capabilities; it
        /// must be set before VerifyCurrentValue runs, because while it is 0 every positive reading
        /// exceeds it.
        /// </summary>
        private ushort HpioMaxPower;

        public HpioDomainPowerReadingsTest()
        {
            Name = "NM HPIO power reading test";
            TestNrName = "NM_005";
            Descripiton = "Power consumption readings are required for NM power limiting functionality. Correct power consumption power readings need to be " +
                          "provided for each defined power domain";
            RequiredPlatformType = new System.Collections.Generic.List<ServerSegment> { ServerSegment.WS };
            RequiredFeatures = FWFeatures.IPMI_DCMI_CAPABILITIES;
            Enable = true;
            Interactive = true;
            Mandatory = true;
            RequiredChannel = ChannelType.RMCPP | ChannelType.IPMB;
            TestGroup = TestsGroup.NM;
            ExternalParam = ExternalParameters.HPIO_POWER_LOAD;
        }

        protected override void Run()
        {
            // Set only after the load program has been launched, so the finally block ends the
            // load only when it may be running.
            var loadStarted = false;
            try
            {
                var dialogRes = ShowMessage("Boot platform to S0 power state and click OK button", Name, true, true);
                if (dialogRes != System.Windows.Forms.DialogResult.OK)
                {
                    ComplianceTestLogger.Logger.LogError("Test interrupted");
                    // The exception carries its own TestResult, which the first catch copies into
                    // Result.
                    throw new ComplianceTestException("Test interrupted");
                }

                var caps = GetCapabilities(NodeManagerDomain.IOSubsystem);
                if (caps.Status != IPMIResponseStatus.SUCCESS)
                {
                    throw new ComplianceTestException(string.Format("Unable to read NM capabilities, command response status: {0}",
                        Enum.GetName(typeof(IPMIResponseStatus), caps.Status)));
                }
                HpioMaxPower = caps.MaxPowerThermalTime;

                VerifyCurrentValue();
                RunExternalApp(ExternalParameters.HPIO_POWER_LOAD);
                loadStarted = true;
                // Waits so the load can show up in the statistics before the second reading.
                Thread.Sleep(READ_STATS_DELAY);
                VerifyCurrentValue();
                Result = TestResultType.Passed;
                TestParamOut = "Test passed.";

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
            finally
            {
                if (loadStarted)
                    MakeSureLoadHasEnded();
            }
        }

        private void VerifyCurrentValue()
        {
            var stats = GetNodeManagerPowerStatsForDomain(NodeManagerDomain.IOSubsystem, 1);
            // The accepted range is 1 to HpioMaxPower inclusive; with a maximum of 200, a reading
            // of 200 passes, while 0 or 201 fails.
            if (stats.CurrentValue <= 0 || stats.CurrentValue > HpioMaxPower)
            {
                throw new ComplianceTestException(string.Format("Wrong value of Current Reading {0},should be greater then 0 and lower then or equal {1}",
                    stats.CurrentValue, HpioMaxPower));
            }
        }
    }
}
