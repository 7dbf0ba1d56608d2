/*
 * Reads one sensor through GetSensorReading and classifies the reply as passed, sensor unavailable
 * or undefined response. The constructor only sets the test's metadata for the template:
 * platforms, feature, channels and group.
 */
using System;
using BELBERIA;
using Common;
using Common.Communication;
using Common.Communication.IPMI;
using System.Collections.Generic;
using Common.Susram;


namespace BELBERIA.ComplianceTests.Tests.NM
{
    public class PCHSensorTest : NmTestTemplate
    {
        private const uint PchTempSensorNumber = 8;

        public PCHSensorTest()
        {
            Name = "PCH Sensor";
            TestNrName = "NM_Sensor_001";
            Descripiton = "Get PCH Temp sensor from ME";
            RequiredPlatformType = new List<ServerSegment>
            { ServerSegment.pegasus, ServerSegment.seabrook, ServerSegment.grantley, ServerSegment.bromolow, ServerSegment.purley };
            RequiredFeatures = FWFeatures.Nm;
            Enable = true;
            Interactive = true;
            Mandatory = false;
            RequiredChannel = ChannelType.RmcpPlus | ChannelType.Ipmb;
            TestGroup = TestsGroup.NM;
        }

        protected override void Run()
        {
            try
            {
                var PCHSensorData = GetSensorReading(PchTempSensorNumber);

                // Passing needs all three together: a nonzero reading, settings exactly 0xC0 and a
                // nonzero Byte1. A zero reading and Byte1 with settings 0xE0 means unavailable,
                // and any other mix is reported as undefined.
                if (PCHSensorData.SensorReading != 0 && PCHSensorData.Settings == 0xC0 && PCHSensorData.Byte1 != 0)
                {
                    Result = TestResultType.Passed;
                    TestParamOut = "Test passed.";
                }
                else if (PCHSensorData.SensorReading == 0 && PCHSensorData.Settings == 0xE0 && PCHSensorData.Byte1 == 0)
                {
                    throw new ComplianceTestException("PCH termal sensor is not available");
                }
                else
                {
                    throw new ComplianceTestException("PCH termal sensor response undefined");
                }
            }
            catch(ComplianceTestException ex)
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
