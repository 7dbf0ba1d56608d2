/*
 * Two Node Manager DCMI tests. The activation test writes a DCMI power limit and reads policy 0xFE
 * of the system domain back, requiring every returned field to match. It then always restarts the
 * ME with restore and waits. The reporting test drives the platform through low, medium and high
 * load through the external app. At each level it compares the analyzer reading with the DCMI Get
 * Power Reading current value, allowing a 5 % deviation, and ends the load afterwards. Both tests
 * turn a ComplianceTestException into its own result and any other exception into Failed.
 */
using Common.Communication.IPMI;
using System;
using System.Collections.Generic;
using System.Threading;

namespace BELBERIA.ComplianceTests.Tests.NM
{
    /// <summary>
    /// "Verify DCMI Mode activation" test.
    /// </summary>
    public class DCMIModeActivationFunctionalityTest : NmTestTemplate
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public DCMIModeActivationFunctionalityTest()
            : base()
        {
            Name = "Verify DCMI Mode activation functionality";
            TestNrName = "NM_DCMIAPI_001";
            Descripiton = "In default, DCMI Mode is disabled. It needs to activate it if would like to take advantage of DCMI-PM APIs for power reporting and limiting";
            RequiredPlatformType = new List<Common.ServerSegment>() { Common.ServerSegment.SERVER_SPS_50, Common.ServerSegment.SERVER_SPS_PC_ME_SKYLAKE, Common.ServerSegment.SERVER_SPS_PHI, Common.ServerSegment.SERVER_SPS_42, Common.ServerSegment.SERVER_SPS_PC_REHYDRATION };
            RequiredFeatures = (Common.Communication.FWFeatures)FwFeatures.eNODE_MANAGER;
            Enable = true;
            Interactive = true;
            Mandatory = true;
            RequiredChannel = Common.Communication.ChannelType.CHANNEL_CLASS_SMBUS;
            TestGroup = TestsGroup.NM;
        }
        
