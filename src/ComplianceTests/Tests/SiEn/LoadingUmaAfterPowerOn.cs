/*
 * Interactive UMA-loading test over the MCTP bus-owner channel. The user takes the platform
 * through AC off and AC on, and the test waits three seconds before a first Get Version. Byte 1 of
 * FWStatus must be 1 or 3. After the user waits for DID, a second Get Version must show 0x45 in
 * the low byte and 2 in byte 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Common.Communication;
using Common.Communication.Diagnostic;
using System.Threading;
using IgnitionDiagnostics;
using System.Windows.Forms;

namespace BELBERIA.ComplianceTests.Tests.SiEn
{
    public class LoadingUmaAfterPowerOn : ResetTestTemplate
    {
        public LoadingUmaAfterPowerOn()
            : base()
        {
            Name = "Loading UMA after Power ON";
            TestNrName = "UMA_001";
            Descripiton = "Verify whether UMA is correctly loaded after DID is sent (DRAM Init Done)";

            RequiredPlatformType = new List<ServerSegment>()
            {
                ServerSegment.e2Plus,
                ServerSegment.EP,
                ServerSegment.eP,
                ServerSegment.ePSD
            };

            Enable = true;
            Interactive = true;
            Mandatory = true;

            RequiredChannel = ChannelType.MCTP_BUS_OWNER;
            TestGroup = TestsGroup.SIEN;
        }

        protected override void Run()
        {
            try
            {
                if (ShowMessage("Put platform into G3 power state (AC OFF).", Name) != DialogResult.OK)
                {
                    ComplianceTestLogger.Logger.LogError("Test interrupted");
                    throw new ComplianceTestException("Test interrupted");
                }
                if (ShowMessage("Transit platform from G3 to G0 (AC ON).", Name) != DialogResult.OK)
                {
                    ComplianceTestLogger.Logger.LogError("Test interrupted");
                    throw new ComplianceTestException("Test interrupted");
                }
                // 3000 ms pause after AC on and before the first query.
                Thread.Sleep(3000);
                GetVersionResponse response = SendGetVersion();
                // Takes bits 8–15 of FWStatus; for example, 0x0345 gives 0x03.
                uint fW_Runtime_Partition_Manifest = (response.FWStatus >> 8) & 0xFF;
                switch (fW_Runtime_Partition_Manifest)
                {
                    case 0x01:
                    case 0x03:
                        // Only values 1 and 3 reach the DID step.
                        if (ShowMessage("Wait for DID message", Name) != DialogResult.OK)
                        {
                            ComplianceTestLogger.Logger.LogError("Test interrupted");
                            throw new ComplianceTestException("Test interrupted");
                        }
                        response = SendGetVersion();
                        // Low byte of the second response; 0x0245 passes this check and the next.
                        uint fD_Subpartition = (response.FWStatus) & 0xFF;
                        if (fD_Subpartition != 0x45)
                            throw new ComplianceTestException(string.Format("Get Version Response 9th byte value different than expected (45h), actual value: {0:X2}h", fD_Subpartition));

                        // Byte 1 is read again from the second response and must now be exactly 2.
                        fW_Runtime_Partition_Manifest = (response.FWStatus >> 8) & 0xFF;
                        if (fW_Runtime_Partition_Manifest != 0x02)
                            throw new ComplianceTestException(string.Format("Get Version Response 10th byte value different than expected (02h), actual value: {0:X2}h", fW_Runtime_Partition_Manifest));

                        Result = TestResultType.Passed;
                        break;
                    default:
                        // Any other first reading, including 0x02, fails before the DID prompt.
                        throw new ComplianceTestException(string.Format("Get Version Response 10th byte value different than expected (01h or 03h), actual value: {0:X2}h", fW_Runtime_Partition_Manifest));
                }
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
