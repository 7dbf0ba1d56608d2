/*
 * Shared settings and checks for non-interactive PTAS sensor tests. CheckSensorReading reads a
 * sensor and passes its value out. CheckNodeManagerStatistics compares a value with the current
 * value in the node manager statistics. Both methods report through Result and TestParamOut.
 */
using System.Collections.Generic;
using Common;
using Common.Communication.IPMI;

namespace BELBERIA.ComplianceTests.Tests.PTAS
{
    /// <summary>
    /// Template for ptas sensor tests
    /// </summary>
    public abstract class PtasSensorTestTemplate : ComplianceTest
    { 
        /// <summary>
        /// Initializes all common staff
        /// </summary>
        protected PtasSensorTestTemplate()
        {
            RequiredPlatformType = new List<ServerSegment> { ServerSegment.WS, ServerSegment.WS_DP };
            RequiredFeatures = Common.Communication.FWFeatures.IPMI_DCMI_CAPABILITIES;
            Enable = true;
            Interactive = false;
            Mandatory = true;
            RequiredChannel = Common.Communication.ChannelType.RMCPP | Common.Communication.ChannelType.IPMB;
            TestGroup = TestsGroup.PTAS;
        }

        /// <summary>
        /// Get and check statistics
        /// </summary>
        /// <param name="sensorReading">Sensor's reading</param>
        /// <param name="mode">Statistics mode</param>
        protected void CheckNodeManagerStatistics(int sensorReading, byte mode)
        {
            var cmdStatistics = new GetNodeManagerStatisticsRequest() { Mode = mode };
            // A direct cast: a reply of another type raises an InvalidCastException instead of
            // giving null.
            var responseStatistics = (GetNodeManagerStatisticsResponse)MeDiag.Channel.SendRequest(cmdStatistics);
            if (responseStatistics.Status != IPMIResponseStatus.SUCCESS)
            {
                // The checks run in order and stop at the first failure; each passing step
                // overwrites TestParamOut, so only the last message remains.
                Result = TestResultType.Failed;
                TestParamOut = "Cannot get NM Statistics";
            }
            else
            {
                if (responseStatistics.ManufacturerID != Intel_ManufacturerID)
                {
                    Result = TestResultType.Failed;
                    TestParamOut = "Manufacturer ID incorrect.";
                }
                else
                {
                    Result = TestResultType.Passed;
                    TestParamOut = "Macufacturer ID correct.";

                    // Only a zero DomainIDAndPolicyState byte fails; any nonzero value is
                    // accepted.
                    if (responseStatistics.DomainIDAndPolicyState != 0x00)
                    {
                        Result = TestResultType.Passed;
                        TestParamOut = "Domain ID and Policy ID correct.";

                        // Current Value
                        if (sensorReading == responseStatistics.CurrentValue)
                        {
                            Result = TestResultType.Passed;
                            TestParamOut = "Sensor reading is correct.";
                        }
                        else
                        {
                            Result = TestResultType.Failed;
                            TestParamOut = "Sensor reading is incorrect.";
                        }
                    }
                    else
                    {
                        Result = TestResultType.Failed;
                        TestParamOut = "Domain ID or Policy ID incorrect.";
                    }
                }
            }
        }

        /// <summary>
        /// Check sensor reading.
        /// </summary>
        /// <param name="sensorReading">Sensor reading.</param>
        /// <param name="sensorNumber">Sensor number.</param>
        /// <returns>True if succesful, otherwise false</returns>
        protected bool CheckSensorReading(out byte sensorReading, uint sensorNumber)
        {
            GetSensorReadingRequest cmdBodySensor = new GetSensorReadingRequest() { SensorNumber = sensorNumber };
            GetSensorReadingsResponse responseBodySensor = (GetSensorReadingsResponse)MeDiag.Channel.SendRequest(cmdBodySensor);

            // Settings must equal 0xC0 exactly; any other byte value fails the check.
            if ((responseBodySensor.Status == IPMIResponseStatus.SUCCESS)
                && (responseBodySensor.Settings == 0xC0))
            {
                Result = TestResultType.Passed;
                // Unlike CheckNodeManagerStatistics, this method appends to TestParamOut, so the
                // messages from several calls add up.
                TestParamOut += "Sensor is initalized correctly";
                sensorReading = responseBodySensor.SensorReading;
                return true;
            }

            Result = TestResultType.Failed;
            TestParamOut += "Sensor is initalized incorrectly.";
            // The out value is 0 on failure, so callers need to check the return value before
            // using the reading.
            sensorReading = 0;
            return false;
        }
    }
}
