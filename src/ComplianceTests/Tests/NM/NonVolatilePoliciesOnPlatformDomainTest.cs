/*
 * Checks that a persistently stored Node Manager policy on the platform domain survives an AC
 * power cycle. It forces an ME restart, waits, sets a persistent policy on a free policy id, and
 * has the operator remove and restore AC power. It then reads the policy back and checks its
 * control flags. A finally block removes the policy whenever it was created.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Drawing;


using System.Threading;
using BELBERIA.CmdLine;

using Common;
using Common.Communication;
using Common.Communication.Diagnostic;
using Common.Communication.IPMI;
using Common.Communication.SvenFrames;

namespace BELBERIA.ComplianceTests.Tests.NM
{
    public class NonVolatilePoliciesOnPlatformDomainTest : NmTestTemplate
    {
        public NonVolatilePoliciesOnPlatformDomainTest()
        {
            Name = "Non-volatile Policies on Platform Domain";
            TestNrName = "NM_Policy_011";
            Descripiton = "";
            RequiredPlatformType = new List<ServerSegment> { ServerSegment.Segment5, ServerSegment.Segment6, ServerSegment.Segment8, ServerSegment.Segment9, ServerSegment.Segment4 };
            RequiredFeatures = FWFeatures.Basic;
            Enable = true;
            Interactive = true;
            Mandatory = false;
            RequiredChannel = ChannelType.DAL;
            TestGroup = TestsGroup.NM;
        }

        protected override void Run()
        {
            // Declared outside the try block so the finally block can see which policy to remove.
            byte policyId = 0;
            bool addPolicy = false;
            try
            {
                ForceMeRecovery(ForceMeOption.RESTART_AND_RESTORE);
                // Waits RESET_ME_DELAY after the forced recovery so the next commands are not sent
                // while the ME is restarting.
                System.Threading.Thread.Sleep(RESET_ME_DELAY);

                // A free id is chosen so the test does not overwrite a policy already on the
                // platform.
                policyId = GetFreePolicyID();
                DomainPolicyPair policyDomain = new DomainPolicyPair(policyId, (byte)NodeManagerDomain.PlatformDomain);

                // PolicyStorageOption.Persistent is what lets the policy survive the power cycle
                // tested below.
                SetPolicy(policyDomain, false, 18, 1, 2, 1000, 3, 1,
                    PolicyAggressiveCPUPowerCorrectionMode.None, PolicyStorageOption.Persistent, 1);
                // Set only after SetPolicy returns. If SetPolicy throws, the finally block does
                // not try to remove a policy that was never created.
                addPolicy = true;

                // Cancelling either dialog throws, but the policy is still removed in the finally
                // block.
                if (ShowMessage("Shutdown down system and remove AC power cord on DUT (device under test).",
                    this.Name, true, true, new Point()) != DialogResult.OK)
                {
                    throw new ComplianceTestException("Test interrupted");
                }

                if (ShowMessage("Plug back the AC and power on DUT (device under test).",
                    this.Name, true, true, new Point()) != DialogResult.OK)
                {
                    throw new ComplianceTestException("Test interrupted");
                }

                var response = GetNodeManagerPolicy(policyDomain);

                //Check if Policy persist
                if (response.PolicyEnabled || response.PerDomainPolicyControlEnabled != true || response.GlobalPolicyControlEnabled != true)
                {
                    throw new ComplianceTestException("Policy not set correctly");
                }

                Result = TestResultType.Passed;
                TestParamOut = "Test passed.";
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
                // Removal errors are caught so they cannot replace the result already set. They
                // only append a note to TestParamOut.
                try
                {
                    if (addPolicy == true)
                    {
                        RemovePolicy(new DomainPolicyPair(policyId, (byte)NodeManagerDomain.PlatformDomain));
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
