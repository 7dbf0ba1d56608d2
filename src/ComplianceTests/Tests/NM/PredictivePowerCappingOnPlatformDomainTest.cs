/*
 * Runs one scenario on the Platform domain: restart and restore the ME, wait, choose a free policy
 * ID and set an always-enforced policy with target limit 150 and the domain's maximum correction
 * time. The test passes once the policy is accepted. A policy it created is always removed in the
 * finally block, and a cleanup failure is appended to the output text.
 */
using System;
using System.Collections.Generic;
using System.Threading;


namespace BELBERIA.ComplianceTests.Tests.NM
{
    using Common;
    using Common.Communication;
    using Common.Communication.IPMI;

    public class PredictivePowerCappingOnPlatformDomainTest : NmTestTemplate
    {
        /// <summary>
        /// Sets the metadata the runner uses to select the test: supported segments, the NODE_MGR
        /// feature and the debug-features channel; it is interactive and not mandatory.
        /// </summary>
        public PredictivePowerCappingOnPlatformDomainTest()
        {
            this.Name = "Predictive Power Capping on Platform Domain";
            this.TestNrName = "NM_Policy_010";
            this.Descripiton = "";
            this.RequiredPlatformType = new List<ServerSegment>() 
            { 
                ServerSegment.HnM_WS, ServerSegment.HnM_CRB,
                ServerSegment.Multi_Node_Storage, ServerSegment.Cloud_Computing_Service,
                ServerSegment.Enterprise_Database_Service
            };
            this.RequiredFeatures = FWFeatures.NODE_MGR;
            this.Enable = true;
            this.Interactive = true;
            Mandatory = false;
            this.RequiredChannel = ChannelType.ChannelType_DebugFeatures; ;
            this.TestGroup = TestsGroup.NM;
        }

        protected override void Run()
        {
            // policyCreated turns true only after SetPolicy succeeds, so cleanup never tries to
            // remove a policy that was never created.
            byte policyID = 0;
            bool policyCreated = false;
            try
            {
                // Restart ME
                ForceMeRecovery(ForceMeOption.RESTART_AND_RESTORE);
                // Waits RESET_ME_DELAY (20 s) so the restarted ME has time to come back before the
                // next command.
                Thread.Sleep(RESET_ME_DELAY);

                policyID = GetFreePolicyID();

                // Set Policy ##1 with the following settings:
                // ##	PolicyID: a free PolicyID
                // ##	DomainID: Platform domain (x00b)
                // ##	PolicyTriggerType: No Policy Trigger: Always enforced (x00b)
                // ##	PolicyType: Predictive Power Capping (x10b)
                // ##	PolicyEnabled/Disabled: Yes (x001)
                // ##	AggressiveCPUPowerCorrection: PreventAggressiveCPUPowerCorrection (x00b)
                // ##	PolicyStorageOption: NonVolatile (x00b)
                // ##	PolicyExceptionActions: none (x00)
                // ##	PolicyTargetLimit = 150
                {
                    // Uses MaxCorrectionTime reported for Platform as the correction time, so the
                    // value is one the firmware accepts; trigger limit 0 and reporting period 100
                    // complete the call.
                    GetNodeManagerCapabilitiesResponse capabilities = GetCapabilities(NodeManagerDomain.Platform);
                    SetPolicy(new DomainPolicyPair(policyID, (byte)NodeManagerDomain.Platform), true, 0x10, 0x00, 150,
                        capabilities.MaxCorrectionTime, 0, 100);
                }

                policyCreated = true;

                // Passed is set only after every step above returned without throwing.
                Result = TestResultType.Passed;
                TestParamOut = "Test passed.";
            }
            catch (ComplianceTestException ex)
            {
                // A ComplianceTestException carries its own result, so a helper can report
                // something other than Failed.
                this.Result = ex.TestResult;
                TestParamOut = ex.Message;
            }
            catch (Exception)
            {
                // Any other exception is reported only as Failed with a generic message.
                Result = TestResultType.Failed;
                TestParamOut = "Test internal error.";
            }
            finally
            {
                // Cleanup has its own try so that a removal error cannot replace the result
                // already set; it only adds a note to TestParamOut.
                try
                {
                    if (policyCreated)
                    {
                        RemovePolicy(new DomainPolicyPair(policyID, (byte)NodeManagerDomain.Platform));
                    }
                }
                catch
                {
                    TestParamOut += " Problem with removing policy used in test";
                }
                
            }
        }
    }
}
