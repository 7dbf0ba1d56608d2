/*
 * Verifies that the BIOS has passed host configuration data to the ME by sending the same
 * PT-states request twice. The first request uses CPU domain 0 and requires real P-state and
 * T-state counts. The second uses domain 0x10 and requires more than two logical processors. In
 * both cases a value of 0xFF is treated as unavailable and fails the test.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Common.Communication;
using Common.Communication.IPMI;

namespace BELBERIA.ComplianceTests.Tests.NM
{
    public class NMBiosSupportTest : NmTestTemplate
    {       

        /// <summary>
        /// Constructor initializes test
        /// </summary>
        public NMBiosSupportTest()
        {
            this.Name = "Intel NM Bios support test";
            this.TestNrName = "NM_001";
            this.Descripiton = "Verify that BIOS provides ME with host configuration information";
            this.RequiredPlatformType = new List<Common.ServerSegment>() { Common.ServerSegment.Brickland, Common.ServerSegment.Barlow, Common.ServerSegment.GreatLakesPlus, Common.ServerSegment.GreatLakes, Common.ServerSegment.Romley, Common.ServerSegment.Wilson };
            this.RequiredFeatures = Common.Communication.FWFeatures.NM;
            this.Enable = true;
            this.Interactive = true;
            this.Mandatory = true;
            this.RequiredChannel = Common.Communication.ChannelType.IPMI;
            this.TestGroup = TestsGroup.NM;
        }


        protected override void Run()
        {           
            try
            {
                // The request is sent only after the operator confirms the system has booted;
                // cancelling aborts the test.
                if (ShowMessage("Wait for System Under Test to boot and then click OK", Name, true, true) != DialogResult.OK)
                {
                    throw new ComplianceTestException("Test interrupted");
                }
                // The same request object is sent again below, with only DomainID changed.
                GetNumberPTStatesRequest ptStateRequest = new GetNumberPTStatesRequest();
                ptStateRequest.IntelManufacturerID = Intel_ManufacturerID;
                ptStateRequest.DomainID = 0x0; // CPU Domain
                GetNumberPTStatesResponse ptStateResponse = (GetNumberPTStatesResponse)Channel.SendRequest(ptStateRequest);

                // The 0xFF check comes first so that an unavailable value gets its own message
                // instead of the count message.
                if (ptStateResponse.TStates == 0xFF || ptStateResponse.PStates == 0xFF)
                {
                    throw new ComplianceTestException("P-State/T-State value is unavailable");
                }
                // Each count must be at least 2. For example, PStates = 1 with TStates = 8 fails
                // here.
                if (ptStateResponse.TStates <= 1 || ptStateResponse.PStates <= 1)
                {
                    throw new ComplianceTestException(String.Format("P-States equals {0}, T-States equals {1}.", ptStateResponse.PStates, ptStateResponse.TStates));
                }

                ptStateRequest.DomainID = 0x10; // power capabilities in CPU Domain
                ptStateResponse = (GetNumberPTStatesResponse)Channel.SendRequest(ptStateRequest);
                if (ptStateResponse.NumberOfLogicalProcessors == 0xFF)
                {
                    throw new ComplianceTestException("Maximum value of allowed processors is unavailable");
                }

                // The processor count must be at least 3. A reported value of 2 fails, and 3
                // passes.
                if (ptStateResponse.NumberOfLogicalProcessors <= 2)
                {
                    throw new ComplianceTestException(String.Format("Proc Cores Number equlas {0}.", ptStateResponse.NumberOfLogicalProcessors));
                }

                Result = TestResultType.Passed;

            }
            catch (Exception e)
            {
                Result = TestResultType.Failed;
                TestParamOut += e.Message;
            }
        }
        
    }
}
