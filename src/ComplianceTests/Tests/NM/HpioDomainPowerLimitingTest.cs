/*
 * Runs the NM_012 power limiting check for the HPIO domain on server platforms over the IPMI KCS
 * channel. The constructor only sets selection metadata and the external load parameter. Run
 * passes the Hpio domain to the shared PowerLimitingTest, which starts the load, applies a policy
 * and checks its effect.
 */
using System.Collections.Generic;

using Common;
using Common.Communication;
using Common.Communication.IPMI;

namespace BELBERIA.ComplianceTests.Tests.NM
{
    public class HpioDomainPowerLimitingTest : PowerLimitingTestTemplate
    {
        public HpioDomainPowerLimitingTest()
        {
            Name = "NM HPIO domain power limiting test";
            TestNrName = "NM_012";
            Descripiton = "Verify that power limiting is working correctly in HPIO power domain if it is supported";
            RequiredPlatformType = new List<ServerSegment>() { ServerSegment.Server };
            RequiredFeatures = FWFeatures.NM_General_Monitor_2;
            Enable = true;
            Interactive = true;
            Mandatory = true;
            RequiredChannel = ChannelType.IPMI_KCS;
            TestGroup = TestsGroup.NM;
            ExternalParam = ExternalParameters.HPIO_POWER_LOAD;
        }

        protected override void Run()
        {
            PowerLimitingTest(NodeManagerDomain.Hpio);
        }    
    }
}
