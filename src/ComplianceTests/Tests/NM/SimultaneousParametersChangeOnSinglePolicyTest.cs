/*
 * Checks that an existing node manager policy can be set a second time with changed parameters.
 * Run restarts and restores ME, waits, takes a free policy id in domain 0 and creates an enabled
 * policy. It reads the policy back and requires it to be enabled, then sets it again with two
 * values changed. The test passes when no call throws; a ComplianceTestException supplies its own
 * result and message, and any other exception marks it Failed. The finally block removes the
 * policy only if it was created.
 */
using System;
using System.Collections.Generic;
using Common;
using Common.Communication;
using Common.Communication.IPMI;
using System.Threading;

namespace BELBERIA.ComplianceTests.Tests.NM
{
    public class SimultaneousParametersChangeOnSinglePolicyTest : NmTestTemplate
    {
        public SimultaneousParametersChangeOnSinglePolicyTest()
        {
            Name = "Simultaneous Parameters change on single Policy";
            TestNrName = "NM_Policy_007";
            Descripiton = "";
            RequiredPlatformType = new List<ServerSegment> { ServerSegment.DP, ServerSegment.MP, ServerSegment.MPEC, ServerSegment.EP, ServerSegment.WS };
            RequiredFeatures = FWFeatures.NODE_MANAGER;
            Enable = true;
            Interactive = true;
            Mandatory = false;
            RequiredChannel = ChannelType.RMCPP | ChannelType.IPMB;
            TestGroup = TestsGroup.NM;
        }

        override protected void Run()
        {
            byte policyId = 0;
            // Set only after the first SetPolicy returns, so the finally block never tries to
            // remove a policy that was never created.
            var policyCreated = false;
            try
            {
                ForceMeRecovery(ForceMeOption.RESTART_AND_RESTORE);
                Thread.Sleep(RESET_ME_DELAY);

                policyId = GetFreePolicyID();

                var domainPolicyPair = new DomainPolicyPair(policyId, 0);
                SetPolicy(domainPolicyPair, true, 0x10, 0, 150, 6000, 0, 1,
                    PolicyAggressiveCPUPowerCorrectionMode.DISABLED, PolicyStorageOption.FLASH, 1);
                policyCreated = true;

                var getPolicyData1 = GetNodeManagerPolicy(domainPolicyPair);

                // Only the enabled flag is checked on the read-back policy; the other values set
                // above are not compared.
                if (!getPolicyData1.PolicyEnabled)
                {
                    throw new ComplianceTestException("Policy not set correctly");
                }

                // Same call as above with 150 changed to 160 and 6000 to 1000; the result is not
                // read back, so passing only means that this call did not throw.
                SetPolicy(domainPolicyPair, true, 0x10, 0, 160, 1000, 0, 1,
                    PolicyAggressiveCPUPowerCorrectionMode.DISABLED, PolicyStorageOption.FLASH, 1);

                Result = TestResultType.Passed;
                TestParamOut = "Test passed.";
            }
            catch (ComplianceTestException e)
            {
                Result = e.TestResult;
                TestParamOut = e.Message;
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
                    if (policyCreated)
                    {
                        RemovePolicy(new DomainPolicyPair(policyId, 0));
                    }
                }
                catch
                {
                    // A failed removal only adds a note to TestParamOut; Result keeps the value
                    // already set.
                    TestParamOut += " Problem with removing policy used in test";
                }
            }
        }
    }
}
