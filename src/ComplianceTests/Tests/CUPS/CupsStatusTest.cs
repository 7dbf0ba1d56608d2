/*
 * Checks that CUPS is switched on by reading the CUPS configuration and then the CUPS
 * capabilities. The capabilities query is sent only when the configuration reports CUPS enabled.
 * The test passes only when that reply has OK status and CUPSCapabilities equals 1; otherwise it
 * fails with "CUPS are disabled."
 */
using Common.Communication;
using Common.Communication.IPMI;
using BELBERIA.ComplianceTests;
using Common;
using System.Collections.Generic;

namespace BELBERIA.ComplianceTests.Tests.CUPS
{
    public class CupsStatusTest : ComplianceTest
    {

        public CupsStatusTest()
        {
            Name = "CUPS feature enablement verification test"; //fixed values!!!
            TestNrName = "CUPS_001";
            Descripiton = "Verify CUPS feature is enabled in Intel NM/SiEn";
            RequiredPlatformType = new List<ServerSegment>() { ServerSegment.ME95Xe_EP, ServerSegment.Intel_ME10, ServerSegment.MerlinFalls };
            RequiredFeatures = FWFeatures.NM;
            Enable = true;
            Interactive = false;
            Mandatory = true;
            RequiredChannel = ChannelType.IPMB;
            TestGroup = TestsGroup.CUPS;
        }

        protected override void Run()
        {
            try
            {
                var req = new GetCUPSConfigurationRequest { IntelManufacturerID = 343 };
                // The direct cast throws on a reply of another type; the catch below ends the test
                // as failed.
                var resp = (GetCUPSConfigurationResponse)MeDiag.Channel.SendRequest(req);


                // A null reply fails the same way as a disabled one, and the early return skips
                // the capabilities query.
                if (resp == null || !resp.EnabledStatus)
                {
                    Result = TestResultType.Failed;
                    TestParamOut = "CUPS are disabled.";
                    return;
                }

                var capReq = new GetCUPSCapabilitiesRequest { IntelManufacturerID = 343 };
                var capResp = (GetCUPSCapabilitiesResponse)MeDiag.Channel.SendRequest(capReq);

                // The value must be exactly 1, so a reply with OK status carrying 0 or any other
                // value still fails.
                if (capResp.Status == IPMIResponseStatus.OK && capResp.CUPSCapabilities == 1)
                {
                    Result = TestResultType.Passed;
                    TestParamOut = "CUPS are enabled.";
                }
                else
                {
                    Result = TestResultType.Failed;
                    TestParamOut = "CUPS are disabled.";               
                }
            }
            catch (ComplianceTestException ex)
            {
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
