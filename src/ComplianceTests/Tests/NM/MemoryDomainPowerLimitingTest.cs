/*
 * Runs the shared power-limiting test from PowerLimitingTestTemplate on the memory power domain.
 * It declares only the memory load parameter and applies to two server segments.
 */
using System;
using System.Collections.Generic;
using Common;
using Common.Communication;
using Common.Communication.Diagnostic;
using Common.Communication.IPMI;
using Common.Communication.SvenFrames;

namespace BELBERIA.ComplianceTests.Tests.NM
{
    public class MemoryDomainPowerLimitingTest : PowerLimitingTestTemplate
    {
        public MemoryDomainPowerLimitingTest()
        {
            Name = "NM memory domain power limiting test";
            TestNrName = "NM_011";
            Descripiton = "Verify that power limiting is working correctly in Memory power domain";
            RequiredPlatformType = new List<ServerSegment> { ServerSegment.Segment5, ServerSegment.Segment6 };
            RequiredFeatures = FWFeatures.Basic;
            Enable = true;
            Interactive = true;
            Mandatory = true;
            RequiredChannel = ChannelType.DAL;
            TestGroup = TestsGroup.NM;
            // Unlike the platform-domain variant, only the memory load parameter is declared.
            ExternalParam = ExternalParameters.MEMORY_POWER_LOAD;
        }

        protected override void Run()
        {
            PowerLimitingTest(NodeManagerDomain.MemoryDomain);
        }
    }
}
