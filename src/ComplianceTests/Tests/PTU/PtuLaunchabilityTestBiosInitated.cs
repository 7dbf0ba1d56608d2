/*
 * Declares the BIOS-initiated PTU launchability test, setting its name, platforms, channels, group
 * and the two byte sequences in MatchingSequences. Run hands everything to
 * ExecuteLaunchabilityTest from PtuLaunchabilityTemplate, which uses these settings.
 */
using System.Collections.Generic;
using Common;
using Common.Communication;


namespace BELBERIA.ComplianceTests.Tests.PTU
{
    public class PtuLaunchabilityTestBiosInitated : PtuLaunchabilityTemplate
    {
        public PtuLaunchabilityTestBiosInitated()
        {
            Name = "NM PTU Launchability test (BIOS initiated)";
            TestNrName = "NM_PTU_002";
            Descripiton = "To verify NM PTU launchability during BIOS POST";
            RequiredPlatformType = new List<ServerSegment> { ServerSegment.WS, ServerSegment.DP, ServerSegment.MP, ServerSegment.MPEC };
            RequiredFeatures = FWFeatures.NODE_MANAGER;
            Enable = true;
            Interactive = true;
            Mandatory = false;
            RequiredChannel = ChannelType.SMBUS | ChannelType.RMCPP | ChannelType.IPMB;
            TestGroup = TestsGroup.PTU;
            MatchingSequences = new byte[][] { new byte[] { 0x2B, 0x23 }, new byte[] { 0x2F, 0x23 } };
        }

        protected override void Run()
        {
            ExecuteLaunchabilityTest();
        }
    }
}
