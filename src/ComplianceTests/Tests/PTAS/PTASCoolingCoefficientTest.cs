/*
 * Supplies the cooling coefficient hooks of a get/set parameter test template: reading coefficient
 * 0, writing coefficient 0, and the value to write. Both hooks send their request on
 * MeDiag.Channel and record a failure in Result and TestParamOut instead of throwing.
 */
using System.Collections.Generic;
using Common;
using Common.Communication;
using Common.Communication.IPMI;

namespace BELBERIA.ComplianceTests.Tests.PTAS
{
    public class PtasCoolingCoefficientTest : PtasGetSetParameterTestTemplate
    {
        /// <summary>
        /// SetParameterValue writes this value and NewValue returns it, so both use one value.
        /// </summary>
        private readonly uint newCoeff = 0x464F4F23;

        public PtasCoolingCoefficientTest()
        {
            Name = "PTAS Cooling Coefficients Test";
            TestNrName = "PTAS_003";
            Descripiton = "To verify that ME FW is able to report the calculated Coefficients for the platform and can dynamically set/change the Coefficients";
            RequiredPlatformType = new List<ServerSegment> { ServerSegment.Denlow, ServerSegment.BigCreek };
            RequiredFeatures = FWFeatures.IsAlive;
            Enable = true;
            Interactive = false;
            Mandatory = true;
            RequiredChannel = ChannelType.WMBusPlusPt;
            TestGroup = TestsGroup.PTAS;
        }

        protected override uint NewValue
        {
            get { return newCoeff; }
        }

        /// <summary>
        /// Returns null after recording a failure when the status is not success, the manufacturer
        /// ID differs or the coefficient is zero. Otherwise it returns the coefficient read back.
        /// </summary>
        protected override uint? GetParameterValue()
        {
            var request = new GetCoolingCoeffiecientRequest
            {
                CoefficientID = 0x00
            };

            var response = (GetCoolingCoeffiecientResponse)MeDiag.Channel.SendRequest(request);
            

            if (response.Status != IPMIResponseStatus.Success)
            {
                Result = TestResultType.Failed;
                TestParamOut = "Cannot get cooling coefiecient";
                return null;
            }
            if (response.ManufacturerID != IntelManufacturerId)
            {
                Result = TestResultType.Failed;
                TestParamOut = "Manufacturer ID not valid";
                return null;
            }
            // A zero coefficient counts as a failure even when the status is success.
            if (response.CoefficientValue == 0x00)
            {
                Result = TestResultType.Failed;
                TestParamOut = "Coefficient value equals 0x00";
                return null;
            }

            return response.CoefficientValue;
        }

        protected override void SetParameterValue()
        {
            var request = new SetCoolingCoeffiecientRequest
                              {
                                  CoefficientID = 0x00,
                                  CoolingCoefficient =  newCoeff
                              };
            var response = (SetCoolingCoeffiecientResponse) MeDiag.Channel.SendRequest(request);

            // Only the manufacturer ID of the reply is compared here. On a mismatch the failure is
            // recorded and the method returns normally.
            if (response.ManufacturerID != IntelManufacturerId)
            {
                Result = TestResultType.Failed;
                TestParamOut = "Manufacturer ID not valid";
            }
        }
    }
}
