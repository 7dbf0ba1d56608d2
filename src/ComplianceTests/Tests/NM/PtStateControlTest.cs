/*
 * Checks that a changed P-state/T-state limit, set through the node manager, reads back unchanged.
 * After the operator restarts the platform, the template's Initialize stores the current limits.
 * The test then writes a pair that differs from them, waits half a second and compares the pair it
 * reads back with the pair it wrote. The stored limits are restored in the finally block once
 * Initialize has succeeded. Exceptions of every kind end as a failed result.
 */
using System;
using System.Threading;
using Common;
using Common.Communication;

namespace BELBERIA.ComplianceTests.Tests.NM
{
    public class PtStateControlTest : PtStateTestTemplate
    {
        public PtStateControlTest()
        {
            Name = "P/T State Limit Control";
            TestNrName = "NM_007";
            Descripiton = "Verify that P-State/T-State limit change requests are correctly handled by OSPM";

            RequiredPlatformType = new System.Collections.Generic.List<Common.ServerSegment> { 
                                                                ServerSegment.WS,
                                                                ServerSegment.WS_DP,
                                                                ServerSegment.WS_MP,
                                                                ServerSegment.CB,
                                                                ServerSegment.DCS,
                                                                ServerSegment.DCS_DP
                                                                };
            RequiredFeatures = FWFeatures.IPMI_DCMI_CAPABILITIES;
            Enable = true;
            Interactive = true; // restart platform
            Mandatory = false;
            RequiredChannel = ChannelType.RMCPP | ChannelType.IPMB;
            TestGroup = TestsGroup.NM;        
        }

        protected override void Run()
        {
            try
            {
                // Guards the restore: if Initialize throws, there are no initial values to write
                // back.
                bool initialized = false;
                try
                {
                    if (ShowMessage("Please restart your platform and wait for responding OS. Click ok after that", Name, true, true) != System.Windows.Forms.DialogResult.OK)
                    {
                        throw new ComplianceTestException("Test interrupted");
                    }

                    Initialize(ControlKnob.PTStates);
                    initialized = true;
                    // Each value is 1 when the stored one is 0 and 0 otherwise, so the request
                    // always asks for a change; an initial P of 0 and T of 3 gives a request of 1
                    // and 0.
                    byte pStateOrCores = DifferentPState;
                    byte tStateOrPackage = DifferentTState;
                    SetMaxCpuPTState(pStateOrCores, tStateOrPackage);
                    // Gives the firmware 500 ms before the limits are read back.
                    System.Threading.Thread.Sleep(500);
                    byte p, t;
                    GetMaxCpuPTState(out p, out t);
                    // If either value differs from the request, the test fails; the message puts
                    // each read-back value next to the requested one.
                    if ((p != pStateOrCores) || (t != tStateOrPackage))
                    {
                        Result = TestResultType.Failed;
                        TestParamOut += string.Format("Faild to set P-State ({0} != {1}) or T-State ({2} != {3})", p, pStateOrCores, t, tStateOrPackage);
                    }
                    else Result = TestResultType.Passed;
                }
                catch (ComplianceTestException ex)
                {
                    // Failures from Initialize, the set or the get land here, so the restore in
                    // the finally block still runs after them.
                    Result = TestResultType.Failed;
                    TestParamOut += ex.Message;
                }
                finally
                {
                    // Restore runs whenever the initial values were read, whatever the outcome.
                    if (initialized)
                    {
                        RestoreInitialPTState();
                    }
                }
            }
            catch (ComplianceTestException ex)
            {
                // Channel and other errors of the test and of the restore end here.
                Result = TestResultType.Failed;
                TestParamOut += ex.Message;
            }
            catch (CommChannelException ex)
            {
                Result = TestResultType.Failed;
                TestParamOut += ex.Message;
            }
            catch (Exception)
            {
                Result = TestResultType.Failed;
                // Unlike the other handlers, this one replaces TestParamOut instead of appending
                // to it.
                TestParamOut = "Test internal error.";
            }
        }
    }
}
