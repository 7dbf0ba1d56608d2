/*
 * Sends one raw PMBus command over Channel to the PSU at address 0xB0, writing one command byte
 * and asking for two bytes back. The test passes when the reply status is Success; the returned
 * data bytes are not inspected. Any other status becomes a ComplianceTestException that names the
 * status. Unexpected exceptions report an internal error.
 */
using System;
using System.Collections.Generic;
using Common;
using Common.Communication;
using Common.Communication.IPMI;


namespace BELBERIA.ComplianceTests.Tests.SiEn
{
    public class PmbusProxy : ComplianceTest
    {
        public PmbusProxy()
        {
            Name = "PSUs compliance with the PMBus specification";
            TestNrName = "PMBUS_Proxy_001";
            Descripiton = "Verify whether PSU is correctly configured in XML and is supporting PMBus specification";
            RequiredPlatformType = new List<ServerSegment> { ServerSegment.Server_QuadSocket,
                ServerSegment.Blade_DualSocket2U, ServerSegment.Stacked_Server, ServerSegment.MicroServer };
            Enable = true;
            Interactive = false;
            Mandatory = true;
            RequiredChannel = ChannelType.HECI;
            RequiredFeatures = FWFeatures.PMBus;
            TestGroup = TestsGroup.SIEN;
        }

        protected override void Run()
        {
            try
            {
                // WriteLength 1 matches the single byte in PMBusCommand, and ReadLength requests
                // two bytes. Flags and the mux and protocol fields are sent as given.
                SendRawPMBusCommandRequest request = new SendRawPMBusCommandRequest
                {
                    IntelManufacturerID = NodeManager.INTEL_MANUFACTURER_ID,
                    Flags = 0x06,
                    TargerPsuAddress = 0xB0,
                    MgpioMuxConfiguration = 0x00,
                    TransmissionProtocol = 0x00,
                    WriteLength = 0x01,
                    ReadLength = 0x02,
                    PMBusCommand = new byte[] {0x98}
            };

                SendRawPMBusCommandResponse response = (SendRawPMBusCommandResponse)Channel.SendRequest(request);
                if (response.Status != IPMIResponseStatus.Success)
                {
                    // Enum.GetName returns null for a value outside IPMIResponseStatus, and
                    // string.Format prints that as an empty name.
                    throw new ComplianceTestException(string.Format(
                        "Completion code different than expected, Send Raw PMBus response status: {0}",
                        Enum.GetName(typeof(IPMIResponseStatus), response.Status)));
                }

                // TestParamOut is left untouched on success.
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
