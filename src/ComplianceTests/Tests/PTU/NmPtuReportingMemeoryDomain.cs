/*
 * Specializes the PTU power-characterization template for memory. It supplies domain id 2 and a
 * power-draw check that passes only when the reported maximum draw is strictly greater than the
 * minimum.
 */
using System.Collections.Generic;
using Common;

namespace BELBERIA.ComplianceTests.Tests.PTU
{
    public class NmPtuReportingMemeoryDomain : NmPtuPowerReportingCharacterizationTemplate
    {
        public NmPtuReportingMemeoryDomain()
        {
            base.Name = "NM PTU reporting memory domain characterization test";
            base.TestNrName = "NM_PTU_006";
            base.Descripiton = "To verify NM PTU reporting functionality is operational";
            base.RequiredPlatformType = new List<ServerSegment>() { ServerSegment.Brickland, ServerSegment.Barlow, ServerSegment.GreatLakesPlus, ServerSegment.GreatLakes};
            base.RequiredFeatures = Common.Communication.FWFeatures.NM;
            base.Enable = true;
            base.Interactive = true;
            base.Mandatory = true;
            base.RequiredChannel = Common.Communication.ChannelType.IPMI;
            base.TestGroup = TestsGroup.PTU;
        }

        /// <summary>
        /// This override sets the domain id for the template to 2.
        /// </summary>
        protected override byte DomainID
        {
            get
            {
                // binary value 2 (Memory Domain Id)
                return 2;
            }
        }

        /// <summary>
        /// Checking power draws (min and max)
        /// </summary>
        protected override void CheckPowerDraws(Common.Communication.IPMI.GetNMPowerCharacterizationRangeResponse resp)
        {
            uint maxPowerDraw = resp.MaxPowerDraw;
            uint minPowerDraw = resp.MinPowerDraw;
            
            // Equal values also fail. For example, max = 40 and min = 40 is rejected, while max =
            // 41 and min = 40 passes.
            if (maxPowerDraw <= minPowerDraw)
            {
                Result = TestResultType.Failed;
                TestParamOut = "Maximum power draw value is incorrect";
                // Returns early so the Passed assignment below cannot overwrite the failure.
                return;
            }     

            Result = TestResultType.Passed;        
            TestParamOut = "Platform power draw is correct.";
        }
    }
}
