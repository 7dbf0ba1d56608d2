/*
 * Reads the volumetric airflow sensor through the PTAS template using 162 as the value passed to
 * CheckSensorReading. When that returns true, it checks Node Manager statistics against ten times
 * the reading, passing 4 as the other argument. This method sets Result only in its catch blocks;
 * other outcomes come from the template helpers.
 */
using Common.Communication.IPMI;

namespace BELBERIA.ComplianceTests.Tests.PTAS
{
    /// <summary>
    /// PTAS Volumetric Airflow Sensor Reading and data verification test
    /// </summary>
    public class PtasSensorVolumetricAirflowSensorReading : PtasSensorTestTemplate
    {
        public PtasSensorVolumetricAirflowSensorReading()
        {
            Name = "PTAS Volumetric Airflow Sensor Reading and data verification test";
            TestNrName = "PTAS_002";
            Descripiton = "To verify volumetric airflow feature is functional in Intel ME";
        }

        protected override void Run()
        {
            try
            {
                byte booleanValueReading;
                if (CheckSensorReading(out booleanValueReading, 162))
                {
                    // The byte is widened to int before multiplying, so it cannot overflow; for
                    // example, a reading of 25 gives 250, and 255 gives 2550.
                    CheckNodeManagerStatistics(booleanValueReading * 10, 4);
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
