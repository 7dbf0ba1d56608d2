/*
 * Checks that a policy can be added to and removed from the memory Node Manager domain. Run forces
 * an ME recovery with restart and restore, waits RESET_ME_DELAY and takes a free policy ID. It
 * then sets an enabled policy for that ID on MemoryGlobalControl, reads it back and removes it.
 * The isPolicyAdded flag links the try block to the finally block, so a policy left behind by a
 * failure is removed there.
 */
using System;
using System.Collections.Generic;
using Common;
using Common.Communication;
using Common.Communication.IPMI;
using System.Threading;

namespace BELBERIA.ComplianceTests
{
    namespace Tests.NM
    {
        /// <summary>
        /// NM adding and removing policies for Memory domains.
        /// </summary>
        public class PoliciesForMemoryDomainsTest
            : NmTestTemplate
        {
            /// <summary>
            /// Constructor. Sets test's properties
            /// </summary>
            public PoliciesForMemoryDomainsTest()
            {
                Name = "Adding and removing policies for Memory domains";
                TestNrName = "NM_Policy_003";
                Descripiton = "";
                RequiredPlatformType = new List<ServerSegment> { ServerSegment.ThurleyForest,
                                                             ServerSegment.GrantleyForest, 
                                                             ServerSegment.TwinBrookForest,
                                                             ServerSegment.StoutForest,
                                                             ServerSegment.SteinforkForest};
                RequiredFeatures = FWFeatures.FeatNM;
                Enable = true;
                Interactive = true;
                Mandatory = false;
                RequiredChannel = ChannelType.ChannelKCSPrimary;
                TestGroup = TestsGroup.NM;
            }
            /// <summary> 
            /// Adding new policies
            /// </summary>
            protected override void Run()
            {
                // policyId stays 0 until GetFreePolicyID returns. Because the flag is still false
                // at that point, the finally block does not touch ID 0 if that call throws.
                bool isPolicyAdded = false;
                byte policyId = 0;
                try
                {
                    ForceMeRecovery(ForceMeOption.RESTART_AND_RESTORE);
                    // Sleeps for RESET_ME_DELAY after the recovery request, before any policy
                    // command is sent.
                    Thread.Sleep(RESET_ME_DELAY);
                    // get free policy Id
                    policyId = GetFreePolicyID();
                    // The flag is raised before SetPolicy is called. A policy that was set but
                    // failed the enabled check, or whose SetPolicy call threw, is therefore still
                    // passed to RemovePolicy in the finally block.
                    isPolicyAdded = true;

                    DomainPolicyPair testingDomainPolicyPair = new DomainPolicyPair(policyId,
                                         (byte)NodeManagerDomain.MemoryGlobalControl);

                    // The memory domain's MaxPowerThermalTime from its capabilities is passed into
                    // SetPolicy; the other numeric arguments are fixed values.
                    GetNodeManagerCapabilitiesResponse capabilities = GetCapabilities(NodeManagerDomain.MemoryGlobalControl);
                    SetPolicy(testingDomainPolicyPair, true,                            // enablePolicy
                                                        (byte)16,
                                                        (byte)0,
                                                        capabilities.MaxPowerThermalTime,
                                                        1000u,
                                                        (ushort)0,
                                                        (ushort)1,
                                                        PolicyAggressiveCPUPowerCorrectionMode.Disable,
                                                                                        // mode
                                                        PolicyStorageOption.PersistentAndNonVolatile,
                                                                                        // storageOption
                                                        1);
                    GetNodeManagerPolicyResponse resp = GetNodeManagerPolicy(testingDomainPolicyPair);
                    // Only the enabled state of the read-back policy is checked, not its other
                    // fields.
                    if (!resp.PolicyEnabled)
                    {
                        throw new ComplianceTestException("Policy not set correctly");
                    }
                    // After a successful removal the flag is cleared, so the finally block does
                    // not remove the same policy again. If RemovePolicy throws, the flag stays
                    // true and the finally block tries the removal once more.
                    RemovePolicy(testingDomainPolicyPair);
                    isPolicyAdded = false;
                    Result = TestResultType.Passed;
                    TestParamOut = "Test passed.";
                }
                catch (ComplianceTestException ex)
                {
                    Result = ex.TestResult;
                    TestParamOut = ex.Message;
                }
                catch
                {
                    Result = TestResultType.Failed;
                    TestParamOut = "Test internal error.";
                }
                finally
                {
                    try
                    {
                        if (isPolicyAdded)
                        {
                            RemovePolicy(new DomainPolicyPair(policyId,
                                                              (byte)NodeManagerDomain.MemoryGlobalControl));
                        }
                    }
                    catch
                    {
                        // A cleanup failure keeps the result from the try block and only appends a
                        // note to the message.
                        TestParamOut += " Problem with removing policy used in test";
                    }
                }
            }
        }
    }
}
