using System;
using Common;
using Common.Communication;
using Common.Communication.IPMI;
using System.Threading;

namespace BELBERIA.ComplianceTests.Tests.NM
{
    /// <summary>
    /// Checks that the CPU domain current reading stays in (0, max] both idle and under CPU load.
    /// </summary>
    public class CPUDomainPowerReadingsTest : NmTestTemplate
    {
        public CPUDomainPowerReadingsTest()
        {
            Name = "NM CPU power reading test";
            TestNrName = "NM_003";
            Descripiton = "Verify that power consumption readings are correct in CPU power domain";
            RequiredPlatformType = new System.Collections.Generic.List<ServerSegment>() { ServerSegment.AC_Srv, ServerSegment.BC_Srv, ServerSegment.SCAC_Srv, ServerSegment.MP_Blade, ServerSegment.UP_Srv, ServerSegment.RS };
            RequiredFeatures = FWFeatures.BMC;
            Enable = true;
            Interactive = true;
            Mandatory = true;
            RequiredChannel = ChannelType.ACPI;
            TestGroup = TestsGroup.NM;
            ExternalParam = ExternalParameters.CPU_POWER_LOAD;
        }

        protected override void Run()
        {
            bool loadGenerated = false;
            try
            {
                GetNodeManagerCapabilitiesResponse response;

                // 1. Send Get Node Manager Capabilities command using the specified policy domain, with stimulus type set to zero
                // added to be safe in regard to reading correct parameters (issue with another read method)
                response = GetCapabilities(NodeManagerDomain.CPU);

                // 2. verify that the Current Value is greater than zero and lower or equal to Max
                VerifyCurrentValue(response.MaxPowerThermalTime);

                // 3. Change power consumption to some value by starting external application
                RunExternalApp(ExternalParameters.CPU_POWER_LOAD);
                // Flag is set only after the load starts, so cleanup is skipped when the start
                // itself throws.
                loadGenerated = true;
                // The wait gives the firmware time to reflect the new load before the second
                // reading.
                Thread.Sleep(RESET_ME_DELAY);

                // 4. send the command again
                VerifyCurrentValue(response.MaxPowerThermalTime);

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
            finally
            {
                if (loadGenerated)
                {
                    MakeSureLoadHasEnded();
                }
            }
        }

        /// <summary>
        /// Throws when the reading is zero or above maxPower; a reading equal to maxPower passes.
        /// </summary>
        private void VerifyCurrentValue(ushort maxPower)
        {
            PowerStats stats = ReadNodeManagerPowerStatsForDomain(NodeManagerDomain.CPU);
            if (stats.CurrentValue <= 0 || stats.CurrentValue > maxPower)
            {
                throw new ComplianceTestException(string.Format("Wrong value of Current Reading {0},should be greater then 0 and lower then or equal {1}",stats.CurrentValue,maxPower));
            }
        }
    }
}
