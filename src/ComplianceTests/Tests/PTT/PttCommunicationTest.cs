/*
 * Checks that PTT is available out of band: it sends Get PTT Capabilities over the debug-features
 * channel and passes only if the reply status is OK and the support field has the expected top
 * bits. Any other exception, such as a failed cast of the reply, is reported as a generic internal
 * error.
 */
namespace BELBERIA.ComplianceTests.Tests.PTT
{
    using Common.Communication.IPMI;
    using Common;
    using Common.Communication;
    using System.Collections.Generic;

    public class PttCommunicationTest : ComplianceTest
    {
        /// <summary>
        /// Mandatory and non-interactive; it needs the IME_FW_UPDATE_AMT_BASE_ON feature and the
        /// debug-features channel.
        /// </summary>
        public PttCommunicationTest()
        {
            this.Name = "OOB PTT Communication Test – verify if PTT is enabled on the platform";
            this.TestNrName = "PTT_003";
            this.Descripiton = "To verify that the SPS FW integration with PTT is successful in order to communicate OOB with PTT and verify that PTT is enabled on the platform";
            this.RequiredPlatformType = new List<ServerSegment>() 
            { 
                ServerSegment.Multi_Node_Storage, 
                ServerSegment.HnM_WS, 
                ServerSegment.HnM_CRB,
                ServerSegment.Cloud_Computing_Service
            };
            this.RequiredFeatures = FWFeatures.IME_FW_UPDATE_AMT_BASE_ON;
            this.Enable = true;
            this.Interactive = false;
            this.RequiredChannel = ChannelType.ChannelType_DebugFeatures;
            this.Mandatory = true;
            this.TestGroup = TestsGroup.PTT;
        }

        protected override void Run()
        {
            try
            {                
                GetPttCapabilities getPttCapabilities = new GetPttCapabilities() 
                { 
                    IntelManufacturerID = Intel_ManufacturerID 
                };
                // A direct cast, not "as": a reply of another type throws InvalidCastException,
                // and a null reply throws when Status is read; both end up in the general catch
                // below.
                GetPttCapabilitiesResponse getPttResponse = (GetPttCapabilitiesResponse)Channel.SendRequest(getPttCapabilities);
                if (getPttResponse.Status != IPMIResponseStatus.IPMI_CC_OK)
                {
                    const string msg = "Invalid status of Get PTT Capabilities response: {0}";
                    // Uses the enum name of the status when it has one, otherwise the completion
                    // code in hex, so an unnamed code 0xD5 is shown as D5.
                    string status = System.Enum.GetName(typeof(IPMIResponseStatus), getPttResponse.Status) ?? 
                        getPttResponse.CompCode.ToString("X");
                    throw new ComplianceTestException(string.Format(msg, status));
                }

                // The field shifted right by six must equal exactly 3. For a one-byte value this
                // means bits 7 and 6 are both set: 0xC0 gives 3 and passes, while 0x80 gives 2 and
                // fails.
                if ((getPttResponse.PttSupport >> 6) != 0x3)
                {
                    throw new ComplianceTestException(
                        string.Format("Invalid Get PTT Support state: {0:X}", getPttResponse.PttSupport));
                }

                Result = TestResultType.Passed;
            }
		    catch (ComplianceTestException ex)
            {
                // The exception's own TestResult and message become the test outcome.
                this.Result = ex.TestResult;
                this.TestParamOut = ex.Message;
            }
            catch (System.Exception)
            {
                // Unexpected exceptions become Failed with a fixed message, without the
                // exception's own text.
                Result = TestResultType.Failed;
                TestParamOut = "Test internal error.";
            }            
        }        
    }
}
