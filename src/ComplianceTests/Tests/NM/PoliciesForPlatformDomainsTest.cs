/*
 * Checks that a power policy on the Platform domain can be created, read back as enabled and
 * removed. Run follows the same order as the CPU-domain test: it restores the ME, waits, picks a
 * free policy ID, sets the policy, verifies PolicyEnabled and removes it. The difference is that
 * the fifth SetPolicy argument is the literal 150 rather than a capabilities value. clearPolicy
 * makes the finally block remove the policy only if it was created and not yet removed.
 */
using System.Collections.Generic;
using Common;
using Common.Communication;
using Common.Communication.IPMI;

namespace BELBERIA.ComplianceTests.Tests.NM
{
    public class PoliciesForPlatformDomainsTest : NmTestTemplate
    {
        public PoliciesForPlatformDomainsTest()
        {
            Name = "Adding and removing policies for Platform domains";
            TestNrName = "NM_Policy_001";
            Descripiton = "";

            RequiredPlatformType = new List<ServerSegment>
                { ServerSegment.BSEEP, ServerSegment.Segment_EP, 
                ServerSegment.EP_Ric_Mont, ServerSegment.Segment_LP, 
                ServerSegment.EX };
            RequiredFeatures = FWFeatures.NM_PF_Capabilities_At_Host_Domain;

            Enable = true;
            Interactive = true;
            // Not mandatory, unlike the CPU-domain variant, and its description is empty.
            Mandatory = false;

            RequiredChannel = ChannelType.ME;

            TestGroup = TestsGroup.NM;
        }

        protected override void Run()
        {
            byte policyId = 0x0;
            bool clearPolicy = false;

            try
            {
                ForceMeRecovery(ForceMeOption.RESTART_AND_RESTORE);
                System.Threading.Thread.Sleep(RESET_ME_DELAY);

                policyId = GetFreePolicyID();
                // The policy ID is paired with the Platform domain byte; the same pair is rebuilt
                // in finally, because this local goes out of scope there.
                DomainPolicyPair policyDomainPair = new DomainPolicyPair(policyId, (byte)NodeManagerDomain.Platform);
                SetPolicy(policyDomainPair, true, 16, 0, 150, 1000, 0, (ushort)NodeManagerChannel.BMC, PolicyAggressiveCPUPowerCorrectionMode.Disabled, PolicyStorageOption.NonVolatile, 1);
                // Raised only once SetPolicy has returned, so a failed creation triggers no
                // removal.
                clearPolicy = true;

                GetNodeManagerPolicyResponse policyResponse = GetNodeManagerPolicy(policyDomainPair);

                if (!policyResponse.PolicyEnabled)
                {
                    throw new ComplianceTestException("Policy not set correctly");
                }

                RemovePolicy(policyDomainPair);
                // Lowered after removal succeeds so finally skips a second removal.
                clearPolicy = false;

                Result = TestResultType.Passed;
                TestParamOut = "Test passed.";
            }
            catch (ComplianceTestException ex)
            {
                Result = ex.TestResult;
                TestParamOut = ex.Message;
            }
            catch (System.Exception)
            {
                Result = TestResultType.Failed;
                TestParamOut = "Test internal error.";
            }
            finally
            {
                try
                {
                    if (clearPolicy)
                    {
                        RemovePolicy(new DomainPolicyPair(policyId, (byte)NodeManagerDomain.Platform));
                    }
                }
                catch
                {
                    // A removal failure is added to the existing message without changing Result.
                    TestParamOut += " Problem with removing policy used in test";
                }
            }
        }
    }
}
