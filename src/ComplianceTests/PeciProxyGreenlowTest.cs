/*
 * Sends one Send Raw PECI request over the test channel and passes when the reply has OK status. A
 * missing or differently typed reply, or a non-OK status, ends the test through a
 * ComplianceTestException whose result and message are kept. Any other exception marks the test
 * failed as an internal error.
 */
using BELBERIA.ComplianceTests;
using Common.Communication;
using System;
using Common;
using System.Collections.Generic;
using Common.Communication.IPMI;

namespace BELBERIA.ComplianceTests
{
    public class PeciProxyGreenlowTest : ComplianceTest
    {
        public PeciProxyGreenlowTest()
        {
            Name = "PECI wire proxy Test";
            TestNrName = "PECI_003";
            Descripiton = "Verify PECI proxy through wire functionality";
            RequiredPlatformType = new List<ServerSegment>() { ServerSegment.ME95Sp_EP, ServerSegment.Grizzly_Pass};
            RequiredFeatures = FWFeatures.PECI;
            Enable = true;
            Interactive = true;
            Mandatory = false;
            RequiredChannel = ChannelType.IPMB;
            TestGroup = TestsGroup.PECI;
        }

        protected override void Run()
        {
            try
            {
                // Write and read lengths are both zero, so the request carries no PECI data and
                // asks for none back. The check rests only on the reply status.
                SendRawPeciRequest request = new SendRawPeciRequest()
                {
                    IntelManufacturerID = 343,
                    PECIClientAddress = 0x30,
                    PECICIfaceSelection = SendRawPeciRequest.PECIProxyInterfaces.SMB,
                    WriteLength = 0,
                    ReadLength = 0
                };

                // The as-cast yields null for a reply of another type, which the next check
                // reports the same way as no reply.
                SendRawPeciResponse response = Channel.SendRequest(request) as SendRawPeciResponse;

                if (response == null)
                {
                    throw new ComplianceTestException(String.Format("Cannot get response for {0} command",request.Name));
                }

                if(response.Status != IPMIResponseStatus.OK)
                {
                        // The completion code is printed as two uppercase hex digits; for example,
                        // a code of 10 appears as 0x0A.
                        throw new ComplianceTestException((string.Format("Wrong Send Raw Peci command status : 0x{0:X2}", response.CompCode)));
                }
                Result = TestResultType.Passed;
            }
            catch (ComplianceTestException ex)
            {
                Result = ex.TestResult;
                TestParamOut = ex.Message;
            }
            catch (Exception)
            {
                Result = TestResultType.Failed;
                TestParamOut = "Test internal error.";
            }
        }
    }
}
