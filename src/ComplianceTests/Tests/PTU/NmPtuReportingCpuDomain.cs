/*
 * Reuses the inherited power reporting characterization test and fixes it to the CPU domain. The
 * constructor sets the test metadata and platform requirements, and the DomainID override supplies
 * the domain.
 */
using Common;
using Common.Communication;
using Common.Communication.IPMI;
using System.Collections.Generic;

namespace BELBERIA.ComplianceTests.Tests.PTU
{
    //NM PTU Power Reporting: CPU domain characterization 
    public class NmPtuReportingCpuDomain : NmPtuPowerReportingCharacterizationTemplate
    {
        public NmPtuReportingCpuDomain()
        {
            Name = "NM PTU reporting CPU domain characterization test";
            TestNrName = "NM_PTU_005";
            Descripiton = "To verify NM PTU reporting functionality is operational";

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

        }

        /// <summary>
        /// Returns the CPU member of NodeManagerDomain converted to its byte value, which is the
        /// only behavior this class adds to its base.
        /// </summary>
        protected override byte DomainID
        {
            get { return (byte)NodeManagerDomain.CPU; }
        }
    }
}
