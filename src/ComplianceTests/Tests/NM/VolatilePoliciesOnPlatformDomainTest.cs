/*
 * Checks that a policy stored with the volatile-on-platform-domain option is gone after an AC
 * power cycle. The ME is first restarted with restore, and the test waits RESET_ME_DELAY before
 * taking a free policy ID and setting the policy in domain 0. It then requires the policy,
 * per-domain and global enable flags to all be true before the operator power cycles the system.
 * Afterwards the same policy is queried again. policyAdded decides whether the finally block
 * removes the policy.
 */
using Common.Communication;
using Common.Communication.IPMI;
using System;
using BELBERIA.ComplianceTests;
using Common;
using System.Windows.Forms;
using Message = Common.Communication.ActivityLogger.Message;
using System.Collections.Generic;
using BELBERIA;
using System.Threading;


namespace BELBERIA.ComplianceTests.Tests.NM
{
    /// <summary>
    /// Volatile Policies on Platform Domain Test
    /// </summary>
    public class VolatilePoliciesOnPlatformDomainTest : NmTestTemplate
    {
        public VolatilePoliciesOnPlatformDomainTest()
        {
            Name = "Volatile Policies on Platform Domain"; //fixed values!!!
            TestNrName = "NM_Policy_012";
            Descripiton = "";
            RequiredPlatformType = new List<ServerSegment>() { ServerSegment.ME95Xe_EP, ServerSegment.Intel_ME10, ServerSegment.Rackspace_ME6, ServerSegment.ME95Sp_EP, ServerSegment.MerlinFalls };
            RequiredFeatures = FWFeatures.NM;
            Enable = true;
            Interactive = true;
            Mandatory = false;
            RequiredChannel = ChannelType.IPMB;
            TestGroup = TestsGroup.NM;
        }

        protected override void Run()
        {
            byte policyId = 0;
            // Set only after SetPolicy returns, so a failure before or during SetPolicy leaves
            // nothing for the finally block to remove.
            bool policyAdded = false;
            try
            {
                // The wait after the restart gives the ME time to come back before the first Node
                // Manager request.
                ForceMeRecovery(ForceMeOption.RESTART_AND_RESTORE);
                System.Threading.Thread.Sleep(RESET_ME_DELAY);

                policyId = GetFreePolicyID();

                DomainPolicyPair domainPolicyPair = new DomainPolicyPair(policyId, 0);
                // 1
                SetPolicy(domainPolicyPair, true, 208, 1, 200, 6000, 0, 600, PolicyAggressiveCPUPowerCorrectionMode.Enabled, PolicyStorageOption.Volatile_On_Platform_Domain, 1);
                policyAdded = true;
                // 4
                GetNodeManagerPolicyResponse res = GetNodeManagerPolicy(domainPolicyPair);

                // All three enable flags must be true; any single false flag fails the test before
                // the power cycle.
                if (!(res.PolicyEnabled && res.PerDomainPolicyControlEnabled && res.GlobalPolicyControlEnabled))
                {
                    throw new ComplianceTestException("Policy not set correctly");
                }
                // 5
                if (ShowMessage("Shutdown down system and remove AC power cord on DUT (device under test).", Name, true, true) != DialogResult.OK)
                {
                    throw new ComplianceTestException("Test interrupted");
                }
                // 6
                if (ShowMessage("Plug back the AC and power on DUT (device under test).", Name, true, true) != DialogResult.OK)
                {
                    throw new ComplianceTestException("Test interrupted");
                }
                // 8
                var getNodeManagerPolicyAfterReset = SendGetNodeManagerPolicy(domainPolicyPair); 

                // Any other status, OK included, counts as the policy surviving. 0x80 is the Node
                // Manager "invalid policy ID" code (as in GetFreePolicies).
                if (getNodeManagerPolicyAfterReset.Status != IPMIResponseStatus.InvalidCommandForProvidedLun && getNodeManagerPolicyAfterReset.CompCode != 0x80)
                {
                    throw new ComplianceTestException("Policy is still set");
                }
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
                try
                {
                    // Removal is attempted even after a pass, when the policy should already be
                    // gone. Any failure only appends a note to TestParamOut, after "Test passed."
                    // in that case.
                    if (policyAdded)
                    {
                        // 9
                        RemovePolicy(new DomainPolicyPair(policyId, 0));
                    }
                }
                catch
                {
                    TestParamOut = TestParamOut + " Problem with removing policy used in test";
                }
            }
        }
    }
}
