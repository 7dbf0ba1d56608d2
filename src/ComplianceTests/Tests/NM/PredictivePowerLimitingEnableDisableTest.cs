/*
 * Checks that a platform-domain power limiting policy can be turned off and on again. It takes a
 * free policy id, starts CPU load, and reads the platform's statistics and capabilities. It then
 * enables Node Manager control and platform domain control, and creates a persistent,
 * non-aggressive policy whose limit is 80% of the current reading. After each disable and enable,
 * it reads the policy back and queries Get Limiting Policy ID. The policy must not be limiting
 * while disabled and must be limiting while enabled. Cleanup in finally removes the policy, turns
 * control off and ends the load, each depending on its own flag.
 */
using Common;
using Common.Communication;
using Common.Communication.IPMI;
using System.Threading;

namespace BELBERIA.ComplianceTests.Tests.NM
{
    public class PredictivePowerLimitingEnableDisableTest :NmTestTemplate
    {
        public PredictivePowerLimitingEnableDisableTest()
        {
            Name = "Predictive Power Limiting enable/disable";
            TestNrName = "NM_PSU_004";
            Descripiton = "This test verifies that Predictive Power Limit policy can be enabled/disabled";
            RequiredPlatformType = new System.Collections.Generic.List<ServerSegment>() { ServerSegment.AC_Srv, ServerSegment.BC_Srv, ServerSegment.MP_Blade, ServerSegment.UP_Srv, ServerSegment.RS };
            RequiredFeatures = FWFeatures.BMC;
            Enable = true;
            Interactive = true;
            Mandatory = false;
            RequiredChannel = ChannelType.ACPI;
            TestGroup = TestsGroup.NM;
            ExternalParam = ExternalParameters.CPU_POWER_LOAD;
        }
        protected override void Run()
        {
            // Declared outside try so that finally can pass it to RemovePolicy.
            DomainPolicyPair policy = null;
            bool loadGenerated = false;
            bool policyCreated = false;
            try
            {
                byte policyID = 0;

                // The same id is used later to compare against the limiting policy id reported by
                // the firmware.
                policyID = GetFreePolicyID();
                policy = new DomainPolicyPair(policyID, (byte)NodeManagerDomain.PLATFORM);

                // generate a load power
                RunExternalApp(ExternalParameters.CPU_POWER_LOAD);
                loadGenerated = true;
                // The wait lets the load settle before the statistics below are read.
                Thread.Sleep(RESET_ME_DELAY);

                //2. reading domain static statistics in order to limit using global power limit policy 
                PowerStats statistics = ReadNodeManagerPowerStatsForDomain(NodeManagerDomain.PLATFORM);
                // The policy below uses MaxCorrectionTime from these capabilities as its
                // correction time. Its limit is CurrentValue * 0.8 cast to ushort, which
                // truncates: 250 gives 200, and 251 gives 200.8, which becomes 200.
                GetNodeManagerCapabilitiesResponse capabilities = GetCapabilities(NodeManagerDomain.PLATFORM);
                //enable control for NM
                SetControlEnabled(true);
                //enable control for platform 
                SetDomainControlEnabled(NodeManagerDomain.PLATFORM, true);
                //set policy with power threshold = statistics.CurrentValue - (statistics.CurrentValue * 0.2)
                SetPolicy(policy, true, 
                          POLICY_TRIGGER_TYPE_NONE, 0, 
                          (ushort)(statistics.CurrentValue * 0.8), capabilities.MaxCorrectionTime, 0, 
                          2, PolicyAggressiveCPUPowerCorrectionMode.NON_AGGRESSIVE, 
                          PolicyStorageOption.PERSISTENT, 1);

                Thread.Sleep(5000);
                // The flag is set only after SetPolicy has returned and the wait has passed. The
                // finally block's policy removal and control disabling both depend on it.
                policyCreated = true;
                //5. Send "Get Node Manager Policy" with PolicyScope set to 0x01 and AggressiveCPUPowerCorrection bit in 
                // Policy Settings bitmask set to non-aggressive CPU power correction interval which equals 0x02
                // Verifying that the operating system responded with a completion code equal to 0x00
                GetNodeManagerPolicyResponse policyResponse = GetNodeManagerPolicy(policy);
                //7. - 10. 
                if (policyResponse.AggressiveCPUPowerCorrection != PolicyAggressiveCPUPowerCorrectionMode.NON_AGGRESSIVE ||
                    policyResponse.PolicyStorageOption != PolicyStorageOption.PERSISTENT ||
                    policyResponse.PolicyEnabled != true)
                {
                    // Any of the three mismatches (correction mode, storage option, enabled flag)
                    // gives this same message.
                    throw new ComplianceTestException("Policy not set correctly");
                }
                
                //11. send "Policy Control" to .. to disable policy
                EnableDisablePolicyControl(policy, POLICY_CONTROL_DISABLE);

                // Each policy change is followed by a fixed 5 s wait before the policy is read
                // back.
                Thread.Sleep(5000);
                //13. verify that disabling of policy was processed successfully
                policyResponse = GetNodeManagerPolicy(policy);
                if (policyResponse.PolicyEnabled != false)
                {
                    throw new ComplianceTestException("Failed to disable policy");
                }

                //14. send "Get Limiting Policy ID" command
                bool checkLimiting = true; 
                // While the policy is disabled, only a reply naming this policy id fails the test.
                // A different id, or an exception from the call, both count as not limiting.
                try
                {
                    GetLimitingPolicyIDResponse limitingPolicyID = GetLimitingPolicyID(policy);
                    if (limitingPolicyID.PolicyID != policyID)
                    {
                        checkLimiting = false;
                    }
                }
                catch
                {
                    checkLimiting = false;
                }
                if (checkLimiting)
                {
                    throw new ComplianceTestException("Policy is limiting when it is disabled");
                }

                //15. send "Policy Control" command to .. to enable policy
                EnableDisablePolicyControl(policy, POLICY_CONTROL_ENABLE);

                Thread.Sleep(5000);
                //17. verify that enabling of policy was processed successfully
                policyResponse = GetNodeManagerPolicy(policy);
                if (policyResponse.PolicyEnabled != true)
                {
                    throw new ComplianceTestException("Failed to enable policy");
                }

                //18. send "Get Limiting Policy ID" command
                try
                {
                    // After enabling, the logic is reversed: the reply must name this policy id,
                    // and an exception or a different id fails the test.
                    GetLimitingPolicyIDResponse limitingPolicyID = GetLimitingPolicyID(policy);
                    // if there is response, check BYTE 4-2(Policy ID)
                    if (limitingPolicyID.PolicyID != policyID)
                    {
                        checkLimiting = false;
                    }
                    else
                    {
                        // The explicit true is needed because checkLimiting is always false when
                        // execution gets here; a true value would already have thrown above.
                        checkLimiting = true;
                    }
                }
                catch
                {
                    checkLimiting = false;
                }
                if (checkLimiting == false)
                {
                    throw new ComplianceTestException("Policy is not limiting when it is enabled");
                }

                Result = TestResultType.Passed;
            }
            catch (ComplianceTestException cte)
            {
                Result = cte.TestResult;
                TestParamOut = cte.Message;
            }
            catch (System.Exception)
            {
                Result = TestResultType.Failed;
                TestParamOut = "Test internal error.";
            }
            finally
            {
                if (policyCreated)
                {
                    // Cleanup errors are caught and appended, so they never replace the test
                    // result. If RemovePolicy throws, the two control-disable calls are skipped.
                    try
                    {
                        //16 remove the policy 
                        RemovePolicy(policy);
                        SetControlEnabled(false);
                        SetDomainControlEnabled(NodeManagerDomain.PLATFORM, false);
                    }
                    catch
                    {
                        TestParamOut += " Problem with removing policy used in test";
                    }
                }
                if (loadGenerated)
                {
                    // Runs whether or not the policy was created, since the load starts before the
                    // policy.
                    MakeSureLoadHasEnded();
                }
            }
        }
    }
}
