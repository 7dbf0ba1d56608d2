/*
 * Checks that a change to the logical-processor limit takes effect. After the operator restarts
 * the platform, the inherited template records the initial state for the logical-processor control
 * knob. The test then sets the limit to the template's DifferentNrCores value, waits, reads the
 * limit back and compares the two. The initialized flag makes sure the initial state is restored
 * only when it was actually captured.
 */
using Common.Communication;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace BELBERIA.ComplianceTests.Tests.NM
{
    public class CPUCoreAllocTest : PtStateTestTemplate
    {
        public CPUCoreAllocTest()
        {
            Name = "Dynamic CPU Core Allocation Control";
            TestNrName = "NM_008";
            Descripiton = "Verify that CPU core allocation change requests are correctly handled by OSPM";
            RequiredPlatformType = new List<Common.ServerSegment>() { Common.ServerSegment.Brickland, Common.ServerSegment.Barlow, Common.ServerSegment.GreatLakesPlus, Common.ServerSegment.GreatLakes, Common.ServerSegment.Romley, Common.ServerSegment.Wilson };
            RequiredFeatures = Common.Communication.FWFeatures.NM;
            Enable = true;
            Interactive = true;
            Mandatory = false;
            RequiredChannel = ChannelType.IPMI;
            TestGroup = TestsGroup.NM;
        }

        protected override void Run()
        {
            // Stays false if the dialog is cancelled or Initialize throws, so the finally block
            // skips the restore in those cases.
            bool initialized = false;
            try
            {
                DialogResult DlgResult = ShowMessage("Please restart your platform and wait for responding OS. Click ok after that", Name, true, true);

                if (DlgResult != DialogResult.OK)
                {
                    throw new ComplianceTestException("Test interrupted");
                }

                Initialize(ControlKnob.LogicalProcessors);
                initialized = true;

                // The target core count comes from the template and is compared exactly with the
                // value read back below.
                byte maxCores = DifferentNrCores;

                SetMaxCpuPTState(maxCores, 0);

                // Waits three seconds so the new limit can be applied before it is read back.
                Thread.Sleep(3000);

                byte currentCores, notused;
                // Only the first output is checked; the second is ignored.
                GetMaxCpuPTState(out currentCores, out notused);

                if (currentCores != maxCores)
                {
                    throw new ComplianceTestException(String.Format("Faild to set Cores ({0} != {1})", currentCores, maxCores));
                }

                Result = TestResultType.Passed;
            }
            catch (ComplianceTestException e)
            {
                // Both known exception types always mark the test Failed. Their messages are
                // appended to TestParamOut, not written over it.
                Result = TestResultType.Failed;
                TestParamOut += e.Message;
            }
            catch (CommChannelException e)
            {
                Result = TestResultType.Failed;
                TestParamOut += e.Message;
            }
            catch (Exception)
            {
                Result = TestResultType.Failed;
                TestParamOut = "Test internal error.";
            }
            finally
            {
                // Runs on every path once the initial values were read, so the platform does not
                // keep the altered limit.
                if (initialized)
                {
                    RestoreInitialPTState();
                }
            }
        }
    }
}
