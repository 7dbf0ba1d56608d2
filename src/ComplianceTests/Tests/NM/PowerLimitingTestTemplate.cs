/*
 * Provides the shared power limiting routine for Node Manager domain tests. PowerLimitingTest
 * starts one or more external load apps for the domain and reads a baseline power value. It then
 * enables global and domain control, sets a policy at 80% of a reference value, waits one second
 * and checks the measured power. Two flags record how far setup got, so the finally block removes
 * the policy only if one was set and ends the load only if it was started.
 */
using System;
using System.Threading;

using Common;
using Common.Communication;
using Common.Communication.IPMI;

namespace BELBERIA.ComplianceTests.Tests.NM
{
    public abstract class PowerLimitingTestTemplate : NmTestTemplate
    {
        /// <summary>
        /// The same ID is used by SetPolicy and by RemovePolicy in the finally block, so cleanup
        /// targets the policy this test created.
        /// </summary>
        private const byte POLICY_ID = 0x95;

        protected void PowerLimitingTest(NodeManagerDomain nmDomain)
        {
            bool policyTaken = false;
            bool loadWasStarted = false;
            try
            {
                // Platform and any domain not listed start both the CPU and the memory load.
                switch (nmDomain)
                {
                    case NodeManagerDomain.Hpio:
                        RunExternalApp(ExternalParameters.HPIO_POWER_LOAD);
                        break;
                    case NodeManagerDomain.Cpu:
                        RunExternalApp(ExternalParameters.CPU_POWER_LOAD);
                        break;
                    case NodeManagerDomain.Memory:
                        RunExternalApp(ExternalParameters.MEMORY_POWER_LOAD);
                        break;
                    case NodeManagerDomain.Platform:
                    default:
                        RunExternalApp(ExternalParameters.CPU_POWER_LOAD);
                        RunExternalApp(ExternalParameters.MEMORY_POWER_LOAD);
                        break;
                }
                // This is set only after every RunExternalApp call returns, so a failure while
                // starting the load skips MakeSureLoadHasEnded.
                loadWasStarted = true;

                GetNodeManagerCapabilitiesResponse capability = GetCapabilities(nmDomain);
                PowerStats stats = GetNodeManagerPowerStatsForDomain(nmDomain, 0x0001);
                SetControlEnabled(true);
                SetDomainControlEnabled(nmDomain, true);

                ushort policyLimit;
                // Cpu takes 80% of capability.MaxPowerThermalTime; every other domain takes 80% of
                // the baseline reading. The result is cast to ushort, so a baseline of 250 gives a
                // limit of 200.
                switch (nmDomain)
                {
                    case NodeManagerDomain.Cpu:
                        policyLimit = (ushort)(capability.MaxPowerThermalTime * 0.8);
                        break;
                    case NodeManagerDomain.Hpio:
                        policyLimit = (ushort)(stats.CurrentValue * 0.8);
                        break;
                    case NodeManagerDomain.Memory:
                    default:
                        policyLimit = (ushort)(stats.CurrentValue * 0.8);
                        break;
                }

                SetPolicy(new DomainPolicyPair(POLICY_ID, (byte)nmDomain), policyLimit, (ushort)capability.MinCorrectionTime);
                // This is set only after SetPolicy returns, so a failed SetPolicy leaves nothing
                // for the finally block to remove.
                policyTaken = true;

                // One second is allowed for the policy to take effect before power is read again.
                Thread.Sleep(1000);
                var statsAfterPolicy = ReadNodeManagerPowerStatsForDomain(nmDomain);
                if (nmDomain != NodeManagerDomain.Hpio)
                {
                    // This is the deviation from the limit as a percentage. For a limit of 200, a
                    // reading of 209 gives about 4.5 and passes, while 212 gives about 6 and
                    // fails.
                    var result = (Math.Abs(policyLimit - statsAfterPolicy.CurrentValue) * 100) / (policyLimit);
                    if (result > 5)
                    {
                        throw new ComplianceTestException(String.Format("Policy does not limit correctly actual power value is {0} but it should be {1}.", statsAfterPolicy.CurrentValue, policyLimit));
                    }
                }
                else
                {
                    // For HPIO, the reading only has to fall to 90% of the baseline or below, not
                    // near the limit. A baseline of 250 needs a reading of 225 or less.
                    if (statsAfterPolicy.CurrentValue > stats.CurrentValue * 0.9)
                    {
                        throw new ComplianceTestException(String.Format("Policy does not limit correctly actual power value is {0} but it should be less than {1}.", statsAfterPolicy.CurrentValue, stats.CurrentValue * 0.9));
                    }
                    var cmd = new EnableDisableNodeManagerPolicyControlRequest
                    {
                        IntelManufacturerID = Intel_ManufacturerID,
                        PolicyEnabledDisabled = 0x02,
                        DomainID = (byte)nmDomain,
                        PolicyID = 0x00,
                    };

                    var responsePolicyRemove = (EnableDisableNodeManagerPolicyControlResponse)Channel.SendRequest(cmd);
                    // Any nonzero status is treated as a failure to disable the domain policy.
                    if (responsePolicyRemove.Status != 0)
                    {
                        throw new ComplianceTestException("Couldn't disable NM policy for HPIO domain");
                    }

                    Thread.Sleep(1000);
                    var statsAfterRemoval = ReadNodeManagerPowerStatsForDomain(nmDomain);
                    // After removal, power must return to within 5% of the baseline. The int casts
                    // keep the difference signed before Math.Abs. A baseline of 250 and a reading
                    // of 240 give 10*100/250 = 4, which passes.
                    var resultAfterRemoval = (Math.Abs((int)(stats.CurrentValue - statsAfterRemoval.CurrentValue)) * 100) / (int)stats.CurrentValue;
                    if (resultAfterRemoval > 5)
                    {
                        throw new ComplianceTestException(String.Format("Policy does not limit correctly actual power value is {0} but it should be {1}.", statsAfterRemoval.CurrentValue, stats.CurrentValue));
                    }
                }

                Result = TestResultType.Passed;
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
                    // Cleanup runs on every path. It disables domain control before global control
                    // and only then removes the policy. If any step throws, a note is appended to
                    // TestParamOut and the result is left unchanged.
                    SetDomainControlEnabled(nmDomain, false);
                    SetControlEnabled(false);
                    
                    if (policyTaken)
                    {
                        RemovePolicy(new DomainPolicyPair(POLICY_ID, (byte)nmDomain));
                    }
                }
                catch
                {
                    TestParamOut += " Problem with removing policy used in test";
                }

                if (loadWasStarted)
                {
                    // This call is outside the inner try, so an exception here leaves the method.
                    MakeSureLoadHasEnded();
                }
            }
        }
    }
}
