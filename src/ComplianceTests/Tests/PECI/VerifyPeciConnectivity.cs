/*
 * Checks PECI connectivity by asking the ME for CPU and memory temperatures, and passes when the
 * reply reports success. A failing status is thrown as a ComplianceTestException and caught again
 * in Run, which copies its result and message. Any other exception is reported as a failed test
 * with an internal error message.
 */
using System;
using System.Collections.Generic;
using Common;
using Common.Communication;
using Common.Communication.IPMI;

namespace BELBERIA.ComplianceTests.Tests.PECI
{
    public class VerifyPeciConnectivity : ComplianceTest
    {
        public VerifyPeciConnectivity()
        {
            Name = "PECI proxy Test";
            TestNrName = "PECI_001";
            Descripiton = "Verify PECI connectivity";
            RequiredPlatformType = new List<ServerSegment>
                                       {
                                           ServerSegment.Romley4S,
                                           ServerSegment.Denlow,
                                           ServerSegment.BigCreek,
                                           ServerSegment.Grantley
                                       };
            RequiredFeatures = FWFeatures.IsAlive | FWFeatures.Diag;
            Enable = true;
            Interactive = false;
            Mandatory = true;
            RequiredChannel = ChannelType.WMBusPlusPt;
            TestGroup = TestsGroup.PECI;
        }

        protected override void Run()
        {
            try
            {
                // Cpus is set to 0x01 and each of the four per-CPU memory channel and DIMM fields
                // to zero.
                const byte cpuNumber = 0x01;

                var request = new GetCpuAndMemoryTemperature
                                  {
                                      IntelManufacturerID = IntelManufacturerId,
                                      Cpus = cpuNumber,
                                      Cpu0IndicatingMemoryChannelsAndDimms = 0,
                                      Cpu1IndicatingMemoryChannelsAndDimms = 0,
                                      Cpu2IndicatingMemoryChannelsAndDimms = 0,
                                      Cpu3IndicatingMemoryChannelsAndDimms = 0
                                  };

                // A reply of another type throws InvalidCastException here, which the general
                // catch reports as a test internal error.
                var response = (GetCpuAndMemoryTemperatureResponse)Channel.SendRequest(request);

                if (response.Status != IPMIResponseStatus.Success)
                {
                    throw new ComplianceTestException(
                        string.Format("Wrong Get Cpu And Memory Temperature command status : 0x{0:X2}",
                        response.CompCode));
                }

                // TestParamOut is left unchanged on a pass.
                Result = TestResultType.Passed;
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
        }
    }
}
