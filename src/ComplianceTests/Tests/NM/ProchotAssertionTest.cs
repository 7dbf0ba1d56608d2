/*
 * Checks that asserting the PROCHOT# signal makes the CPUs throttle. Run drives the PROCHOT# pin
 * to the asserted level, then probes PECI client addresses 0x30 through 0x37 with a raw PECI read
 * and tests a throttling bit in each reply. Addresses whose reply shows no CPU are skipped. The
 * first CPU found without the bit ends the loop with a ComplianceTestException. Whatever the
 * outcome, a finally block drives the pin back to deasserted and appends a note to the output text
 * if that step fails.
 */
using System;
using System.Collections.Generic;
using Common;
using Common.Communication;
using Common.Communication.Diagnostic;
using Common.Communication.IPMI;

namespace BELBERIA.ComplianceTests.Tests.NM
{
    public class ProchotAssertionTest : ComplianceTest
    {
        /// <summary>
        /// These values are cast straight to the pin value in SetProchotMgpio, so Asserted writes 0
        /// and Deasserted writes 1.
        /// </summary>
        public enum ProchotState
        {
            Asserted = 0x00,
            Deasserted = 0x01
        }

        public ProchotAssertionTest()
        {
            Name = "NM PROCHOT# assertion";
            TestNrName = "NM_013";
            Descripiton = "Verify that power platform supports CPUs PROCHOT# assertion";
            RequiredPlatformType = new List<ServerSegment>
                                       {
                                           ServerSegment.Denlow,
                                           ServerSegment.BigCreek,
                                           ServerSegment.Romley2S,
                                           ServerSegment.Romley,
                                           ServerSegment.Romley4S
                                       };
            RequiredFeatures = FWFeatures.IsAlive;
            Enable = true;
            Interactive = true;
            Mandatory = true;
            RequiredChannel = ChannelType.WMBusPlusPt;
            TestGroup = TestsGroup.NM;
        }

        protected override void Run()
        {
            try
            {
                // This stays false if every address throws CpuNotFoundException, and that case is
                // reported as a failure instead of a pass.
                bool isAnyCpuFound = false;

                // The pin is asserted before the loop, so every CPU is read while it is held. If
                // this call throws, the finally block still tries to deassert.
                SetProchotMgpio(ProchotState.Asserted);

                // The loop covers eight addresses. The offset from 0x30 is the CPU number used in
                // messages, so 0x33 is CPU 3.
                for (byte cpuAddress = 0x30; cpuAddress < 0x38; cpuAddress++)
                {
                    byte throttlingStatus;
                    try
                    {
                        throttlingStatus = GetThrottlingStatus(cpuAddress);
                    }
                    catch (CpuNotFoundException)
                    { continue; }
                    isAnyCpuFound = true;

                    // This throws on the first CPU whose bit is clear, so later addresses are not
                    // probed and the catch reports that CPU.
                    ValidateThrottlingStatus(throttlingStatus, cpuAddress);
                }

                // Reaching this point means every CPU that answered had the throttling bit set.
                if (isAnyCpuFound)
                {
                    Result = TestResultType.Passed;
                    TestParamOut = "Throttling was triggered for all present CPUs";
                }
                else
                {
                    Result = TestResultType.Failed;
                    TestParamOut = "Cannot found any CPU";
                }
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
                try
                {
                    SetProchotMgpio(ProchotState.Deasserted);
                }
                catch
                {
                    // The note is appended rather than replacing the text, so the earlier pass or
                    // fail message is kept.
                    TestParamOut = TestParamOut + " Problem with setting Prochot to Deasserted state";
                }
            }

        }

