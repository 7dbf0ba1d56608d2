/*
 * Two compliance tests check the MIC proxy path in two steps. First they ask for PCIe SMBus slot
 * card info for card instance 1. Then they send an IPMB request to that slot, using the address
 * type and slot number from the reply. ReverseMicProxy runs over a direct I2C channel and first
 * points the shared IPMB device at the MIC address, then restores the configured ME address in a
 * finally block. MicProxyTest sends the same two requests over its channel without changing the
 * target. Both pass with "Proxy works" only when both replies report success.
 */
using System;
using System.Collections.Generic;
using Common;
using Common.Communication;
using Common.Communication.IPMI;
using BELBERIA.Properties;

namespace BELBERIA.ComplianceTests.Tests.MIC
{
    public class ReverseMicProxy : ComplianceTest
    {
        public ReverseMicProxy()
        {
            Name = "Reverse MIC proxy test";
            TestNrName = "MIC_003";
            Descripiton = "Verify MIC card (Intel Xeon Phi) has been integrated successfully in a Reverse MIC proxy configuration";
            RequiredPlatformType = new List<ServerSegment> { ServerSegment.Denlow };
           RequiredFeatures = FWFeatures.IsAlive;
            Enable = true;
            Interactive = false;
            Mandatory = true;
            RequiredChannel = ChannelType.I2CDirect;
            TestGroup = TestsGroup.MIC;
            ExternalParam = ExternalParameters.MIC_ADDR_BMC;
        }

        /// <summary>
        /// Kept as a field so the finally block can reach the device whose send address was
        /// changed, even after an exception.
        /// </summary>
        private IPMB _channel;
        
        protected override void Run()
        {
            try
            {
                // If the channel is not IPMB the cast throws InvalidCastException, and the general
                // catch reports it as a test internal error.
                _channel = (IPMB) MeDiag.Channel;
                // The shift drops the lowest bit of the configured address, so 0x60 becomes 0x30.
                // Every request sent after this goes to that address until the finally block
                // resets it.
                _channel.Device.SendAddress = (byte)(TestMICAddressBMC >> 1);
                // Get PCIe Card Info
                var cardInfoRequest = new GetPCIeSMBusSlotCardInfoRequest
                                          {
                                              CardInstance = 0x01
                                          };

                var cardInfoResponse =
                    (GetPCIeSMBusSlotCardInfoResponse)MeDiag.Channel.SendRequest(cardInfoRequest);
                // A failing status becomes a ComplianceTestException, so the catch below copies
                // its result and message into the test output.
                if(cardInfoResponse.Status != IPMIResponseStatus.Success)
                    throw new ComplianceTestException("Cannot get PCIe Card Info");

                // Send IPMB command and check response
                var request = new SlotIPMBRequest
                                  {
                                      AddressType = cardInfoResponse.AddressProtocolBus,
                                      SlotNumber = cardInfoResponse.SlotNumber,
                                      IdOrSlaveAddr = 0x30,
                                      NetFun = 0x06,
                                      Cmd = 0x01
                                  };

                // The address type and slot number come straight from the card info reply, so this
                // request goes to whatever slot the first call reported.
                var response = (SlotIPMBResponse)MeDiag.Channel.SendRequest(request);
                if(response.Status != IPMIResponseStatus.Success)
                    throw new ComplianceTestException(String.Format("Invalid response status: {0}", response.Status));

                Result = TestResultType.Passed;
                TestParamOut = "Proxy works";
            }
            catch (ComplianceTestException cex)
            {
                Result = cex.TestResult;
                TestParamOut = cex.Message;
            }
            catch (Exception)
            {
                Result = TestResultType.Failed;
                TestParamOut = "Test internal error.";
            }
            finally
            {
                // This runs after a pass or a fail, so later users of the shared channel talk to
                // the configured ME address again.
                if(_channel != null)
                    _channel.Device.SendAddress = (byte)(Settings.Default.gIPMBMeAddress >> 1);
            }
        }
    }

    public class MicProxyTest : ComplianceTest
    {
        public MicProxyTest()
        {
            Name = "MIC proxy test";
            TestNrName = "MIC_002";
            Descripiton = "Verify MIC proxy is functional after a MIC card has been successfully integrated and connection has been established with Intel ME";
            RequiredPlatformType = new List<ServerSegment> { ServerSegment.Denlow };
             RequiredFeatures = FWFeatures.IsAlive;
            Enable = true;
            Interactive = false;
            Mandatory = true;
            RequiredChannel = ChannelType.WMBusPlusPt;
            TestGroup = TestsGroup.MIC;
        }

        /// <summary>
        /// There is no try block here. Exceptions from SendRequest or the response casts leave Run
        /// to its caller, while failing statuses return early with Result set to Failed.
        /// </summary>
        protected override void Run()
        {
            // Get PCIe Card Info
            var cardInfoRequest = new GetPCIeSMBusSlotCardInfoRequest
                                      {
                                          CardInstance = 0x01
                                      };

            var cardInfoResponse = 
                (GetPCIeSMBusSlotCardInfoResponse)MeDiag.Channel.SendRequest(cardInfoRequest);

            if (cardInfoResponse.Status != IPMIResponseStatus.Success)
            {
                Result = TestResultType.Failed;
                TestParamOut = "Cannot get PCIe Card Info";
                return;
            }

            // Send IPMB command and check response
            var request = new SlotIPMBRequest
            {
                AddressType = cardInfoResponse.AddressProtocolBus,
                SlotNumber = cardInfoResponse.SlotNumber,
                IdOrSlaveAddr = 0x30,
                NetFun = 0x06,
                Cmd = 0x01
            };

            var response = (SlotIPMBResponse)MeDiag.Channel.SendRequest(request);

            if (response.Status != IPMIResponseStatus.Success)
            {
                Result = TestResultType.Failed;
                TestParamOut = "Cannot get proper response";
                return;
            }

            Result = TestResultType.Passed;
            TestParamOut = "Proxy works";
        }
    }
}
