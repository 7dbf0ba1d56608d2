/*
 * Runs the shared power-limiting test from PowerLimitingTestTemplate on the platform power domain.
 * This class only sets the metadata for that run: test id, segments, interactivity and the
 * external load parameters it needs.
 */
using System.Collections.Generic;
using Common;
using Common.Communication;
using Common.Communication.Diagnostic;
using Common.Communication.IPMI;
using Common.Communication.SvenFrames;

namespace BELBERIA.ComplianceTests.Tests.NM
{
    public class EntirePlatformPowerLimitingTest : PowerLimitingTestTemplate
    {
        public EntirePlatformPowerLimitingTest()
        {
            Name = "NM platform power limiting test";
            TestNrName = "NM_009";
            Descripiton = "Verify that power limiting is working correctly in platform power domain";
            RequiredPlatformType = new List<ServerSegment> { ServerSegment.Segment5, ServerSegment.Segment6, ServerSegment.Segment7, ServerSegment.Segment9, ServerSegment.Segment4 };
            RequiredFeatures = FWFeatures.Basic;
            Enable = true;
            Interactive = true;
            Mandatory = true;
            RequiredChannel = ChannelType.DAL;
            TestGroup = TestsGroup.NM;
            // The flags are combined with bitwise OR, so both CPU and memory load parameters are
            // declared for this domain.
            ExternalParam = ExternalParameters.CPU_POWER_LOAD | ExternalParameters.MEMORY_POWER_LOAD;
        }

        protected override void Run()
        {
            // All of the work and the setting of the result happen in the template method. Only
            // the domain argument distinguishes this test.
            PowerLimitingTest(NodeManagerDomain.PlatformDomain);
        }
    }
}
