/*
 * Tests that the platform tool is launched during BIOS POST. The launch is requested for the next
 * restart, and the operator is asked to restart the platform and confirm once the OS responds. The
 * test then checks that every domain can return data. Declining the prompt fails the test as
 * interrupted.
 */
using Common;
using Common.Communication;
using Common.Communication.IPMI;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BELBERIA.ComplianceTests.Tests.PTU
{
    //NM PTU launchability test (BIOS initiated)
    public class LaunchPtuOnNextBoot : PtuTestTemplate
    {
        public LaunchPtuOnNextBoot()
        {
            Name = "NM PTU Launchability test (BIOS initiated)";
            TestNrName = "PTU_002";
            Descripiton = "To verify NM PTU launchability during BIOS POST";

            RequiredPlatformType = new List<ServerSegment>()
            {
                ServerSegment.EBG,
                ServerSegment.EP4P
            };
            RequiredFeatures = FWFeatures.NodeManager;
            Enable = true;
            Interactive = true;
            Mandatory = false;
            RequiredChannel = ChannelType.IPMI | ChannelType.K4NS;
            TestGroup = TestsGroup.PTU;

        }

        protected override void Run()
        {
            try
            {
                // This must come before the restart prompt so that the launch request is in place
                // when the platform boots.
                LunchPTUonNextRestart();

                // Any answer other than OK, including closing the dialog, stops the test before
                // the domain check.
                if (ShowMessage("Please restart your platform and wait for responding OS. Click ok after that", Name, true, true, default(System.Drawing.Point)) != DialogResult.OK)
                {
                    throw new ComplianceTestException("Test interrupted");
                }

                // Runs only after the operator confirms the reboot, so it checks data produced by
                // that boot.
                CheckAllDomainsAccessabilityToRetriveData(true);

                Result = TestResultType.Passed;
                TestParamOut = "PTU works properly";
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
        }
    }
}
