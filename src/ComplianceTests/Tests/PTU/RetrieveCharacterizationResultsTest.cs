/*
 * Runs the inherited check that every domain can return characterization data, passing false as
 * its flag. The test is marked Passed only if that call returns without throwing.
 */
using BELBERIA;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BELBERIA.ComplianceTests.Tests.PTU
{
    public class RetrieveCharacterizationResultsTest : PtuTestTemplate
    {
        public RetrieveCharacterizationResultsTest()
        {
            Name = "NM PTU Manufacturer and BIOS Opt-in test";
            TestNrName = "PTU_001";
            Descripiton = "To verify NM PTU is manufacturer opted-in in the flash image built by FITC and BIOS opted-in for BIOS support";
            RequiredPlatformType = new List<Common.ServerSegment> { Common.ServerSegment.Wilson };
            RequiredFeatures = Common.Communication.FWFeatures.NM;
            Enable = true;
            Interactive = true;
            Mandatory = false;
            RequiredChannel = Common.Communication.ChannelType.IPMI;
            TestGroup = TestsGroup.PTU;
        }

        protected override void Run()
        {
            try
            {
                // Any failure must surface as an exception, because a normal return is treated as
                // success.
                CheckAllDomainsAccessabilityToRetriveData(false);

                Result = TestResultType.Passed;
            }
            catch (ComplianceTestException e)
            {
                // A ComplianceTestException keeps its own result and message. Any other exception
                // becomes a generic internal error.
                Result = e.TestResult;
                TestParamOut = e.Message;
            }
            catch (Exception)
            {
                Result = TestResultType.Failed;
                TestParamOut = "Test internal error.";
            }
        }

    }
}
