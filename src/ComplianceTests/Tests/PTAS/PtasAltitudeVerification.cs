/*
 * Reads and writes the platform altitude level through the overrides of
 * PtasGetSetParameterTestTemplate. GetParameterValue sends a Get request and returns the resolved
 * level. SetParameterValue sends a Set request carrying newAltitude. NewValue reports that same
 * 5000, and each failing check records Failed and a reason in Result and TestParamOut.
 */
using Common;
using Common.Communication;
using Common.Communication.IPMI;
using Common.Susram;

namespace BELBERIA.ComplianceTests.Tests.PTAS
{
    public class PtasAltitudeVerification : PtasGetSetParameterTestTemplate
    {
        /// <summary>
        /// The level written by SetParameterValue.
        /// </summary>
        private const ushort newAltitude = 5000;

        public PtasAltitudeVerification()
        {
            Name = "PTAS Altitude Verification Test";
            TestNrName = "PTAS_004";
            Descripiton = "To verify that ME FW is able to report the altitude value set by BIOS  for the platform and can "+
             "dynamically change the value during runtime to override the BIOS setting";
            RequiredPlatformType = new System.Collections.Generic.List<ServerSegment>
            { ServerSegment.pegasus, ServerSegment.seabrook };
            RequiredFeatures = FWFeatures.Nm;
            Enable = true;
            Interactive = false;
            Mandatory = true;
            RequiredChannel = ChannelType.RmcpPlus | ChannelType.Ipmb;
            TestGroup = TestsGroup.PTAS;
        }

        /// <summary>
        /// Returns a literal equal to newAltitude; the two must be changed together to stay in
        /// agreement.
        /// </summary>
        protected override uint NewValue
        {
            get { return 5000; }
        }

        /// <summary>
        /// Returns null on a failed status or an unexpected manufacturer ID, after setting Result
        /// to Failed and TestParamOut to the reason; otherwise returns the resolved altitude level.
        /// </summary>
        protected override uint? GetParameterValue()
        {
            var request = new PlatformAltitudeLevelRequest {Action = PlatformAltitudeLevelRequest.ActionEnum.Get};
            var response = (PlatformAltitudeLevelResponse)MeDiag.Channel.SendRequest( request );

            // Status is checked first, so a failed reply is reported as an altitude read failure
            // rather than a bad ID.
            if( response.Status != IPMIResponseStatus.OK )
            {
                Result = TestResultType.Failed;
                TestParamOut = "Cannot get altitude level";
                return null;
            }

            if( response.ManufacturerID != IntelEnterpriseNumber )
            {
                Result = TestResultType.Failed;
                TestParamOut = "Manufacturer ID not valid";
                return null;
            }
            return response.ResolvedAltitudeLevel;
        }

        /// <summary>
        /// Sets Result to Failed only when the reply's manufacturer ID differs from the expected
        /// one; otherwise Result is left as it was.
        /// </summary>
        protected override void SetParameterValue()
        {
            var request = new PlatformAltitudeLevelRequest()
            {Action = PlatformAltitudeLevelRequest.ActionEnum.Set, AltitudeLevel = newAltitude};
            var response = (PlatformAltitudeLevelResponse)MeDiag.Channel.SendRequest( request );

            if( response.ManufacturerID != IntelEnterpriseNumber )
            {
                Result = TestResultType.Failed;
                TestParamOut = "Manufacturer ID not valid";            
            }
        }

    }
}
