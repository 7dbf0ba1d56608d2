/*
 * Operator-driven check of the OS-side view of PTT. After the operator confirms an OS boot, the
 * test sends Get Device ID. It then has the TPM console opened, by a prompt if TpmApp is empty or
 * through the external app otherwise. The operator types the manufacturer name, which must equal
 * "INTC" ignoring case. The operator types the manufacturer version, which must equal
 * FirmwareRevision1 from Get Device ID, and confirms that the TPM status is Ready. Any dialog
 * answered with something other than OK ends the test as interrupted.
 */
using Common.Communication.IPMI;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BELBERIA.ComplianceTests.Tests.PTT
{
    /// <summary>
    /// "OS/PTT Communictaion Test" test.
    /// </summary>
    public class PttOsCommunicationTest : ComplianceTest
    {
        #region Constants

        /// <summary>
        /// Expected TPM Manufacturer.
        /// </summary>
        private const string ExpectedTpmManufacturer = "INTC";

        #endregion Constants
        /// <summary>
        /// Constructor
        /// </summary>
        public PttOsCommunicationTest()
            : base()
        {
            Name = "OS/PTT Communication Test";
            TestNrName = "PTT_002";
            Descripiton = "To verify that the communication channel between PTT and OS is set up correctly";            
            RequiredPlatformType = new List<Common.ServerSegment>() { Common.ServerSegment.SERVER_SPS_PC_REHYDRATION, Common.ServerSegment.SERVER_SPS_50, Common.ServerSegment.SERVER_SPS_PC_ME_SKYLAKE, Common.ServerSegment.SERVER_SPS_51 };
            RequiredFeatures = (Common.Communication.FWFeatures)FwFeatures.ePTT;
            Enable = true;
            Interactive = false; 	
            RequiredChannel = Common.Communication.ChannelType.CHANNEL_CLASS_SMBUS;
            Mandatory = false;
            TestGroup = TestsGroup.PTT;
            ExternalParam = ExternalParameters.MICROSOFT_DIAGNOSTIC_CONSOLE;

        }
        
        protected override void Run()
        {
            try
            {
                // Any answer other than OK stops the test before anything is sent to the platform.
                if (ShowMessage(string.Format("Boot platform to OS"), Name, true, true) != DialogResult.OK)
                {
                    ComplianceTestLogger.Logger.LogError("Test interrupted");
                    throw new ComplianceTestException("Test interrupted");
                }

                // Get device ID request to get Device ID and firmware revision
                GetDeviceIdRequest getDeviceIdRequest = new GetDeviceIdRequest();
                // The direct cast throws on a frame of another type. A null response fails on the
                // Status read below. Both end in the internal-error branch.
                GetDeviceIdResponse getDeviceIdResponse = (GetDeviceIdResponse)Channel.SendRequest<GetDeviceIdRequest>(getDeviceIdRequest);
                // The message falls back to the hex completion code when Status is not a named
                // enum value.
                if (getDeviceIdResponse.Status != IPMIResponseStatus.Transaction_Success)
                {
                    throw new ComplianceTestException(string.Format("Invalid status of Get Device ID response: {0}",
                        Enum.GetName(typeof(IPMIResponseStatus), getDeviceIdResponse.Status) ?? getDeviceIdResponse.CompCode.ToString("X")));
                }


                // With no TpmApp configured, the operator has to open the console by hand.
                if (String.IsNullOrEmpty(TpmApp))
                {
                    // Show pop-up message to start “Microsoft Diagnostic Console’ utility on the DUT
                    if (ShowMessage(string.Format("Run Microsoft diagnostic console ‘tpm.msc’ on DUT"), Name, true, true) != DialogResult.OK)
                    {
                        ComplianceTestLogger.Logger.LogError("Test interrupted");
                        throw new ComplianceTestException("Test interrupted");
                    }
                }
                else
                {
                    RunExternalApp(ExternalParameters.MICROSOFT_DIAGNOSTIC_CONSOLE);
                }

                // Holds the manufacturer name first, then is reused for the manufacturer version.
                string tpmManufacturer;
                // Show pop-up message to enter manufacturer name from “TPM Manufacturer Information’ section
                if (ShowInputDialog("Enter \"Manufacturer Name\" from \"TPM Manufacturer Information\" section in TPM app", Name, true, true, default(System.Drawing.Point), out tpmManufacturer) != DialogResult.OK)
                {
                    ComplianceTestLogger.Logger.LogError("Test interrupted");
                    throw new ComplianceTestException("Test interrupted");
                }

                // Upper-casing accepts "intc". Surrounding spaces are not trimmed, so " INTC"
                // fails.
                if (tpmManufacturer.ToUpper() != ExpectedTpmManufacturer)
                {
                    throw new ComplianceTestException(string.Format("Invalid TPM manufacturer, should be {0}", ExpectedTpmManufacturer));
                }

                // Show pop-up message to enter Manufcaturer version from “TPM Manufacturer Information’ section
                if (ShowInputDialog("Enter \"Manufacturer Version\" from \"TPM Manufacturer Information\" section in TPM app", Name, true, true, default(System.Drawing.Point), out tpmManufacturer) != DialogResult.OK)
                {
                    ComplianceTestLogger.Logger.LogError("Test interrupted");
                    throw new ComplianceTestException("Test interrupted");
                }

                // Text that is not a number makes Convert.ToDecimal throw, which reports an
                // internal error. Input "4" matches revision 4.
                if (Convert.ToDecimal(tpmManufacturer) != getDeviceIdResponse.FirmwareRevision1)
                {
                    throw new ComplianceTestException(string.Format("Invalid TPM manufacturer version, should be {0}", getDeviceIdResponse.FirmwareRevision1));
                }

                //Show pop-up message to check if PTT Status is “Ready’ in ‘Status’ section in TPM app
                if (ShowMessage(string.Format("Click OK if TPM Status is \"Ready\" in TPM app \"Status\" section"), Name, true, true) != DialogResult.OK)
                {
                    // Cancel here means the operator did not see a Ready status.
                    ComplianceTestLogger.Logger.LogError("TPM Status should be \"Ready\"");
                    throw new ComplianceTestException("TPM Status should be \"Ready\"");
                }

                // Reached only after every operator answer and both comparisons succeeded.
                Result = TestResultType.Passed;
            }
            catch (ComplianceTestException ex)
            {
                Result = ex.TestResult;
                TestParamOut = ex.Message;
            }
            catch (Exception ex)
            {
                Result = TestResultType.Failed;
                TestParamOut = "Test internal error.";
            }
        }        
    }
}
