/*
 * Checks three sensors (Core, Memory, I/O) by reading each one over the channel. The test passes
 * only if every reading returns Ok status with 0xC0 in its first data byte. The first sensor that
 * fails ends the loop, so Result and TestParamOut describe either the failing sensor or, on
 * success, the last sensor read.
 */
using Common;
using Common.Communication;
using Common.Communication.IPMI;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BELBERIA.ComplianceTests.Tests.CUPS
{
    public class CupsConfigurationTest : ComplianceTest
    {
        /// <summary>
        /// Maps each sensor number to the domain name used in the result text. Adding an entry adds
        /// one more sensor that must pass.
        /// </summary>
        readonly Dictionary<uint, string> sensors = new Dictionary<uint, string>
        {
            {190, "Core"},
            {192, "Memory"},
            {191, "I/O"}
        };

        public CupsConfigurationTest()
        {
            Name = "CUPS Sensor Verification test";
            TestNrName = "CUPS_003";
            Descripiton = "To verify the CUPS feature is functional for all 3 domains(core, mem, io)";
            RequiredPlatformType = new List<ServerSegment> { ServerSegment.Segment5, ServerSegment.Segment6, ServerSegment.Segment4 };
            RequiredFeatures = FWFeatures.Basic;
            Enable = true;
            Interactive = false;
            Mandatory = true;
            RequiredChannel = ChannelType.DAL;
            TestGroup = TestsGroup.CUPS;
        }

        protected override void Run()
        {
            try
            {
                foreach (var sensor in sensors)
                {
                    var request = new GetSensorReadingRequest()
                    {
                        SensorNumber = sensor.Key
                    };

                    var response = MeDiag.Channel.SendRequest<GetSensorReadingRequest>(request) as GetSensorReadingsResponse;
                    // Both conditions must hold. An Ok status with any other first byte counts as
                    // a failure.
                    if (response.Status == IPMIResponseStatus.Ok && response.Byte1 == 0xC0)
                    {
                        // This is overwritten by later iterations, so Passed survives only if no
                        // sensor fails afterwards.
                        Result = TestResultType.Passed;
                        TestParamOut = sensor.Value + " status OK.";

                    }
                    else
                    {
                        Result = TestResultType.Failed;
                        TestParamOut = sensor.Value + " status invalid.";
                        // Stops at the first failure so a later passing sensor cannot turn Failed
                        // back into Passed.
                        break;
                    }
                }
            }
            catch (ComplianceTestException ex)
            {
                // A ComplianceTestException carries its own result, so the test can end with a
                // result other than Failed.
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
