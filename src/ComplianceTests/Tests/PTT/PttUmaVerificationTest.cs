/*
 * Compliance test that uses a diagnostic Get Version request to check that the firmware reports
 * the UMA state PTT needs. The constructor fills in the test's metadata. Run records either
 * Passed, or the result and message of the failure, in Result and TestParamOut.
 */
using System;
using System.Collections.Generic;
using Common;
using Common.Communication;
using Common.Communication.Diagnostic;

namespace BELBERIA.ComplianceTests.Tests.PTT
{
    public class PttUmaVerificationTest : ComplianceTest
    {
        public PttUmaVerificationTest()
        {
            Name = "UMA Verification Test";
            TestNrName = "PTT_001";
            Descripiton = "To verify that UMA has been enabled on the platform as UMA is required for PTT operations";
            RequiredPlatformType = new List<ServerSegment>() { ServerSegment.eagleStreamSpr, ServerSegment.eagleStreamRPL, ServerSegment.hedtPurley, ServerSegment.hedtSkylake };
            RequiredFeatures = FWFeatures.PTT;
            Enable = true;
            Interactive = false;
            RequiredChannel = ChannelType.Other; //either works
            Mandatory = true;
            TestGroup = TestsGroup.PTT;
        }

        protected override void Run()
        {
            try
            {
                GetVersionRequest getVerReq 
                        = new GetVersionRequest { Major = 1, Minor = 1 };
                GetVersionResponse getVerRes = (GetVersionResponse)Channel.SendRequest(getVerReq);

                if (getVerRes.Status != DiagnosticResponseStatus.Success)
                {
                    // Enum.GetName returns null for a status value with no enum member, so the
                    // completion code is shown in hex instead.
                    throw new ComplianceTestException(string.Format("Invalid status of Get Version response: {0}",
                        Enum.GetName(typeof(DiagnosticResponseStatus), getVerRes.Status) ?? getVerRes.CompCode.ToString("X")));
                }

                // Takes bits 8 to 6 of FWStatus: for FWStatus 0x40 this gives 1 and the test
                // passes, for 0x80 it gives 2 and the test fails.
                UInt32 pttUmaStatus = (getVerRes.FWStatus >> 6) & 0x7;

                if (pttUmaStatus != (UInt32)0x1)
                {
                    throw new ComplianceTestException(string.Format("Invalid UMA state (FW Status [8:6]): {0:X}", pttUmaStatus));

                }

                Result = TestResultType.Passed;

            }
            catch (ComplianceTestException exp)
            {
                Result = exp.TestResult;
                TestParamOut = exp.Message;
            }
            catch (Exception)
            {
                // Any other exception, including a failed cast of the response to
                // GetVersionResponse, counts as a failure with a generic message.
                Result = TestResultType.Failed;
                TestParamOut = "Test internal error.";
            }
        }
    }

}
