/*
 * Compares the number of MIC cards the operator expects with the total the firmware reports. The
 * expected count comes from the MIC_CARDS external parameter or, if that is empty, from a dialog.
 * The card-info request for instance 1 supplies TotalNumberCardsDetected, and equality decides
 * pass or fail.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Common;
using Common.Communication;
using Common.Communication.Diagnostic;
using Common.Communication.IPMI;

namespace BELBERIA.ComplianceTests.Tests.MIC
{
    public class MicDetectionTest : ComplianceTest
    {
        public MicDetectionTest()
        {
            Name = "MIC detection test";
            TestNrName = "MIC_001";
            Descripiton = "Verify MIC card (Intel Xeon Phi) has been integrated successfully on the platform";
            RequiredPlatformType = new List<ServerSegment> { ServerSegment.Segment5 };
            RequiredFeatures = FWFeatures.Basic;
            Enable = true;
            // Interactive because the card count may have to be typed in when the external
            // parameter is not set.
            Interactive = true;
            Mandatory = true;
            RequiredChannel = ChannelType.DAL;
            TestGroup = TestsGroup.MIC;
            // Declares MIC_CARDS so the runner can supply the card count without the input dialog.
            ExternalParam = ExternalParameters.MIC_CARDS;
           
        }

        protected override void Run()
        {
            try
            {
                string MicCardsDescriptor;
                string micNumber = GetExteralParameterValue(ExternalParameters.MIC_CARDS, out MicCardsDescriptor);
                // The dialog is shown only when the parameter is null or empty, so a supplied
                // value is used as given.
                if (String.IsNullOrEmpty(micNumber))
                {
                    // Cancelling the dialog is logged and thrown as a ComplianceTestException,
                    // which the catch below turns into the test result.
                    if (DialogResult.OK != ShowInputDialog("Please enter number of MIC cards installed on platform.",
                        this.Name, true, true, new Point(), out micNumber))
                    {
                        ComplianceTestLogger.Logger.LogError("Test interrupted");
                        throw new ComplianceTestException("Test interrupted");
                    }
                }

                // Only the total card count from this reply is compared, so instance 1 serves as
                // the source of that total.
                var request = new GetPCIeSMBusSlotCardInfoRequest
                {
                    CardInstance = 1
                };
                var response = MeDiag.Channel.SendRequest<GetPCIeSMBusSlotCardInfoRequest>(request) as GetPCIeSMBusSlotCardInfoResponse;

                if (response.Status != IPMIResponseStatus.Ok)
                {
                    this.Result = TestResultType.Failed;
                    this.TestParamOut = "Cannot get proper response";
                    // Returns before the count comparison, so a failed query never reaches
                    // Convert.ToByte.
                    return;
                }
         
                // Convert.ToByte throws on input that is not a number or is above 255; the catch
                // below ends the test as failed.
                if (response.TotalNumberCardsDetected == Convert.ToByte(micNumber))
                {
                    this.Result = TestResultType.Passed;
                    this.TestParamOut = "All MIC cards detected"; 
                }
                else
                {
                    this.Result = TestResultType.Failed;
                    this.TestParamOut = "Mismatch between MIC cards instaled and detected.";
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
