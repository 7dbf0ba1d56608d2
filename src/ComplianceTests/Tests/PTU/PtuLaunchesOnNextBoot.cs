/*
 * Verifies that PTU runs on the next platform reset. With the OS up, the test records the current
 * power characterization timestamp for the entire platform and schedules PTU for the next restart.
 * After the operator reboots, it requires a new, non-zero timestamp, which becomes the test
 * output.
 */
using Common.Communication.IPMI;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BELBERIA.ComplianceTests.Tests.PTU
{
    /// <summary>
    /// "NM PTU start on reset test" test.
    /// </summary>
    public class PtuLaunchesOnNextBoot : PtuTestTemplate
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public PtuLaunchesOnNextBoot()
            : base()
        {
            Name = "NM PTU start on reset test";
            TestNrName = "NM_PTU_007";
            Descripiton = "To verify NM PTU is successfully launched on platform reset";            
            RequiredPlatformType = new List<Common.ServerSegment>() { Common.ServerSegment.SERVER_SPS_PC_REHYDRATION, Common.ServerSegment.SERVER_SPS_50, Common.ServerSegment.SERVER_SPS_PC_ME_SKYLAKE, Common.ServerSegment.SERVER_SPS_51};
            RequiredFeatures = (Common.Communication.FWFeatures)FwFeatures.eNODE_MANAGER;
            Enable = true;
            Interactive = true;            
            Mandatory = true;
            RequiredChannel = Common.Communication.ChannelType.CHANNEL_CLASS_SMBUS;
            TestGroup = TestsGroup.PTU;
           
        }

        protected override void Run()
        {
            try
            {
                if (ShowMessage("Boot platform to OS, then click OK button.", Name, true, true) != DialogResult.OK)
                {
                    ComplianceTestLogger.Logger.LogError("Test interrupted");
                    throw new ComplianceTestException("Test interrupted");
                }

                // The timestamp of the characterization the platform already holds: only a new one
                // after the reset shows the launch.
                uint timestampBefore = GetNMPowerCharacterizationRange(PTUAvailableDomains.ENTIRE_PLATFORM).NMCTimeStamp;

                // Must come after the baseline read, so the baseline is taken before any launch
                // the reboot triggers.
                LunchPTUonNextRestart();

                if (ShowMessage("Reboot the platform and wait until OS is active , then click OK button.", Name, true, true) != DialogResult.OK)
                {
                    ComplianceTestLogger.Logger.LogError("Test interrupted");
                    throw new ComplianceTestException("Test interrupted");
                }
                
                GetNMPowerCharacterizationRangeResponse response = GetNMPowerCharacterizationRange(PTUAvailableDomains.ENTIRE_PLATFORM);
                // A positive timestamp other than the one from before the reboot is taken as proof
                // that the tool ran after the reboot. Zero or the earlier value fails the test.
                if (response.NMCTimeStamp <= 0 || response.NMCTimeStamp == timestampBefore)
                {
                    throw new ComplianceTestException(string.Format("Get NM Power Characterization Range timestamp is invalid! Timestamp value: {0:G}, before the reboot: {1:G}",response.NMCTimeStamp, timestampBefore));
                }

                // On success the output is the new timestamp, not a pass message.
                TestParamOut = response.NMCTimeStamp.ToString("G");

                Result = TestResultType.Passed;
            }
            catch (ComplianceTestException ex)
            {
                Result = ex.TestResult;
                TestParamOut = ex.Message;
            }
            catch (Exception ex)
            {
                Result = TestResultType.Failed;
                // Unlike the other tests here, an unexpected exception reports its own message.
                TestParamOut = ex.Message;
            }
        }        
    }    
}
