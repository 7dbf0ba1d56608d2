/*
 * Interactive IPMI test. The user confirms that the platform is in S0. The test then sends Get
 * Device ID over the SMBus-direct channel and passes only on a good response. A cancelled dialog,
 * a bad status, a timeout and any other exception each become a failed or exception-defined result
 * with an output message.
 */
using System;
using System.Collections.Generic;
using Common;
using Common.Communication;
using Common.Communication.Diagnostic;
using System.Windows.Forms;
using Common.Communication.IPMI;

namespace BELBERIA.ComplianceTests.Tests.SiEn
{
    public class IpmiCommunicatonVerification : ComplianceTest
    {
        public IpmiCommunicatonVerification()
            : base()
        {
            Name = "IPMI communication verification using the simple IPMI command";
            TestNrName = "IPMI_001";
            Descripiton = "Verify whether Intel ME FW and BMC can successfully communicate";

            RequiredPlatformType = new List<ServerSegment>()
            {
                ServerSegment.e2Plus,
                ServerSegment.EP,
                ServerSegment.eP,
                ServerSegment.ePSD
            };

            Enable = true;
            // Interactive is true because Run asks the user for confirmation before sending.
            Interactive = true;
            Mandatory = true;

            RequiredChannel = ChannelType.SMBUS_DIRECT;
            TestGroup = TestsGroup.SIEN;
        }

        protected override void Run()
        {
            try
            {
                GetDeviceIdRequest request = new GetDeviceIdRequest();
                // The request is built before the prompt but only sent after OK.
                if (ShowMessage("Boot platform to S0 power state and click OK button", Name) != DialogResult.OK)
                {
                    ComplianceTestLogger.Logger.LogError("Test interrupted");
                    throw new ComplianceTestException("Test interrupted");
                }
                // Sends through MeDiag.Channel.
                GetDeviceIdResponse response = (GetDeviceIdResponse)MeDiag.Channel.SendRequest(request);
                // Any status other than GoodResponse fails, and the status is put in the message.
                if (response.Status != IPMIResponseStatus.GoodResponse)
                    throw new ComplianceTestException(string.Format("Sending Get Device ID failed, response status {0}", response.Status));
                Result = TestResultType.Passed;
            }
            catch (ComplianceTestException ex)
            {
                Result = ex.TestResult;
                TestParamOut = ex.Message;
            }
            catch (Common.Communication.TimeoutException ex)
            {
                Result = TestResultType.Failed;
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
