/*
 * Checks that the total power budget limits platform power. The test reads the budget of domain 0,
 * puts the platform under CPU load and measures system power. It sets a budget of 80 % of that
 * power, unless the minimum from Get Capabilities is higher, then after 15 seconds requires power
 * within 2.5 % of the target. The finally block writes a budget of 0 if a budget was set, then
 * ends the load. The get and set helpers send the manufacturer ID with the domain, and throw
 * ComplianceTestException when there is no response or the completion code is not OK.
 */
using Common.Communication.IPMI;
using System;
using System.Collections.Generic;
using System.Threading;

namespace BELBERIA.ComplianceTests.Tests.NM
{
    /// <summary>
    /// "Get/Set Total Power Budget" test.
    /// </summary>
    public class GetSetTotalPowerBudgetTest : NmTestTemplate
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public GetSetTotalPowerBudgetTest()
            : base()
        {
            Name = "Get/Set Total Power Budget";
            TestNrName = "NM_Misc_003";
            Descripiton = "Retrieve or configure total budget to platform for given domain";
            RequiredPlatformType = new List<Common.ServerSegment>() { Common.ServerSegment.SERVER_SPS_50, Common.ServerSegment.SERVER_SPS_PC_ME_SKYLAKE, Common.ServerSegment.SERVER_SPS_PHI, Common.ServerSegment.SERVER_SPS_42, Common.ServerSegment.SERVER_SPS_PC_REHYDRATION };
            RequiredFeatures = (Common.Communication.FWFeatures)FwFeatures.eNODE_MANAGER;
            Enable = true;
            Interactive = true;            
            Mandatory = false;
            RequiredChannel = Common.Communication.ChannelType.CHANNEL_CLASS_SMBUS;
            TestGroup = TestsGroup.NM;
            ExternalParam = ExternalParameters.CPU_POWER_LOAD;
        }


        protected override void Run()
        {
            // locked records that the load is running. testPassed records that a budget was
            // written, not that the test passed.
            bool locked = false;
            bool testPassed = false;
            try
            {
                // The returned budget is discarded; the call only shows that the command works
                // before anything is changed.
                GetTotalPowerBudget(0);
                RunExternalApp(ExternalParameters.CPU_POWER_LOAD); //Set the platform under lo power.
                // Set only after RunExternalApp returns, so the finally block ends the load only
                // in that case.
                locked = true;
                PowerStats powerReading = ReadNodeManagerPowerStatsForDomain(Common.Communication.NodeManagerDomain.Domain_System);
                // The cast truncates: a reading of 251 W gives 200.8, which becomes a target of
                // 200.
                ushort targetLimit = (ushort)(powerReading.CurrentValue * 0.8);
                Common.Communication.IPMI.GetNodeManagerCapabilitiesResponse capabilities = GetCapabilities(Common.Communication.NodeManagerDomain.Domain_System);
                
                // If the MinPowerThermalTime value from the capabilities is above the target, no
                // budget is set and the test fails.
                if (capabilities.MinPowerThermalTime > targetLimit)
                {
                    throw new ComplianceTestException("Too low power draw. Can not set power budget with target limit lower than min power read by Get Capabilities command.");
                }

                SetTotalPowerBudget(0, targetLimit);
                // Set as soon as the budget is written, so the finally block resets it even if the
                // power check below fails.
                testPassed = true;
                // Power must settle under the new budget for 15 seconds before the reading.
                Thread.Sleep(15000); // 15 sec
                PowerStats  powerAfterBudgetSet = GetNodeManagerPowerStatsForDomain(Common.Communication.NodeManagerDomain.Domain_System, mode: 1);
                // The deviation is a percentage of the target. Example: target 200 and reading 195
                // give 2.5 %, which passes, while a reading of 194 gives 3 %, which fails.
                double pLimit = (Math.Abs((double)targetLimit - powerAfterBudgetSet.CurrentValue) * 100.0) / targetLimit;
                if (pLimit > 2.5)
                {
                    throw new ComplianceTestException(string.Format("Power budget does not limit correctly current power value is {0} but it should be {1}.",powerAfterBudgetSet.CurrentValue, targetLimit));
                }
                Result = TestResultType.Passed;
                TestParamOut = "Test passed.";
            }
            catch (ComplianceTestException ex)
            {
                Result = ex.TestResult;
                TestParamOut = ex.Message;
            }
            catch (Exception ex)
            {
                Result = TestResultType.Failed;
                TestParamOut = "Test internal error.";
            }
            finally
            {
                try
                {
                    if (testPassed)
                    {
                        // A budget of 0 is what gets written to undo the limit; a failure only
                        // appends to TestParamOut.
                        SetTotalPowerBudget(0, 0);
                    }
                }
                catch
                {
                    TestParamOut += " Problem with resetting total power budget";
                }

                // The load ends after the budget reset is tried, whether or not that reset
                // succeeded.
                if (locked)
                {
                    MakeSureLoadHasEnded();
                }
            }
        }

        /// <summary>
        /// Returns TargetPowerBudget for the given domain; this test always passes domain 0.
        /// </summary>
        protected uint GetTotalPowerBudget(byte domainID)
        {
            GetTotalPowerBudgetRequest request = new GetTotalPowerBudgetRequest();
            request.IntelManufacturerID = MANUFACTURE_ID_INTEL;
            request.DomainID = domainID;
            GetTotalPowerBudgetResponse response = Channel.SendRequest<GetTotalPowerBudgetRequest>(request) as GetTotalPowerBudgetResponse;

            if(response == null)
            {
                throw new ComplianceTestException(string.Format("Cannot get response for {0} command", request.Name));
            }
            
            if(response.CompCode != IPMICommandCompletionCode.CC_OK)
            {
                throw new ComplianceTestException(string.Format("Get Total Power Budget completion code 0x{0:X2}", (byte)response.CompCode));
            }
            return response.TargetPowerBudget;            
        }

        /// <summary>
        /// A targetPowerBudget of 0 is what the finally block in Run uses to clear the budget.
        /// </summary>
        protected void SetTotalPowerBudget(byte domainID, ushort targetPowerBudget)
        {
            SetTotalPowerBudgetRequest request = new SetTotalPowerBudgetRequest();
            request.IntelManufacturerID = MANUFACTURE_ID_INTEL;
            request.DomainID = domainID;
            request.TargetPowerBudget = targetPowerBudget;
            SetTotalPowerBudgetResponse response = Channel.SendRequest<SetTotalPowerBudgetRequest>(request) as SetTotalPowerBudgetResponse;

            if (response == null)
            {
                throw new ComplianceTestException(string.Format("Cannot get response for {0} command", request.Name));
            }

            if (response.CompCode != IPMICommandCompletionCode.CC_OK)
            {
                throw new ComplianceTestException(string.Format("Set Total Power Budget completion code 0x{0:X2}", (byte)response.CompCode));
            }
        }
    }
}
