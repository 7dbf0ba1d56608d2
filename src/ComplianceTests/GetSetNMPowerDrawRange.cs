/*
 * Checks that the power draw range of the platform-global Node Manager domain can be changed and
 * read back. Run reads the current MinPowerThermalTime and MaxPowerThermalTime through
 * GetCapabilities, narrows the range by one on each side with SetNodeManagerPowerDrawRange, and
 * then reads the capabilities again to compare. The original pair is saved first and written back
 * in the finally block, so the domain gets its starting range back whether the check passed or
 * failed.
 */
using System;
using System.Collections.Generic;
using Common;
using Common.Communication;
using Common.Communication.IPMI;

namespace BELBERIA.ComplianceTests
{
    namespace Tests.NM
    {

        /// <summary>
        /// NM Get/Set NM Power draw range test. 
        /// </summary>
        public class GetSetNMPowerDrawRange
            : NmTestTemplate
        {
            /// <summary>
            /// Constructor. Sets test's properties
            /// </summary>
            public GetSetNMPowerDrawRange()
            {
                Name = "Get/Set Node Manager Power Draw Range";
                TestNrName = "NM_Misc_004";
                Descripiton = "Get/Set the Min/Max power consumption ranges for given domain";
                RequiredPlatformType = new List<ServerSegment> { ServerSegment.ThurleyForest,
                                                                 ServerSegment.GrantleyForest, 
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
            /// Get/Set NM Power draw range test.
            /// </summary>
            protected override void Run()
            {
                // The restore flag is set only after the original values are known. If the first
                // GetCapabilities call throws, the finally block therefore never writes back these
                // zero defaults.
                bool isRestoreNeeded = false;
                ushort restoreMinPowerThermalTime = 0;
                ushort restoreMaxPowerThermalTime = 0;
                try
                {
                    GetNodeManagerCapabilitiesResponse capabilities = GetCapabilities(NodeManagerDomain.PlatformGlobalControl);
                    restoreMinPowerThermalTime = capabilities.MinPowerThermalTime;
                    restoreMaxPowerThermalTime = capabilities.MaxPowerThermalTime;
                    isRestoreNeeded = true;
                    // The subtraction is done in int, so a maximum below the minimum gives a
                    // negative difference and is rejected too. A gap above 2 keeps the narrowed
                    // range with min below max: min 10 and max 13 become 11 and 12, while a gap of
                    // 2 would turn both into 11.
                    int difference = (int)(capabilities.MaxPowerThermalTime - capabilities.MinPowerThermalTime);
                    if (difference <= 2)
                    {
                        throw new ComplianceTestException("Difference between minimum and maximum PowerThermalTime value is too short to perform the test");
                    }
                    ushort newMinPowerThermalTime = (ushort)(capabilities.MinPowerThermalTime + 1);
                    ushort newMaxPowerThermalTime = (ushort)(capabilities.MaxPowerThermalTime - 1);
                    SetNodeManagerPowerDrawRange(NodeManagerDomain.PlatformGlobalControl,
                                                 newMinPowerThermalTime,
                                                 newMaxPowerThermalTime);
                    GetNodeManagerCapabilitiesResponse newCapabilities = GetCapabilities(NodeManagerDomain.PlatformGlobalControl);
                    // The new range counts as set only when a fresh read returns exactly the
                    // requested min and max.
                    if (newMinPowerThermalTime != newCapabilities.MinPowerThermalTime ||
                        newMaxPowerThermalTime != newCapabilities.MaxPowerThermalTime)
                    {
                        throw new ComplianceTestException("Limits has not been set properly");
                    }
                    Result = TestResultType.Passed;
                }
                catch (ComplianceTestException ex)
                {
                    // Failures raised by the test carry their own result type, which is copied
                    // together with the message.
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
                    // A failed restore overwrites whatever Result was set above, including Passed,
                    // with the exception's result and message. If the restore succeeds, the
                    // earlier result and message stand.
                    if (isRestoreNeeded)
                    {
                        try
                        {
                            SetNodeManagerPowerDrawRange(NodeManagerDomain.PlatformGlobalControl,
                                                         restoreMinPowerThermalTime,
                                                         restoreMaxPowerThermalTime);
                            // The restore is verified the same way as the change, by reading the
                            // capabilities back and comparing both values.
                            GetNodeManagerCapabilitiesResponse newCapabilities = GetCapabilities(NodeManagerDomain.PlatformGlobalControl);
                            if (newCapabilities.MinPowerThermalTime != restoreMinPowerThermalTime ||
                                newCapabilities.MaxPowerThermalTime != restoreMaxPowerThermalTime)
                            {
                                throw new ComplianceTestException("Limits has been set properly but reverting them has failed");
                            }
                        }
                        catch(ComplianceTestException ex)
                        {
                            Result = ex.TestResult;
                            TestParamOut = ex.Message;
                        }
                    }
                }
            }
        }
    }
}
