/*
 * Asks the firmware over IPMI to launch platform characterization, using request type 0x01 and the
 * Intel manufacturer ID. If the reply reports success, the test runs the inherited launchability
 * check. The byte sequences set in the constructor are left for that inherited check to use.
 */
using Common;
using Common.Communication;
using Common.Communication.IPMI;
using System;
using System.Collections.Generic;

namespace BELBERIA.ComplianceTests.Tests.PTU
{
    //NM PTU launchability test (BMC initiated)
    public class PtuLaunchabilityTestBmcInitated : PtuLaunchabilityTemplate
    {
        public PtuLaunchabilityTestBmcInitated()
        {
            Name = "NM PTU Launchability test (BMC initiated)";
            TestNrName = "NM_PTU_003";
            Descripiton = "To verify NM PTU launchability during BIOS POST";

            RequiredPlatformType = new List<ServerSegment>()
            {
                ServerSegment.SS_M,
                ServerSegment.SS_S,
                ServerSegment.MP_NB,
                ServerSegment.EP4P
            };
            RequiredFeatures = FWFeatures.NodeManager;
            Enable = true;
            Interactive = true;
            Mandatory = true;
            RequiredChannel = ChannelType.IPMI | ChannelType.K4NS;
            TestGroup = TestsGroup.PTU;

            // Two two-byte patterns are stored for the base template; this class never reads them
            // itself.
            MatchingSequences = new byte[][] { new byte[] {0x27,0x23},new byte[]{0x2f,0x23}};
        }
        
        protected override void Run()
        {
            try
            {

                var request = new NMPowerCharacterizationLaunchRequest

                {
                    CommandRequestType = 0x01,
                    IntelManufacturerID = Intel_ManufacturerID

                };

                // This is a direct cast, so a response of another type throws InvalidCastException
                // and ends up as an internal error.
                var response = (NMPowerCharacterizationLaunchResponse)Channel.SendRequest(request);
                if (response.Status != IPMIResponseStatus.Success)
                    throw new ComplianceTestException(string.Format("Platform Characterization Launch Request, response status: {0}", Enum.GetName(typeof(IPMIResponseStatus), response.Status)));

                // This is reached only after the launch request is accepted, so the launchability
                // check never runs against a rejected launch.
                ExecuteLaunchabilityTest();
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
