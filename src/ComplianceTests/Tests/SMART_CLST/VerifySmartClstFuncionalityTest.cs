/*
 * Writes new data through raw PMBus command 0x51, then checks that a raw PECI readback has 0x80 in
 * byte 2, and finally puts the original PMBus data back. Run reads the current data with one
 * request and appends the reply to the command byte to form oldData. It then reuses the same
 * request object for a three-byte write. finallyenable becomes true only once that write completes
 * normally, so the finally block restores oldData only when the device was changed. Status
 * failures become ComplianceTestException messages; any other exception marks the test Failed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using Common;
using Common.Communication.IPMI;
using Common.Communication;

namespace BELBERIA.ComplianceTests.Tests.SMART_CLST
{
    public class VerifySmartClstFuncionalityTest : ComplianceTest
    {
        public VerifySmartClstFuncionalityTest()
        {
            Name = "SmaRT&CLST functionality Test";
            TestNrName = "SmaRT_001";
            Descripiton = "Verify SmaRT&CLST functionality";

            RequiredPlatformType = new List<ServerSegment>
                { ServerSegment.EX, ServerSegment.BSEEP, 
                ServerSegment.Segment_EP, ServerSegment.Segment_EX };

            Enable = true;
            Interactive = false;
            Mandatory = false;

            RequiredChannel = ChannelType.ME;

            TestGroup = TestsGroup.SMART_CLST;
        }

        protected override void Run()
        {
            // Guards the restore; stays false until the write has completed normally.
            var finallyenable = false;
            // Starts with the command byte so that, once the read reply is appended, it forms a
            // complete write payload. A two-byte reply r0 r1 gives {0x51, r0, r1}, which matches
            // the write length of 3 set later.
            var oldData = new byte[] { 0x51 };
            // Configured for the initial read: one byte written, two bytes read back.
            var sendRawRequest = new SendRawPMBusCommandRequest()
            {
                IntelManufacturerID = IpmiUtility.IntelManufacturerID,
                Flags = 0x86,
                TargerPsuAddress = 0xB0,
                MgpioMuxConfiguration = 0,
                TransmissionProtocol = 0,
                WriteLength = 0x01,
                ReadLength = 0x02,
                PMBusCommand = new byte[] { 0x51 }
            };
            try
            {
                // A direct cast, so a response of another type throws InvalidCastException, which
                // the generic catch reports as an internal error.
                SendRawPMBusCommandResponse response = (SendRawPMBusCommandResponse)Channel.SendRequest(sendRawRequest);

                if (response.Status != IPMIResponseStatus.CompletedNormally)
                {
                    // Uses the status name when the value is a defined IPMIResponseStatus, because
                    // Enum.GetName returns null otherwise; in that case the hex form is shown.
                    throw new ComplianceTestException(string.Format("Sending Raw PMBus failed, response status: {0}",
                                        Enum.GetName(typeof(IPMIResponseStatus), response.Status) ?? response.Status.ToString("X")));
                }

                // The reply is captured before the request fields are switched to write settings
                // below.
                oldData = oldData.Concat(response.PMBusResponse).ToArray();
                sendRawRequest.Flags = 0x88;
                sendRawRequest.WriteLength = 0x03;
                sendRawRequest.ReadLength = 0x00;
                sendRawRequest.PMBusCommand = new byte[] { 0x51, 0x1C, 0xF0 };
                response = (SendRawPMBusCommandResponse)Channel.SendRequest(sendRawRequest);
                if (response.Status != IPMIResponseStatus.CompletedNormally)
                {
                    throw new ComplianceTestException(string.Format("Sending Raw PMBus failed, response status: {0}",
                                        Enum.GetName(typeof(IPMIResponseStatus), response.Status) ?? response.Status.ToString("X")));
                }
                // Set only after the write succeeded, so a failed read or write leaves the device
                // untouched by the restore.
                finallyenable = true;



                var sendRawPeciRequest = new SendRawPeciRequest()
                {
                    IntelManufacturerID = IpmiUtility.IntelManufacturerID,
                    PECIClientAddressAndIfaceSelection = 0x30,
                    WriteLength = 0x05,
                    ReadLength = 0x05,
                    RecordData = new byte[] { 0xA1, 0x00, 0x1B, 0x00, 0x00 }
                };

                // The PECI reply is read with a direct cast as well, so a mismatched response type
                // ends in the generic catch.
                SendRawPeciResponse sendRawPeciResponse = null;

                Thread.Sleep(1000);
                sendRawPeciResponse = (SendRawPeciResponse)Channel.SendRequest(sendRawPeciRequest);
                if (sendRawPeciResponse.Status != IPMIResponseStatus.CompletedNormally)
                {
                    throw new ComplianceTestException(string.Format("Sending Raw PMBus failed, response status: {0}",
                                        Enum.GetName(typeof(IPMIResponseStatus), sendRawPeciResponse.Status) ?? sendRawPeciResponse.Status.ToString("X")));
                }
                // Only byte 2 of the reply is checked; any other value there fails the test with
                // the message below.
                if (sendRawPeciResponse.PeriodsArray[2] != 0x80)
                {
                    throw new ComplianceTestException("#SMBAlert assertion didn't forced maximum throttling to ME");
                }


                // On success TestParamOut is not assigned and keeps whatever value it had.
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
            finally{
                // The request object still carries the write flags and lengths set above, so only
                // the payload changes; a failure here is added to the result text.
                if (finallyenable)
                {
                    try
                    {
                        sendRawRequest.PMBusCommand = oldData;
                        Channel.SendRequest(sendRawRequest);
                    }
                    catch
                    {
                        // A restore failure is appended to the message and does not change Result.
                        TestParamOut += " Problem with restoring PMBus command 0x51";
                    }
                }
            }
        }
    }
}
