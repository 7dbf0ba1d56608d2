/*
 * Checks that a usable SEL time is returned over the channel. Run sends one Get SEL Time request
 * and fails the test on a missing response, a bad status, data not loaded correctly, or an
 * all-ones timestamp; otherwise the test passes.
 */
using System;
using System.Collections.Generic;
using Common;
using Common.Communication.IPMI;
using Common.Communication;

namespace BELBERIA.ComplianceTests
{
    /// <summary>
    /// NM RTC time test. Test verify if valid RTC time is passed to ME.
    /// </summary>
    public class RtcTimeTest
        : ComplianceTest
    {
        /// <summary>
        /// Constructor. Sets test's properties
        /// </summary>
        public RtcTimeTest()
        {
            Name = "NM RTC time test";
            TestNrName = "NM_006";
            Descripiton = "Verify that valid RTC time is passed to NM";
            RequiredPlatformType = new List<ServerSegment> { ServerSegment.ThurleyForest,
                                                             ServerSegment.GrantleyForest, 
                                                             ServerSegment.Twinbrook, 
                                                             ServerSegment.TwinBrookForest,
                                                             ServerSegment.StoutForest,
                                                             ServerSegment.SteinforkForest };
            RequiredFeatures = FWFeatures.FeatNM;
            Enable = true;
            Interactive = true;
            Mandatory = true;
            RequiredChannel = ChannelType.ChannelKCSPrimary;
            TestGroup = TestsGroup.NM;
        }
        /// <summary> 
        /// RTC time test
        /// </summary>
        protected override void Run()
        {
              try 
              {
                  GetSELTimeRequest request = new GetSELTimeRequest();
                  // The as cast gives null when the reply is not a GetSELTimeResponse, and the
                  // next check reports that the same way as no reply.
                  GetSELTimeResponse response = Channel.SendRequest(request) as GetSELTimeResponse;
                  if (response == null)
                  {
                      throw new ComplianceTestException("Can not get response for " + "Get SEL Time command");
                  }
                  else if ((response.Status != IPMIResponseStatus.OK) || !response.IsDataLoadedCorrect)
                  {
                       // The completion code is shown as two hex digits, so a code of 193 prints
                       // as 0xC1.
                       throw new ComplianceTestException(String.Format("Wrong response status 0x{0:X2} for " + 
                                                      "Get SEL Time command", response.CompCode));
                  }
                  // Only UInt32.MaxValue (4294967295) is rejected; every other timestamp,
                  // including zero, is accepted.
                  if (response.Timestamp == UInt32.MaxValue)
                  {
                      throw new ComplianceTestException(String.Format("Wrong value of Timestamp {0}", response.Timestamp));
                  }
                  Result = TestResultType.Passed;
              }
              catch (ComplianceTestException e)
              {
                  // Expected failures keep the result type carried by the exception. Any other
                  // exception marks the test Failed with a generic message.
                  Result = e.TestResult;
                  TestParamOut = e.Message;
              }
              catch (System.Exception)
              {
                  Result = TestResultType.Failed;
                  TestParamOut = "Test internal error.";
                  return;
              }
        }
    }
}
