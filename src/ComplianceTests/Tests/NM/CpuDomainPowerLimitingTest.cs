/*
 * Runs the shared power-limiting procedure of PowerLimitingTestTemplate against the CPU subsystem
 * global domain. The constructor sets the usual selection properties and also names the external
 * parameter the test needs.
 */
using Common;
using Common.Communication;
using Common.Communication.IPMI;

namespace BELBERIA.ComplianceTests.Tests.NM
{
    public class CpuDomainPowerLimitingTest : PowerLimitingTestTemplate
    {
        public CpuDomainPowerLimitingTest()
        {
            Name = "NM CPU domain power limiting test";
            TestNrName = "NM_010";
            Descripiton = "Verify that power limiting is working correctly in CPU power domain";
            RequiredPlatformType = new System.Collections.Generic.List<ServerSegment>
            {
                ServerSegment.Blade_DualSocket2U, ServerSegment.Stacked_Server
            };
            RequiredFeatures = FWFeatures.NM;
            Enable = true;
            Interactive = true;
            Mandatory = true;
            RequiredChannel = ChannelType.HECI;
            TestGroup = TestsGroup.NM;

            // CPU_POWER_LOAD is set here and nowhere else in this class. Run only passes the
            // domain.
            ExternalParam = ExternalParameters.CPU_POWER_LOAD;
        }

        protected override void Run()
        {
            PowerLimitingTest(NodeManagerDomain.CPUSubsystemGlobalDomain); 
        }
    }
}