        private void SetProchotMgpio(ProchotState state)
        {
            // Romley sets the pin with the MGPIO request; every other segment uses the GPIO data
            // request with the same group 0x02 and pad 0x14.
            if (MeDiag.Platform.PlatformType.ServerSegment == ServerSegment.Romley)
            {
                var setMgpioRequest = new SetMgpioRequest
                                          {
                                              MgpioGroup = 0x02,
                                              MgpioNo = 0x14,          // PROCHOT#
                                              MgpioState = (byte)state // Asserted/Deasserted
                                          };

                var response = Channel.SendRequest(setMgpioRequest) as SetMgpioResponse;
                // The as cast gives null for a reply of another type, and that is reported as no
                // response for the command.
                if (response == null)
                {
                    throw new ComplianceTestException(string.Format("Cannot get response for {0} command", setMgpioRequest.Name));
                }

                if ((byte)response.Status != 0x00)
                {
                    throw new ComplianceTestException
                        (string.Format("Failed to Set PROCHOT# MGPIO, CompCode = 0x{0:X2}", response.CompCode));
                }
            }
            else
            {
                var setGpioPinRequest = new SetGpioDataRequest
                {
                    Group = 0x02,
                    PadNum = 0x14,          // PROCHOT#
                    PadMode = 0x00,
                    PadResetConfig = 0x00,
                    Direction = 0x00,
                    PadValue = (byte)state, // Asserted/Deasserted
                    Ownership = 0x01
                };

                // This cast is direct, so an unexpected reply type throws InvalidCastException and
                // Run reports a test internal error.
                var response = (SetGpioDataResponse)Channel.SendRequest(setGpioPinRequest);

                if ((byte)response.Status != 0x00)
                {
                    throw new ComplianceTestException
                        (string.Format("Failed to Set PROCHOT# MGPIO, CompCode = 0x{0:X2}", response.CompCode));
                }
            }
        }

        private byte GetThrottlingStatus(byte cpuAddress)
        {
            // The CPU number is used only in messages; address 0x32 gives 2.
            int cpuNr = cpuAddress - 0x30;

            var sendRawPeciRequest = new SendRawPeciRequest
                                         {
                                             IntelManufacturerID = IntelManufacturerId,
                                             PECIClientAddress = cpuAddress,
                                             ReadLength = 0x05,
                                             WriteLength = 0x05,
                                             RecordData = new byte[]
                                                              {
                                                                  0xA1,       // Command
                                                                  0x00,
                                                                  0x14,       // Index
                                                                  0x00,
                                                                  0x00
                                                              }
                                         };

            var response = Channel.SendRequest(sendRawPeciRequest) as SendRawPeciResponse;
            if (response == null)
            {
                throw new ComplianceTestException
                    (string.Format("Cannot get response for {0} command", sendRawPeciRequest.Name));
            }

            // This is checked before Status so that completion code 0xAC counts as no CPU at this
            // address. Run catches CpuNotFoundException and moves to the next address instead of
            // failing.
            if (response.CompCode == 0xAC)
            {
                throw new CpuNotFoundException(string.Format("Cannot found CPU 0x{0:X2}", cpuNr));
            }
            if (response.Status != IPMIResponseStatus.Success)
            {
                throw new ComplianceTestException
                    (string.Format("Failed to check throttling status for CPU 0x{0:X2}, CompCode = 0x{1:X2}", 
                        cpuNr, response.CompCode));
            }

            byte[] responseData = response.Data;
            // The reply must carry at least 8 data bytes, and the status byte is then taken from
            // offset 4.
            if (responseData.Length < 8)
            {
                throw new ComplianceTestException(string.Format
                    ("Response for throttling status for CPU 0x{0:X2} is too short", cpuNr));
            }

            return responseData[4];
        }

        private void ValidateThrottlingStatus(byte throttlingStatus, byte address)
        {
            // Only bit 2 (mask 0x04) is tested. A status of 0x05 passes and 0x03 fails.
            if ((throttlingStatus & 0x04) != 0x04)
            {
                throw new ComplianceTestException
                    (string.Format("Throttling was not triggered for CPU {0}", address - 0x30));
            }
        }
    }
}
