/*
 * Sends three raw PECI proxy requests, one for each interface selection (DMI with wire fallback,
 * DMI only, wire only), and judges only the completion status of each. Every failing status is
 * collected into one message, so a single run reports all failing modes together instead of
 * stopping at the first one. The labels come from peciModesErrors, matched to the responses by
 * position.
 */
using Common;
using Common.Communication;
using Common.Communication.IPMI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace BELBERIA.ComplianceTests.Tests.PECI
{
    public class PeciProxyTest : ComplianceTest
    {
        /// <summary>
        /// These labels are paired with the responses in Run by position through Zip, so the order
        /// of entries here must follow the order of the requests built in Run.
        /// </summary>
        private Dictionary<SendRawPeciRequest.PECIProxyInterfaces, string> peciModesErrors = new Dictionary<SendRawPeciRequest.PECIProxyInterfaces, string>
        {
            {SendRawPeciRequest.PECIProxyInterfaces.DMI_Preffered, "PECI over DMI with fallback to PECI Wire"},
            {SendRawPeciRequest.PECIProxyInterfaces.DMI_Only, "PECI over DMI only"},
            {SendRawPeciRequest.PECIProxyInterfaces.Wire_Only, "PECI Wire only"}
        };

        public PeciProxyTest()
        {
            Name = "PECI DMI proxy Test";
            TestNrName = "PECI_002";
            Descripiton = "Verify PECI proxy through DMI functionality";

            RequiredPlatformType = new List<ServerSegment>()
            {
                ServerSegment.SS_M,
                ServerSegment.SS_S,
                ServerSegment.MP_NB
            };
            RequiredFeatures = FWFeatures.IntelME;
            Enable = true;
            Interactive = true;
            Mandatory = false;
            RequiredChannel = ChannelType.IPMI | ChannelType.K4NS;
            TestGroup = TestsGroup.PECI;
        }

        protected override void Run()
        {
            try
            {
                // Write and read lengths are zero, so no PECI payload is exchanged and only the
                // status each proxy path returns is judged.
                var peciProxyRequests = new List<SendRawPeciRequest>
                {
                    new SendRawPeciRequest
                    {
                        IntelManufacturerID = Intel_ManufacturerID,
                        PECIClientAddressAndIfaceSelection = (byte) SendRawPeciRequest.PECIProxyInterfaces.DMI_Preffered,
                        WriteLength = 0,
                        ReadLength = 0
                    },

                    new SendRawPeciRequest
                    {
                        IntelManufacturerID = 343,
                        PECIClientAddressAndIfaceSelection = (byte) SendRawPeciRequest.PECIProxyInterfaces.DMI_Only,
                        WriteLength = 0,
                        ReadLength = 0
                    },

                    new SendRawPeciRequest
                    {
                        IntelManufacturerID = 343,
                        PECIClientAddressAndIfaceSelection = (byte) SendRawPeciRequest.PECIProxyInterfaces.Wire_Only,
                        WriteLength = 0,
                        ReadLength = 0
                    }
                };

                // The as cast gives null for a response of another type. Reading Status on it then
                // throws, which the general catch reports as an internal error.
                var responses = peciProxyRequests
                                .Select(req => Channel.SendRequest(req) as SendRawPeciResponse)
                                .ToList();

                var composed = new StringBuilder(string.Empty);

                // Zip stops at the shorter sequence; both sequences hold three items here.
                var test = responses.Zip(peciModesErrors, (resp, error) => new { Reposne = resp, Error = error });
                foreach (var item in test)
                {
                    if (item.Reposne.Status != IPMIResponseStatus.Success)
                    {
                        // Enum.GetName returns null for a status with no named member, so such a
                        // code is printed as its hexadecimal value instead.
                        composed.AppendLine(string.Format("{0} returned invalid status: {1} ", item.Error.Value, Enum.GetName(typeof(IPMIResponseStatus), item.Reposne.Status) ?? item.Reposne.Status.ToString("X")));
                    }
                }

                // Any text means at least one mode failed, and the exception carries one line per
                // failing mode.
                if (composed.ToString() != string.Empty)
                {
                    throw new ComplianceTestException(composed.ToString());
                }

                Result = TestResultType.Passed;
            }
            catch (ComplianceTestException cte)
            {
                Result = cte.TestResult;
                TestParamOut = cte.Message;
            }
            catch (Exception)
            {
                Result = TestResultType.Failed;
                TestParamOut = "Test internal error.";
            }
        }
    }
}
