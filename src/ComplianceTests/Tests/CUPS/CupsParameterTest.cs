/*
 * Reads CUPS data with parameter selector 0x03. It passes only when the three 64-bit values in the
 * reply are all zero. A non-Ok status fails at once, and any other exception is reported as an
 * internal error.
 */
using Common;
using Common.Communication;
using Common.Communication.IPMI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BELBERIA.ComplianceTests.Tests.CUPS
{
    public class CupsParameterTest : ComplianceTest
    {
        public CupsParameterTest()
        {
            Name = "CUPS parameter test";
            TestNrName = "CUPS_005";
            Descripiton = "To verify that Intel ME FW has initialized all CUPS parameters and cleared all irrelevant values";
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
                var request = new GetCUPSDataRequest { ParameterSelector = 0x03 };
                var response = MeDiag.Channel.SendRequest<GetCUPSDataRequest>(request) as GetCUPSDataResponse;
                if (response.Status != IPMIResponseStatus.Ok)
                {
                    this.Result = TestResultType.Failed;
                    this.TestParamOut = "Cannot get valid response";
                    // Returns early so the payload is never parsed from a failed reply.
                    return;
                }
                byte[] data = response.ResponseData;
                // Reads three 8-byte values in the machine's byte order at offsets 3, 11 and 19,
                // so ResponseData must hold at least 27 bytes. A shorter buffer makes BitConverter
                // throw, which the generic catch reports as an internal error.
                ulong[] scalFactor = new ulong[3] { BitConverter.ToUInt64(data, 3), BitConverter.ToUInt64(data, 11), BitConverter.ToUInt64(data, 19) };
                // A single non-zero value fails the test. For example, values {0, 0, 5} give
                // "Initialization failed".
                if (scalFactor.All(p => p == 0))
                {
                    this.Result = TestResultType.Passed;
                    this.TestParamOut = "Initialization succesful";
                }
                else
                {
                    this.Result = TestResultType.Failed;
                    this.TestParamOut = "Initialization failed";
                }
            }
            catch (ComplianceTestException ex)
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
