/*
 * Calls ForceMeRecovery with RESTART_AND_RESTORE, waits, and creates an enabled, persistent policy
 * in the platform global domain. It then works through a suspend-period lifecycle on that policy:
 * add one period, modify it, clear all periods, and read them back after each step. Each Set/Get
 * call goes through the two helpers below, which turn a missing reply or a non-zero completion
 * code into a ComplianceTestException. That exception stops the sequence at the failing step and
 * becomes the verdict. The finally block removes the policy only if SetPolicy has returned, so an
 * earlier failure leaves nothing to clean up.
 */
using System;
using System.Linq;
using System.Threading;
using Common;
using Common.Communication;
using Common.Communication.IPMI;

namespace BELBERIA.ComplianceTests.Tests.NM
{
    public class AlertThresholdsAndSuspendPeriodsTest : NmTestTemplate
    {
        public AlertThresholdsAndSuspendPeriodsTest()
        {
            Name = "Alert Thresholds and Suspend Periods add modify and remove";
            TestNrName = "NM_Policy_013";
            Descripiton = "Verify that Intel NM allows to change and remove alert thresholds and suspend period on enabled policy";
            RequiredPlatformType = new System.Collections.Generic.List<ServerSegment>
            {
                ServerSegment.Blade_DualSocket2U, ServerSegment.Stacked_Server,
                ServerSegment.Workstation_Storage, ServerSegment.Blade
            };
            RequiredFeatures = FWFeatures.NM;
            Enable = true;
            Interactive = true;
            Mandatory = true;
            RequiredChannel = ChannelType.HECI;
            TestGroup = TestsGroup.NM;
        }

        protected override void Run()
        {
            // The flag, not the ID, decides cleanup in finally, because the ID keeps its default
            // of 0 until GetFreePolicyID returns.
            byte createdPolicyID = 0;
            bool createdPolicy = false;
            try
            {
                ForceMeRecovery(ForceMeOption.RESTART_AND_RESTORE);
                Thread.Sleep(RESET_ME_DELAY);
                // The free policy ID is looked up only after the recovery and the delay, so it
                // reflects the state after the restore.
                createdPolicyID = GetFreePolicyID();

                // DomainPolicyPair takes the policy ID first and the domain ID second. The same
                // order is used again when the policy is removed in finally.
                DomainPolicyPair platformPolicyIdentyfier = new DomainPolicyPair(createdPolicyID, (byte)NodeManagerDomain.PlatformGlobalDomain);
                SetPolicy(
                        dp: platformPolicyIdentyfier,
                        policyEnabled: true,
                        policyTypeAndTriggerType: 16,
                        policyExceptionActions: 0,
                        policyTargetLimit: 150,
                        correctionTimeLimit: 1000,
                        policyTriggerLimit: 0,
                        statisticsReportingPeriod: 1,
                        powerCorrectionMode: PolicyAggressiveCPUPowerCorrectionMode.Automatic,
                        policyStorageOption: PolicyStorageOption.Persistent,
                        policyConfigurationAction: 1
                );
                // This is set only after SetPolicy returns without throwing, so the finally block
                // removes the policy only if creation got that far.
                createdPolicy = true;
                GetNodeManagerPolicyResponse policyResp = GetNodeManagerPolicy(platformPolicyIdentyfier);
                // Reading the policy back confirms that the enable flag took effect before any
                // suspend periods are written.
                if (!policyResp.PolicyEnabled)
                    throw new ComplianceTestException("Policy not set correctly");

                byte[] periodsArray = new byte[]{
                    0x00,
                    0x01,
                    0x01
                };

                // The Get must report exactly one period and return the same bytes, compared
                // element by element with SequenceEqual. A null array in the reply would make
                // SequenceEqual throw, which ends in the generic catch.
                SetNMPolicySuspendPeriods(platformPolicyIdentyfier, 1, periodsArray);
                PolicySuspendPeriod policySuspendPeriodResponse = GetNMPolicySuspendPeriods(platformPolicyIdentyfier);
                if (policySuspendPeriodResponse.NrOfPeriods != 1 ||
                    !periodsArray.SequenceEqual(policySuspendPeriodResponse.PeriodsArray))
                    throw new ComplianceTestException("Policy Suspend Period not added successfully");

                periodsArray = new byte[]{
                    0x00,
                    0x02,
                    0x01
                };
                // A new single-period array is written to the same policy. The check expects a
                // count of 1 with the new bytes, so if the period had been appended, the count of
                // 2 would fail here.
                SetNMPolicySuspendPeriods(platformPolicyIdentyfier, 1, periodsArray);
                policySuspendPeriodResponse = GetNMPolicySuspendPeriods(platformPolicyIdentyfier);
                if (policySuspendPeriodResponse.NrOfPeriods != 1 ||
                    !periodsArray.SequenceEqual(policySuspendPeriodResponse.PeriodsArray))
                    throw new ComplianceTestException("Policy Suspend Period not modified successfully");

                // A count of 0 with an empty array clears the periods. Only the count is checked
                // afterwards, not the returned array.
                SetNMPolicySuspendPeriods(platformPolicyIdentyfier, 0, new byte[] { });
                policySuspendPeriodResponse = GetNMPolicySuspendPeriods(platformPolicyIdentyfier);
                if (policySuspendPeriodResponse.NrOfPeriods != 0)
                    throw new ComplianceTestException("Policy Suspend Period not removed successfully");


                Result = TestResultType.Passed;
                TestParamOut = "Test passed.";
            }
            catch (ComplianceTestException ex)
            {
                Result = ex.TestResult;
                TestParamOut = ex.Message; ;
            }
            catch (System.Exception)
            {
                Result = TestResultType.Failed;
                TestParamOut = "Test internal error.";
            }
            finally
            {
                // Cleanup runs after the verdict is set. A removal failure appends to TestParamOut
                // but leaves Result unchanged, so a passed test stays passed.
                try
                {
                    if (createdPolicy)
                        RemovePolicy(new DomainPolicyPair(createdPolicyID, (byte)NodeManagerDomain.PlatformGlobalDomain));
                }
                catch
                {
                    TestParamOut += " Problem with removing policy used in test";
                }
            }
        }

