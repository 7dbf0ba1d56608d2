/*
 * Sends one raw PECI frame to CPU address 0x70 through the diagnostic channel. The test passes
 * when the reply status is Ok. The bytes read back are not inspected, so only the success of the
 * transaction is tested.
 */
using Common;
using Common.Communication;
using Common.Communication.Diagnostic;
using System.Collections.Generic;

namespace BELBERIA.ComplianceTests.Tests.CUPS
{
    public class InBandPECITest : ComplianceTest
    {
        public InBandPECITest()
        {
            Name = "In-Band PECI test";
            TestNrName = "CUPS_002";
            Descripiton = "Verify that PECI over DMI is functional";
            RequiredPlatformType = new List<ServerSegment> { ServerSegment.Segment5, ServerSegment.Segment6, ServerSegment.Segment4 };
            RequiredFeatures = FWFeatures.Basic;
            Enable = true;
            Interactive = false;
            Mandatory = true;
            RequiredChannel = ChannelType.DAL;
            TestGroup = TestsGroup.CUPS;
        }

        protected override void Run()
        {
            try
            {
                // The read and write lengths match the five-byte frame below. Changing FrameData
                // means keeping WriteLength in step with it.
                SendRAWPECIRequest request = new SendRAWPECIRequest()
                {
                    CpuID = 0x70,
                    ReadLength = 5,
                    WriteLength = 5,
                    FrameData = new byte[] { 0xA1, 0x00, 0x14, 0x00, 0x00 }
                };

                SendRAWPECIResponse response = MeDiag.Channel.SendRequest<SendRAWPECIRequest>(request) as SendRAWPECIResponse;
                // Only the diagnostic status decides the result. No check is made on the contents
                // of the response.
                if (response.Status == DiagnosticResponseStatus.Ok)
                {
                    Result = TestResultType.Passed;
                    TestParamOut = "PECI response successful";
                }
                else
                {
                    Result = TestResultType.Failed;
                    TestParamOut = "PECI response failed";
                }
            }
            catch (ComplianceTestException ex)
            {
                // The exception's own TestResult is used, so a thrown ComplianceTestException can
                // carry a result other than Failed.
                Result = ex.TestResult;
                TestParamOut = ex.Message;
            }
            catch (System.Exception)
            {
                Result = TestResultType.Failed;
                TestParamOut = "Test internal error.";
            }
        }
    }
}
