/*
 * Sends Get PTT Version with the manufacturer id and requires both an Ok status and a version
 * value of 1. Each failure is thrown as a ComplianceTestException whose message ends up in
 * TestParamOut, and any other exception is reported as an internal error.
 */
using System;
using System.Collections.Generic;
using Common;
using Common.Communication;
using Common.Communication.IPMI;

namespace BELBERIA.ComplianceTests.Tests.PTT
{
    public class PttVersionTest : ComplianceTest
    {
        public PttVersionTest()
        {
            Name = "OOB PTT Communication Test – verify PTT version is valid";
            TestNrName = "PTT_004";
            Descripiton = "To verify that the SPS FW integration with PTT is successful in order to communicate OOB with PTT and verify that PTT version is the valid version";
            RequiredPlatformType = new List<ServerSegment> { ServerSegment.Segment4, ServerSegment.Segment5, ServerSegment.Segment6, ServerSegment.Segment7 };
            RequiredFeatures = FWFeatures.PTT;
            Enable = true;
            Interactive = false;
            RequiredChannel = ChannelType.DAL;
            Mandatory = true;
            TestGroup = TestsGroup.PTT;
        }

        protected override void Run()
        {
            try
            {
                var request = new GetPttVersion
                {
                    IntelManufacturerID = 343
                };

                var response = Channel.SendRequest<GetPttVersion>(request) as GetPttVersionResponse;

                if (response.Status != IPMIResponseStatus.Ok)
                {
                    // Uses the status member name when one exists, otherwise the completion code
                    // in hex.
                    throw new ComplianceTestException(
                        string.Format(
                            "Invalid status of Get PTT Version response: {0}",
                            System.Enum.GetName(typeof(IPMIResponseStatus), response.Status) ?? response.CompCode.ToString("X")
                        )
                    );
                }

                // Check PTT version: 1.0 = 1
                if (response.PttVersion != 1)
                {
                    // The reported version is shown in hex. For example, 2 gives "Invalid PTT
                    // Version: 2".
                    throw new ComplianceTestException(string.Format("Invalid PTT Version: {0:X}", response.PttVersion));
                }

                // On success TestParamOut is not set here, so it keeps whatever value it already
                // had.
                Result = TestResultType.Passed;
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
