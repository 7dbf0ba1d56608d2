/*
 * Shared helpers for power-characterization tests: query a domain's characterization range, check
 * that every listed domain returns data, and request a characterization launch on the next
 * restart. Each helper sends one request per call over Channel. A response of another type, which
 * the as cast turns into null, counts as a failure. Problems are reported by throwing
 * ComplianceTestException, which the calling test's Run handles.
 */
using Common;
using Common.Communication.IPMI;

namespace BELBERIA.ComplianceTests.Tests.PTU
{
    public abstract class PtuTestTemplate : ComplianceTest
    {
        #region Common Tests methods

        /// <summary>
        /// Each value is sent unchanged as the request's DomainID byte.
        /// </summary>
        public enum PTUAvailableDomains : byte
        {
            ENTIRE_PLATFORM = 0x0,
            CPU = 0x1,
            MEMORY = 0x2,
        }

        /// <summary>
        /// Returns the response whenever it has the expected type. CompCode is not checked here, so
        /// callers must test it themselves, as CheckAllDomainsAccessabilityToRetriveData does.
        /// </summary>
        protected GetNMPowerCharacterizationRangeResponse GetNMPowerCharacterizationRange(PTUAvailableDomains domainID)
        {
            GetNMPowerCharacterizationRangeRequest availableRangeRequest = new GetNMPowerCharacterizationRangeRequest()
                                                                               {
                                                                                   IntelManufacturerID = IpmiUtility.IntelManufacturerID,
                                                                                   DomainID = (byte) domainID
                                                                               };
            GetNMPowerCharacterizationRangeResponse availableRangeResponse =
                Channel.SendRequest(availableRangeRequest) as GetNMPowerCharacterizationRangeResponse;
            if (availableRangeResponse == null)
            {
                throw new ComplianceTestException(
                    string.Format("Cannot get response for {0} command", availableRangeRequest.Name));
            }
            return availableRangeResponse;
        }

        /// <summary>
        /// Walks the domains yielded by Utils.GetAllEnumValues for PTUAvailableDomains and stops
        /// with an exception at the first domain that fails. When timestampCheck is false, only the
        /// completion code is checked.
        /// </summary>
        protected void CheckAllDomainsAccessabilityToRetriveData(bool timestampCheck)
        {
            foreach (PTUAvailableDomains domain in Utils.GetAllEnumValues<PTUAvailableDomains>())
            {
                GetNMPowerCharacterizationRangeResponse availableRangeResponse = GetNMPowerCharacterizationRange(domain);

                // A nonzero completion code means the domain returned no usable characterization
                // data.
                if (availableRangeResponse.CompCode != 0)
                {
                    throw new ComplianceTestException(
                        string.Format("Cannot retrived characterization results for {0} domain.", domain));
                }

                if (timestampCheck)
                {
                    // Both 0 and uint.MaxValue are rejected as timestamps; any other value passes.
                    if (availableRangeResponse.NMCTimeStamp == 0 || availableRangeResponse.NMCTimeStamp == uint.MaxValue)
                    {
                        throw new ComplianceTestException(
                            string.Format("Incorrect timestamp value: {0} for domain {1}",
                                          availableRangeResponse.NMCTimeStamp, domain));
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the range query, this checks the IPMI status as well as the response type. Both
        /// failures throw, so a caller knows the launch request was accepted only if the method
        /// returns.
        /// </summary>
        protected void LunchPTUonNextRestart()
        {
            NMPowerCharacterizationLaunchRequest powerCharacterizationLaunchRequest =
                new NMPowerCharacterizationLaunchRequest()
                    {
                        IntelManufacturerID = IpmiUtility.IntelManufacturerID,
                        CommandRequestType = 1
                    };
            NMPowerCharacterizationLaunchResponse launchResponse =
                Channel.SendRequest(powerCharacterizationLaunchRequest)
                as NMPowerCharacterizationLaunchResponse;
            if (launchResponse == null)
            {
                throw new ComplianceTestException(
                    string.Format("Cannot get response for {0} command", powerCharacterizationLaunchRequest.Name));
            }
            if (launchResponse.Status != IPMIResponseStatus.CompletedNormally)
            {
                throw new ComplianceTestException("Launch PTU on Next Restart initialization failed");
            }
        }

        #endregion
    }
}