        /// <summary>
        /// Builds the request from dp plus the caller's count and bytes; the count is not compared
        /// with the array length. It throws ComplianceTestException when the `as` cast yields null,
        /// meaning no reply of the expected type, or when the completion code is non-zero. The code
        /// is printed as two hex digits, so 193 appears as 0xC1.
        /// </summary>
        protected void SetNMPolicySuspendPeriods(DomainPolicyPair dp, byte nrOfPeriods, byte[] periodsArray)
        {
            SetNMPolicySuspendPeriodsRequest request = new SetNMPolicySuspendPeriodsRequest
            {
                IntelManufacturerID = NodeManager.INTEL_MANUFACTURER_ID,
                DomainID = dp.DomainID,
                PolicyID = dp.PolicyID,
                NrOfPeriods = nrOfPeriods,
                PeriodsArray = periodsArray
            };
            SetNMPolicySuspendPeriodsResponse response = Channel.SendRequest(request) as SetNMPolicySuspendPeriodsResponse;
            if (response == null)
            {
                throw new ComplianceTestException(string.Format("Cannot get response for {0} command", request.Name));
            }
            if (response.CompCode != 0)
            {
                throw new ComplianceTestException(string.Format("Set NM Policy Suspend Periods completion code 0x{0:X2}", response.CompCode));
            }            
        }

        /// <summary>
        /// Mirrors SetNMPolicySuspendPeriods for reading, with the same null and completion-code
        /// checks. It then copies the count and array from the reply into a PolicySuspendPeriod for
        /// the caller to compare.
        /// </summary>
        protected PolicySuspendPeriod GetNMPolicySuspendPeriods(DomainPolicyPair dp)
        {
            GetNMPolicySuspendPeriodsRequest request = new GetNMPolicySuspendPeriodsRequest
            {
                IntelManufacturerID = NodeManager.INTEL_MANUFACTURER_ID,
                DomainID = dp.DomainID,
                PolicyID = dp.PolicyID,
            };
            GetNMPolicySuspendPeriodsResponse response = Channel.SendRequest(request) as GetNMPolicySuspendPeriodsResponse;
            if (response == null)
            {
                throw new ComplianceTestException(string.Format("Cannot get response for {0} command", request.Name));
            }
            if (response.CompCode != 0)
            {
                throw new ComplianceTestException(string.Format("Get NM Policy Suspend Periods completion code 0x{0:X2}", response.CompCode));
            }
            return new PolicySuspendPeriod
                   {
                       NrOfPeriods = response.NrOfPeriods,
                       PeriodsArray = response.PeriodsArray
                   };
        }
    }
}
