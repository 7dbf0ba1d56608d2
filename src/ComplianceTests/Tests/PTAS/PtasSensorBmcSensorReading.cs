/*
 * Runs the inherited PTAS sensor check and, only when it succeeds, goes on to check Node Manager
 * statistics for the sensor number that check found. ComplianceTestException is turned into the
 * test's result and message, and any other exception becomes an internal error.
 */
using Common;
using Common.Communication;
using Common.Communication.IPMI;

namespace BELBERIA.ComplianceTests.Tests.PTAS
{
    public class PtasSensorBmcSensorReading : PtasSensorTestTemplate
    {
        public PtasSensorBmcSensorReading()
        {
            Name = "PTAS BMC sensor reading and data verification test";
            TestNrName = "PTAS_001";
            Descripiton = "Verify PTAS Thermals integrated successfully as part of Intel NM";
        }

        protected override void Run()
        {
            try
            {
                byte sensorNumber;
                // sensorNumber is used only when the check returns true, because the statistics
                // step needs the sensor the check located.
                if (CheckSensorReading(out sensorNumber, 189))
                {
                    CheckNodeManagerStatistics(sensorNumber, 5);
                }
            }
            catch (ComplianceTestException ex)
            {
                Result = ex.TestResult;
                TestParamOut = ex.Message;
            }
            catch (System.Exception)
            {
                Result = TestResultType.Failed;
                TestParamOut = "Test internal error.";
            }
        }
    }
}