        protected override void Run()
        {
            // Policy ID 0xFE in the system domain is the policy read back after the DCMI limit is
            // set. The pair's equality looks only at the 0xFE policy ID.
            DomainPolicyPair DCMIPolicyPair = new DomainPolicyPair(0xFE, (byte)Common.Communication.NodeManagerDomain.Domain_System);

            try
            {
                
                //This command is used for changing power limit, power limit correction time

                SetDCMIPowerLimit(DCMI_EXCEPTION_ACTION_LOGONLY, 200, 3000, 5);

                // This read must follow SetDCMIPowerLimit, because it checks the values that call
                // has just written.
                Common.Communication.IPMI.GetNodeManagerPolicyResponse getPolicy = GetNodeManagerPolicy(DCMIPolicyPair);

                // Limit 200, correction time 3000 and reporting period 5 mirror the arguments
                // passed to SetDCMIPowerLimit, and the trigger limit is also expected to be 200.
                // The raw bytes 0xE0, 0x10 and 0x01 are compared exactly as returned, so one
                // differing field fails the test.
                if (getPolicy.ManufacturerID != MANUFACTURE_ID_INTEL ||
                    getPolicy.DomainID != 0xE0 ||
                    getPolicy.PolicyTypeAndTriggerType != 0x10 ||
                    getPolicy.PolicyExceptionActions != 0x01 ||
                    getPolicy.PowerLimit != 200 ||
                    getPolicy.CorrectionTimeLimit != 3000 ||
                    getPolicy.PolicyTriggerLimit != 200 ||
                    getPolicy.StatisticsReportingPeriod != 5)
                {
                    throw new ComplianceTestException("Policy parameters are different than expected.");
                }

                // Reached only when the policy read-back matched in full.
                Result = TestResultType.Passed;
            }
            catch(ComplianceTestException ex)
            {
                // The exception carries its own result, so a check can report something other than
                // Failed.
                Result = ex.TestResult;
                TestParamOut = ex.Message;                
            }
            catch (Exception)
            {
                Result = TestResultType.Failed;
                TestParamOut = "Test internal error.";
            }
            finally
            {
                // Restore runs whatever the outcome. A failure here only appends to TestParamOut
                // and leaves Result as it was.
                try
                {
                    ForceMeRecovery(ForceMeOption.RESTART_AND_RESTORE);
                    
                    // Waits RESET_ME_DELAY after the forced ME restart before the test returns.
                    Thread.Sleep(RESET_ME_DELAY);

                }
                catch
                {
                    TestParamOut += " Problem with restoring default values";
                }
            }

        }
    }

    /// <summary>
    /// "Verify DCMI Power Reporting functionality" test.
    /// </summary>
    public class DCMIPowerReportingTest : NmTestTemplate
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public DCMIPowerReportingTest()
            : base()
        {
            Name = "Verify DCMI Power Reporting functionality";
            TestNrName = "NM_DCMIAPI_002";
            Descripiton = "Whenever DCMI Mode is enabled, ME will report power statistis of system domain including current, minimum, maximum, and average power reading";
            RequiredPlatformType = new List<Common.ServerSegment>() { Common.ServerSegment.SERVER_SPS_50, Common.ServerSegment.SERVER_SPS_PC_ME_SKYLAKE, Common.ServerSegment.SERVER_SPS_PHI, Common.ServerSegment.SERVER_SPS_42, Common.ServerSegment.SERVER_SPS_PC_REHYDRATION };
            RequiredFeatures = (Common.Communication.FWFeatures)FwFeatures.eNODE_MANAGER;
            Enable = true;
            Interactive = true;
            Mandatory = true;
            RequiredChannel = Common.Communication.ChannelType.CHANNEL_CLASS_SMBUS;
            TestGroup = TestsGroup.NM;
            ExternalParam = ExternalParameters.EXTERNAL_POWER_ANALYZER | ExternalParameters.CPU_POWER_LOAD_HIGH |
                ExternalParameters.CPU_POWER_LOAD_MEDIUM | ExternalParameters.CPU_POWER_LOAD_LOW;
        }
                      
        protected override void Run()
        {
            // Counts the load levels started, so the finally block knows whether a load has to be
            // ended.
            int loadLevel = 0;
            try
            {
                // The levels run in this order: low, then medium, then high.
                ExternalParameters[] platformPowerLoadLevel = { ExternalParameters.CPU_POWER_LOAD_LOW, ExternalParameters.CPU_POWER_LOAD_MEDIUM,
                    ExternalParameters.CPU_POWER_LOAD_HIGH };

                foreach(var load in platformPowerLoadLevel)
                {  
                    //Set the platform under specified power load (ExternalParameters.CPU_POWER_LOAD_LOW, ExternalParameters.CPU_POWER_LOAD_MEDIUM, ExternalParameters.CPU_POWER_LOAD_HIGH ).
                    RunExternalApp(load);
                    // The counter is raised right after the load starts, so the load is still
                    // ended if the sleep or the reading below throws.
                    loadLevel++;
                    // Keeps the platform under the new load for RESET_ME_DELAY before power is
                    // read.
                    Thread.Sleep(RESET_ME_DELAY);

                     // The first mismatch throws, and the remaining load levels are skipped.
                     ReadAndCompareCurrentPower();                    
                }

                Result = TestResultType.Passed;
                TestParamOut = "Test passed.";
            }
            catch (ComplianceTestException ex)
            {
                Result = ex.TestResult;
                TestParamOut = ex.Message;
            }
            catch (Exception ex)
            {
                Result = TestResultType.Failed;
                TestParamOut = "Test internal error.";
            }
            finally
            {
                // The load is ended whenever a level was started.
                if (loadLevel > 0)
                {
                    MakeSureLoadHasEnded();
                }
            }
        }

        /// <summary>
        /// Method compairss current power reading from external analyzer with power 
        /// </summary>
        /// <exception cref="ComplianceTestException"></exception>
        protected void ReadAndCompareCurrentPower()
        {  
            // Read power from external analyzer
            int powerReadFromAnalyzer = ReadPower();
            // Read power using NM power reading
            PowerStats powerReading = GetPowerReading(GROUP_EXTENSION_ID_DCMI ,1 ,0); 

            // An analyzer reading of 0 is treated as a failed read, not as a measurement.
            if (powerReadFromAnalyzer != 0)
            {
               
                // The deviation is a percentage of the Node Manager reading. Example: reading 200
                // and analyzer 190 give 10 * 100 / 200 = 5 %, which passes, while analyzer 189
                // gives 5.5 %, which fails.
                double pLimit = (Math.Abs((double)powerReading.CurrentValue - powerReadFromAnalyzer) * 100.0) / powerReading.CurrentValue;

                // Exactly 5 % still passes; only a larger deviation throws.
                if (pLimit > 5)
                {
                    string errMsg = string.Format("Missmatch between power read from analyzer: {0} [Watt] and Get Power Reading {1} [Watt].", powerReadFromAnalyzer, powerReading.CurrentValue);
                    ComplianceTestLogger.Logger.LogError(errMsg);
                    throw new ComplianceTestException(errMsg);
                }
            }
            else
            {
                ComplianceTestLogger.Logger.LogError("Can not read power from external analyzer");
                throw new ComplianceTestException("Can not read power from external analyzer");
            }
        }

        /// <summary>
        /// Sends request for specified power reading statistics 
        /// </summary>
        /// <param name="groupExtensionIdentification">DCMI</param>
        /// <param name="mode">Rolling average = 0, Power stats = 1</param>
        /// <param name="rollingAverageTimePeriods">Used for rolling average mode</param>
        protected PowerStats GetPowerReading(byte groupExtensionIdentification, byte mode, byte rollingAverageTimePeriods)
        {
            // The caller passes DCMI, mode 1 (power statistics) and 0 rolling-average periods.
            GetPowerReadingRequest request = new GetPowerReadingRequest();
            request.GroupExtensionIdentification = groupExtensionIdentification;

            request.Mode = mode;
            request.RollingAverageTimePeriods = rollingAverageTimePeriods;
            // The reserved byte is always sent as zero.
            request.Reserved = 0x00;

            // The 'as' cast yields null when the channel returns another frame type, and that case
            // is reported as no response.
            GetPowerReadingResponse response = Channel.SendRequest<GetPowerReadingRequest>(request) as GetPowerReadingResponse;

            if (response == null)
            {
                string errMsg = string.Format("Cannot get response for {0} command", request.Name);
                ComplianceTestLogger.Logger.LogError(errMsg);
                throw new ComplianceTestException(errMsg);
            }

            // Any completion code other than OK fails, and the code is shown as two hex digits.
            if (response.CompCode != IPMICommandCompletionCode.CC_OK)
            {
                string errMsg = string.Format("Get Power Reading completion code 0x{0:X2}", (byte)response.CompCode);
                ComplianceTestLogger.Logger.LogError(errMsg);
                throw new ComplianceTestException(errMsg);
            }

            // All statistics come from this one response. ReadAndCompareCurrentPower uses only
            // CurrentValue.
            return new PowerStats()
            {
                CurrentValue = response.CurrentPower,
                MaxValue = response.MaximumPower,
                MinValue = response.MinimumPower,
                AverageValue = response.AveragePower,
                TimeStamp = response.IPMISpecificationBasedTimeStamp                
            };
        }
    }
}
